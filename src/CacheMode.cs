/*
 * Three cache modes, marshalled as the integers 0, 1 and 2.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public enum CacheMode
    {
        Off = 0,
        Auto = 1,
        On = 2
    }
}
