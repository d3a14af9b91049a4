/*
 * Returned by IDistributedRip.RegisterBitmapSurfaceProvider; its methods report job start,
 * completion and abort, and finished surfaces identified by job, surface and bitmap ids.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public interface IBitmapSurfaceManager
    {
        void  UnregisterClient();
        void  BitmapSurfaceCompleted(string  ripUnitId,int  bitmapId,int  jobId,int  surfaceId,Ixvera.IFace.Renderobjects.BitmapColorType  bitmapColorType);
        void  JobCompleted(int  jobId);
        void  JobAborted(int  jobId,string  errorMessage);
        void  JobStarted(int  jobId);
    }
}
