/*
 * Extends the broker sets of two other packages with this package's Dripi broker, which the
 * marshallers receive.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public interface IInterfaceBrokers : Ixvera.IFace.Printqualitysettings.IInterfaceBrokers, Ixvera.IFace.Renderobjects.IInterfaceBrokers
    {
        InterfaceBroker  Dripi
        {
            get;
        }
    }
}
