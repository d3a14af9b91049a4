/*
 * Three path step kinds, marshalled as the integers 0, 1 and 2.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public enum PlotType
    {
        MoveTo = 0,
        DrawTo = 1,
        ClosePath = 2
    }
}
