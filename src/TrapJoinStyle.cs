/*
 * Three trap join styles, marshalled as the integers 0, 1 and 2.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public enum TrapJoinStyle
    {
        Miter = 0,
        Round = 1,
        Bevel = 2
    }
}
