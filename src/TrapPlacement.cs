/*
 * Four trap placements, marshalled as the integers 0 through 3.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public enum TrapPlacement
    {
        Center = 0,
        Choke = 1,
        Spread = 2,
        Normal = 3
    }
}
