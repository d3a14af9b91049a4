/*
 * Registering a provider returns the bitmap surface manager for that provider.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public interface IDistributedRip
    {
        IBitmapSurfaceManager  RegisterBitmapSurfaceProvider(IBitmapSurfaceProvider  client);
    }
}
