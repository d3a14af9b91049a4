/*
 * Receives requests for one local IBitmapSurfaceProvider instance, decodes them and runs them on
 * that instance, forming the other end of the proxy's messages. Receive reads and ignores the
 * module ID, reads the FunctionID, and decodes the arguments in the order the proxy wrote them. It
 * then frees the request buffer, calls Instance and returns an empty reply buffer. The stub also
 * keeps a reference count starting at 1, and REMOVE_REF messages lower it through the connection
 * handler.
 */
using Ixvera.Proglibs.Ipc2;
using DestinationIdMarshaller = Ixvera.Proglibs.Ipc2.StringMarshaller;
using Ixvera.Proglibs.PrintQualitySettingsIfaceCs;
using Ixvera.Proglibs.RenderobjectsIfaceCs;

using Ixvera.Proglibs.Dus;

using System.Collections.Generic;
using RipUnitIdMarshaller = Ixvera.Proglibs.Ipc2.StringMarshaller;
using RipIdMarshaller = Ixvera.Proglibs.Ipc2.StringMarshaller;

namespace Ixvera.IFace.Dripi {
	/// <summary>
	///  Implements a stub for a BitmapSurfaceProvider.
	///
	/// Section=Components
	/// </summary>
	internal class BitmapSurfaceProviderStub : IStub
	{
		private readonly byte mModuleId;
		private readonly ConnectionHandler mConnection;
		private readonly IInterfaceBrokers mBrokers;

		/// <summary>
		/// The object that every decoded call, apart from REMOVE_REF, is run on.
		/// </summary>
		internal IBitmapSurfaceProvider Instance { get; }

		public int Id { get; }
		public object Key { get; }

		/// <summary>
		/// Constructor
		/// </summary>
		internal BitmapSurfaceProviderStub(object key, int id, ConnectionHandler ch, IInterfaceBrokers brokers, IBitmapSurfaceProvider instance)
		{
			mModuleId = ch.GetModuleId("dripi");
			Key = key;
			Id = id;
			mConnection = ch;
			mBrokers = brokers;
			Instance = instance;
		}

		/// <summary>
		/// Returns true for every method ID, unknown ones included.
		/// </summary>
		public bool LogCall(int methodId)
		{
			return true;
		}

		public ByteStream Receive(ByteStream data, ConnectionHandler ch)
		{
			ByteStream toSend = null;

			// Reading starts at the module ID, so the stub ID that the proxy writes first must
			// already have been read from data before Receive is called.
			ByteMarshaller.Decode(data.Reader, ch); // do nothing with module id

			int fnId = IntMarshaller.Decode(data.Reader, ch);
			FunctionID functionId = (FunctionID) fnId;

			switch (functionId) {
			case FunctionID.BITMAPSURFACEPROVIDER__REMOVE_REF: {
				// The amount is the proxy's whole reference count, sent once when the proxy
				// releases itself.
				int amount = IntMarshaller.Decode(data.Reader, ch);
				// Goes through the connection handler, passing this stub, the amount and the
				// interface type, rather than calling DecreaseReferenceCount directly.
				DecreaseReferenceCountLocked(amount);
				toSend = ch.Allocate(0);
				ch.Free(data);
				break;
			}
			case FunctionID.BITMAPSURFACEPROVIDER_INITIALIZE: {
				GlobalParams global = GlobalParamsMarshaller.Decode(data.Reader, ch, mBrokers);
				// The request buffer is freed as soon as the arguments are read and before the
				// instance runs, so it is not held for the length of the call.
				ch.Free(data);
				Instance.Initialize(global);
				int sendSize = 0;
				// Every call gets an empty reply, and the proxy frees it without reading it.
				toSend = ch.Allocate(sendSize);
				break;
			}
			case FunctionID.BITMAPSURFACEPROVIDER_CREATE_JOB: {
				int jobId = IntMarshaller.Decode(data.Reader, ch);
				JobParams job = JobParamsMarshaller.Decode(data.Reader, ch, mBrokers);
				ch.Free(data);
				Instance.CreateJob(jobId, job);
				int sendSize = 0;
				toSend = ch.Allocate(sendSize);
				break;
			}
			case FunctionID.BITMAPSURFACEPROVIDER_CREATE_BITMAP_SURFACE: {
				int surfaceId = IntMarshaller.Decode(data.Reader, ch);
				FrameParams frame = FrameParamsMarshaller.Decode(data.Reader, ch, mBrokers);
				List<PlacedObject> objects = PlacedObjectListMarshaller.Decode(data.Reader, ch, mBrokers);
				ch.Free(data);
				Instance.CreateBitmapSurface(surfaceId, frame, objects);
				int sendSize = 0;
				toSend = ch.Allocate(sendSize);
				break;
			}
			case FunctionID.BITMAPSURFACEPROVIDER_CLOSE_JOB: {
				ch.Free(data);
				Instance.CloseJob();
				int sendSize = 0;
				toSend = ch.Allocate(sendSize);
				break;
			}
			case FunctionID.BITMAPSURFACEPROVIDER_RELEASE_BITMAP: {
				int surfaceId = IntMarshaller.Decode(data.Reader, ch);
				int bitmapId = IntMarshaller.Decode(data.Reader, ch);
				string ripUnitId = StringMarshaller.Decode(data.Reader, ch);
				ch.Free(data);
				Instance.ReleaseBitmap(surfaceId, bitmapId, ripUnitId);
				int sendSize = 0;
				toSend = ch.Allocate(sendSize);
				break;
			}
			case FunctionID.BITMAPSURFACEPROVIDER_ABORT_JOB: {
				int jobId = IntMarshaller.Decode(data.Reader, ch);
				ch.Free(data);
				Instance.AbortJob(jobId);
				int sendSize = 0;
				toSend = ch.Allocate(sendSize);
				break;
			}
			default:
				// An unknown FunctionID is reported as fatal along with its number; toSend stays
				// null if Fatal returns.
				Dus.Fatal("Unsupported method: " + fnId, "DUS", "C:\\agent01\\_work\\5\\b\\Release_x64\\interfaces\\InterMediates\\dripi.ifcodegen\\generated\\cs2\\dripi\\csharp2\\src\\BitmapSurfaceProviderStub.cs", 167, "Receive");
				break;
			}
			return toSend;
		}

		/// <summary>
		/// Implements IStub
		/// </summary>
		public void IncreaseReferenceCount()
		{
			++mReferenceCount;
		}

		public int DecreaseReferenceCount(int amount)
		{
			mReferenceCount -= amount;
			// Example: a count of 3 with amount 3 leaves 0, and 0 is returned; amount 4 leaves -1
			// and trips this assertion.
			Dus.Assert(mReferenceCount >= 0, "Negative reference count", "DUS", "C:\\agent01\\_work\\5\\b\\Release_x64\\interfaces\\InterMediates\\dripi.ifcodegen\\generated\\cs2\\dripi\\csharp2\\src\\BitmapSurfaceProviderStub.cs", 185, "DecreaseReferenceCount");
			return mReferenceCount;
		}

		/// <summary>
		/// Starts at 1 for the reference that created the stub.
		/// </summary>
		private int mReferenceCount = 1;
		private void DecreaseReferenceCountLocked(int amount)
		{
			mConnection.DecreaseStubReferenceCount(this, amount, typeof(IBitmapSurfaceProvider));
		}
	} // class BitmapSurfaceProviderStub
} // namespace Ixvera.IFace.Dripi
