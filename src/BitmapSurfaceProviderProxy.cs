/*
 * Forwards each IBitmapSurfaceProvider call over a ConnectionHandler to the remote stub whose ID
 * this proxy carries. Every call builds one buffer with the same header (stub ID, the module ID
 * looked up once for "dripi", and a FunctionID) and then appends its arguments in parameter order.
 * It sends the buffer with Send(..., true) and frees the returned buffer unread, so no method gets
 * data back. The proxy also counts the references it stands for. When it is released explicitly or
 * by the finalizer, it hands that whole count back to the stub in one REMOVE_REF message and
 * leaves the handler's proxy map.
 */
using System;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.PrintQualitySettingsIfaceCs;
using Ixvera.Proglibs.RenderobjectsIfaceCs;

using System.Collections.Generic;
using RipUnitIdMarshaller = Ixvera.Proglibs.Ipc2.StringMarshaller;
using RipIdMarshaller = Ixvera.Proglibs.Ipc2.StringMarshaller;

namespace Ixvera.IFace.Dripi {
	/// <summary>
	///  Implements a proxy for a BitmapSurfaceProvider.
	///
	/// Section=Components
	/// </summary>
	internal class BitmapSurfaceProviderProxy : IBitmapSurfaceProvider, IProxy
	{
		// Private members
		private bool mDisposed = false;
		private ConnectionHandler mConnectionHandler;
		private readonly IInterfaceBrokers mBrokers;
		private byte mModuleId;

		/// <returns>the stub ID</returns>
		public int StubId { get; }

		/// <summary>
		/// Constructor
		/// </summary>
		internal BitmapSurfaceProviderProxy(int stubId, ConnectionHandler connectionHandler, IInterfaceBrokers brokers)
		{
			StubId = stubId;
			mConnectionHandler = connectionHandler;
			mBrokers = brokers;
			// Looked up once here and written into every request header; the stub reads this byte
			// and discards it.
			mModuleId = mConnectionHandler.GetModuleId("dripi");
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~BitmapSurfaceProviderProxy()
		{
			// An exception escaping a finalizer ends the process, so any failure while releasing
			// is swallowed; mDisposed keeps an earlier explicit ReleaseReferences from running a
			// second time.
			try {
				if (!mDisposed) {
					ReleaseReferences();
				}
			} catch(Exception) {
				// pass
			}
		}

		/// <summary>
		/// Release references and forget all events, use from within destructor of the client
		/// </summary>
		public void ReleaseReferences()
		{
			// Set first so that a later finalizer run skips this proxy, even when the connection
			// is closed and nothing is sent.
			mDisposed = true;
			// We need this check because authentication failure might cause the underlying connection to be
			// closed while this proxy is still around.
			if (mConnectionHandler.IsConnected) {
				// 13 bytes: the fixed 9 that every call reserves for its header, plus 4 for the
				// count.
				ByteStream buf = mConnectionHandler.Allocate(9 + 4);
				IntMarshaller.Encode(buf.Writer, StubId, mConnectionHandler);
				ByteMarshaller.Encode(buf.Writer, mModuleId, mConnectionHandler);
				IntMarshaller.Encode(buf.Writer, (int) FunctionID.BITMAPSURFACEPROVIDER__REMOVE_REF, mConnectionHandler);
				// The stub subtracts the whole count at once; for example, a proxy whose count
				// rose to 3 sends 3.
				IntMarshaller.Encode(buf.Writer, mReferenceCount, mConnectionHandler);
				ByteStream sent = mConnectionHandler.Send(buf, true);
				mConnectionHandler.Free(sent);
			}

			// remove us from the GlobalMemberMap
			mConnectionHandler.RemoveProxy(StubId);
			return;
		}

		/// <remarks>
		/// This function is not thread safe. It should only be called under the stub/proxy map lock
		/// of the connection handler.
		/// </remarks>
		public void IncreaseReferenceCount()
		{
			lock (this) {
				++mReferenceCount;
			}
		}

		/// <summary>
		/// Starts at 1 for the reference that created the proxy; each IncreaseReferenceCount adds
		/// one, and ReleaseReferences sends the total.
		/// </summary>
		private int mReferenceCount = 1;

		/// <summary>
		/// API method
		/// </summary>
		public void Initialize(GlobalParams global)
		{
			// The 9 bytes cover the header written first (stub ID, module ID, FunctionID). Each
			// argument's size comes from its marshaller, so the buffer is allocated once at full
			// size.
			int bufSize = 9;
			bufSize += GlobalParamsMarshaller.SizeOf(global);
			ByteStream inBuf = mConnectionHandler.Allocate(bufSize);
			IntMarshaller.Encode(inBuf.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(inBuf.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(inBuf.Writer, (int) FunctionID.BITMAPSURFACEPROVIDER_INITIALIZE, mConnectionHandler);
			GlobalParamsMarshaller.Encode(inBuf.Writer, global, mConnectionHandler, mBrokers);
			ByteStream outBuf = mConnectionHandler.Send(inBuf, true);
			mConnectionHandler.Free(outBuf);
			// Keeps the proxy reachable until the call has finished, so the finalizer cannot run
			// ReleaseReferences while the request is in flight.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// API method
		/// </summary>
		public void CreateJob(int jobId, JobParams job)
		{
			int bufSize = 9;
			bufSize += IntMarshaller.SizeOf(jobId);
			bufSize += JobParamsMarshaller.SizeOf(job);
			ByteStream inBuf = mConnectionHandler.Allocate(bufSize);
			IntMarshaller.Encode(inBuf.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(inBuf.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(inBuf.Writer, (int) FunctionID.BITMAPSURFACEPROVIDER_CREATE_JOB, mConnectionHandler);
			// Arguments are written in parameter order, and the stub decodes them in exactly this
			// order, so both sides must change together.
			IntMarshaller.Encode(inBuf.Writer, jobId, mConnectionHandler);
			JobParamsMarshaller.Encode(inBuf.Writer, job, mConnectionHandler, mBrokers);
			ByteStream outBuf = mConnectionHandler.Send(inBuf, true);
			mConnectionHandler.Free(outBuf);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// API method
		/// </summary>
		public void CreateBitmapSurface(int surfaceId, FrameParams frame, List<PlacedObject> objects)
		{
			int bufSize = 9;
			bufSize += IntMarshaller.SizeOf(surfaceId);
			bufSize += FrameParamsMarshaller.SizeOf(frame);
			// Size example: 9 + SizeOf(surfaceId) + frame size + list size, each part added by the
			// same marshaller that writes it below.
			bufSize += PlacedObjectListMarshaller.SizeOf(objects);
			ByteStream inBuf = mConnectionHandler.Allocate(bufSize);
			IntMarshaller.Encode(inBuf.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(inBuf.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(inBuf.Writer, (int) FunctionID.BITMAPSURFACEPROVIDER_CREATE_BITMAP_SURFACE, mConnectionHandler);
			IntMarshaller.Encode(inBuf.Writer, surfaceId, mConnectionHandler);
			FrameParamsMarshaller.Encode(inBuf.Writer, frame, mConnectionHandler, mBrokers);
			PlacedObjectListMarshaller.Encode(inBuf.Writer, objects, mConnectionHandler, mBrokers);
			ByteStream outBuf = mConnectionHandler.Send(inBuf, true);
			mConnectionHandler.Free(outBuf);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// API method
		/// </summary>
		public void CloseJob()
		{
			// No arguments, so the request is just the 9-byte header.
			int bufSize = 9;
			ByteStream inBuf = mConnectionHandler.Allocate(bufSize);
			IntMarshaller.Encode(inBuf.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(inBuf.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(inBuf.Writer, (int) FunctionID.BITMAPSURFACEPROVIDER_CLOSE_JOB, mConnectionHandler);
			ByteStream outBuf = mConnectionHandler.Send(inBuf, true);
			mConnectionHandler.Free(outBuf);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// API method
		/// </summary>
		public void ReleaseBitmap(int surfaceId, int bitmapId, string ripUnitId)
		{
			int bufSize = 9;
			bufSize += IntMarshaller.SizeOf(surfaceId);
			bufSize += IntMarshaller.SizeOf(bitmapId);
			// The string's size comes from StringMarshaller, the same marshaller that writes it
			// below.
			bufSize += StringMarshaller.SizeOf(ripUnitId);
			ByteStream inBuf = mConnectionHandler.Allocate(bufSize);
			IntMarshaller.Encode(inBuf.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(inBuf.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(inBuf.Writer, (int) FunctionID.BITMAPSURFACEPROVIDER_RELEASE_BITMAP, mConnectionHandler);
			IntMarshaller.Encode(inBuf.Writer, surfaceId, mConnectionHandler);
			IntMarshaller.Encode(inBuf.Writer, bitmapId, mConnectionHandler);
			StringMarshaller.Encode(inBuf.Writer, ripUnitId, mConnectionHandler);
			ByteStream outBuf = mConnectionHandler.Send(inBuf, true);
			mConnectionHandler.Free(outBuf);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// API method
		/// </summary>
		public void AbortJob(int jobId)
		{
			int bufSize = 9;
			// Only the header and the job ID are sent.
			bufSize += IntMarshaller.SizeOf(jobId);
			ByteStream inBuf = mConnectionHandler.Allocate(bufSize);
			IntMarshaller.Encode(inBuf.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(inBuf.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(inBuf.Writer, (int) FunctionID.BITMAPSURFACEPROVIDER_ABORT_JOB, mConnectionHandler);
			IntMarshaller.Encode(inBuf.Writer, jobId, mConnectionHandler);
			ByteStream outBuf = mConnectionHandler.Send(inBuf, true);
			mConnectionHandler.Free(outBuf);
			GC.KeepAlive(this);
		}
	} // class BitmapSurfaceProviderProxy
} // namespace Ixvera.IFace.Dripi
