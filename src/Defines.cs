using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

/// <summary>
/// Sits in the global namespace, outside Ixvera.IFace.Dripi.
/// </summary>
struct Defines
{
    public const string ModuleName = "DRIPI";
}
