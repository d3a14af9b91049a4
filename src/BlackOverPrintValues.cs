/*
 * Three black overprint modes, marshalled as their integer values.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public enum BlackOverPrintValues
    {
        Off = 0,
        ForceOverPrint = 1,
        DisableOverPrint = 2
    }
}
