/*
 * Numbers each remote operation with consecutive values from 0. There is one entry per method of
 * IDistributedRip, IBitmapSurfaceManager and IBitmapSurfaceProvider, plus a __REMOVE_REF entry for
 * each of the three and a connect entry for the distributed RIP.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public enum FunctionID
    {
        DISTRIBUTEDRIP__CONNECT = 0,
        DISTRIBUTEDRIP__REMOVE_REF = 1,
        DISTRIBUTEDRIP_REGISTER_BITMAP_SURFACE_PROVIDER = 2,
        BITMAPSURFACEMANAGER__REMOVE_REF = 3,
        BITMAPSURFACEMANAGER_UNREGISTER_CLIENT = 4,
        BITMAPSURFACEMANAGER_BITMAP_SURFACE_COMPLETED = 5,
        BITMAPSURFACEMANAGER_JOB_COMPLETED = 6,
        BITMAPSURFACEMANAGER_JOB_ABORTED = 7,
        BITMAPSURFACEMANAGER_JOB_STARTED = 8,
        BITMAPSURFACEPROVIDER__REMOVE_REF = 9,
        BITMAPSURFACEPROVIDER_INITIALIZE = 10,
        BITMAPSURFACEPROVIDER_CREATE_JOB = 11,
        BITMAPSURFACEPROVIDER_CREATE_BITMAP_SURFACE = 12,
        BITMAPSURFACEPROVIDER_CLOSE_JOB = 13,
        BITMAPSURFACEPROVIDER_RELEASE_BITMAP = 14,
        BITMAPSURFACEPROVIDER_ABORT_JOB = 15
    }
}
