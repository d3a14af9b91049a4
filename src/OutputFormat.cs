/*
 * Four output formats, marshalled as the integers 0 through 3.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public enum OutputFormat
    {
        Ixvera = 0,
        HtMll = 1,
        HtMkro = 2,
        Gray = 3
    }
}
