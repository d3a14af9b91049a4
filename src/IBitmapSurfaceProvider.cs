/*
 * The client type passed to RegisterBitmapSurfaceProvider; it receives global settings, job
 * parameters, per-surface FrameParams with placed objects, and release or abort requests by id.
 */
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Dripi
{
    public interface IBitmapSurfaceProvider
    {
        void  Initialize(GlobalParams  global);
        void  CreateJob(int  jobId,JobParams  job);
        void  CreateBitmapSurface(int  surfaceId,FrameParams  frame,System.Collections.Generic.List<PlacedObject>  objects);
        void  CloseJob();
        void  ReleaseBitmap(int  surfaceId,int  bitmapId,string  ripUnitId);
        void  AbortJob(int  jobId);
    }
}
