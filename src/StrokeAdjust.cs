/*
 * Three stroke adjust settings, marshalled as the integers 0, 1 and 2.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public enum StrokeAdjust
    {
        Off = 0,
        On = 1,
        Auto = 2
    }
}
