/*
 * Four marker kinds, marshalled as the integers 0 through 3.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public enum MarkerType
    {
        Adobe = 0,
        Ixvera = 1,
        IxveraRl = 2,
        IxveraRlNew = 3
    }
}
