using System;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
using Ixvera.IFace.Renderobjects;

namespace Ixvera.IFace.Dripi
{
	internal class BitmapSurfaceManagerProxy : IBitmapSurfaceManager, IProxy 
	{
		/// <summary>
		/// Starts at 1 for the reference this proxy stands for when created, and
		/// IncreaseReferenceCount adds one per extra handout. The whole count goes out in the
		/// remove-ref message, so the remote stub drops all of them at once.
		/// </summary>
		int mReferenceCount = 1;
		/// <summary>
		/// Set at the start of ReleaseReferences so the finalizer does not release a second time
		/// after an explicit release.
		/// </summary>
		bool mDisposed = false;
		ConnectionHandler mConnectionHandler;
		readonly IInterfaceBrokers mBrokers;
		byte mModuleId = 0;
		
		public int StubId { get; private set; }

		internal BitmapSurfaceManagerProxy( int stubId, ConnectionHandler connectionHandler, IInterfaceBrokers brokers )
		{
			StubId = stubId;
			mConnectionHandler = connectionHandler;
			mBrokers = brokers;
			// Resolved once from the handler and written as the second field of every request.
			mModuleId = mConnectionHandler.GetModuleId( "dripi" );
			
		}
		
		/// <summary>
		/// Releases the remote references if nobody did so explicitly. Exceptions are swallowed
		/// because an exception thrown from a finalizer would end the process.
		/// </summary>
		~BitmapSurfaceManagerProxy ()
		{
			try {
				if (!mDisposed) {
					ReleaseReferences ();
				}
			} catch ( Exception ) {
			}
		}
		
		public void ReleaseReferences ()
		{
			mDisposed = true;
			// With a lost connection no message is sent, but the proxy is still removed from the
			// handler below.
			if ( mConnectionHandler.IsConnected ) {
				// 13 bytes: stub id (4) + module id (1) + function id (4) + reference count (4).
				ByteStream toSend = mConnectionHandler.Allocate( 13 );
				IntMarshaller.Encode( toSend.Writer, StubId, mConnectionHandler ); // Remote object id (C++ or C#)
				ByteMarshaller.Encode( toSend.Writer, mModuleId, mConnectionHandler ); // Module id
				IntMarshaller.Encode( toSend.Writer, (int)FunctionID.BITMAPSURFACEMANAGER__REMOVE_REF, mConnectionHandler ); // Inherited method id
				IntMarshaller.Encode( toSend.Writer, mReferenceCount, mConnectionHandler );
				ByteStream received = mConnectionHandler.Send( toSend, true );
				mConnectionHandler.Free( received );
			}
			mConnectionHandler.RemoveProxy ( StubId );
		}
		
		public void IncreaseReferenceCount () 
		{
			lock(this) {
				++mReferenceCount;
			}
		}
		
		public void UnregisterClient()
		{
			// Header only, since this call has no arguments: 4 + 4 + 1 = 9 bytes.
			int sizeToAllocate = 4 + 4 + 1; // Stub id + Method id + module id
			ByteStream toSend = mConnectionHandler.Allocate( sizeToAllocate );
			IntMarshaller.Encode( toSend.Writer, StubId, mConnectionHandler ); // Remote object id (C++ or C#)
			ByteMarshaller.Encode( toSend.Writer, mModuleId, mConnectionHandler ); // Module id
			IntMarshaller.Encode( toSend.Writer, (int)FunctionID.BITMAPSURFACEMANAGER_UNREGISTER_CLIENT, mConnectionHandler );
			
			ByteStream received = mConnectionHandler.Send( toSend, true );
			mConnectionHandler.Free( received );
			// Keeps the proxy reachable until the send finishes, so the finalizer cannot release
			// the remote references in the middle of the call.
			GC.KeepAlive(this);
		}
		
		public void BitmapSurfaceCompleted( string ripUnitId, int bitmapId, int jobId, int surfaceId, BitmapColorType bitmapColorType )
		{
			int sizeToAllocate = 4 + 4 + 1; // Stub id + Method id + module id
			// Argument sizes are added in the same order the arguments are written below, and the
			// string takes whatever size StringMarshaller reports for it.
			sizeToAllocate += StringMarshaller.SizeOf( ripUnitId );
			sizeToAllocate += IntMarshaller.SizeOf( bitmapId );
			sizeToAllocate += IntMarshaller.SizeOf( jobId );
			sizeToAllocate += IntMarshaller.SizeOf( surfaceId );
			sizeToAllocate += BitmapColorTypeMarshaller.SizeOf( bitmapColorType );
			ByteStream toSend = mConnectionHandler.Allocate( sizeToAllocate );
			IntMarshaller.Encode( toSend.Writer, StubId, mConnectionHandler ); // Remote object id (C++ or C#)
			ByteMarshaller.Encode( toSend.Writer, mModuleId, mConnectionHandler ); // Module id
			IntMarshaller.Encode( toSend.Writer, (int)FunctionID.BITMAPSURFACEMANAGER_BITMAP_SURFACE_COMPLETED, mConnectionHandler );
			// This order must match the order in which BitmapSurfaceManagerStub decodes the
			// arguments.
			StringMarshaller.Encode( toSend.Writer, ripUnitId, mConnectionHandler );
			IntMarshaller.Encode( toSend.Writer, bitmapId, mConnectionHandler );
			IntMarshaller.Encode( toSend.Writer, jobId, mConnectionHandler );
			IntMarshaller.Encode( toSend.Writer, surfaceId, mConnectionHandler );
			BitmapColorTypeMarshaller.Encode( toSend.Writer, bitmapColorType, mConnectionHandler );
			
			ByteStream received = mConnectionHandler.Send( toSend, true );
			mConnectionHandler.Free( received );
			GC.KeepAlive(this);
		}
		
		public void JobCompleted( int jobId )
		{
			int sizeToAllocate = 4 + 4 + 1; // Stub id + Method id + module id
			sizeToAllocate += IntMarshaller.SizeOf( jobId );
			ByteStream toSend = mConnectionHandler.Allocate( sizeToAllocate );
			IntMarshaller.Encode( toSend.Writer, StubId, mConnectionHandler ); // Remote object id (C++ or C#)
			ByteMarshaller.Encode( toSend.Writer, mModuleId, mConnectionHandler ); // Module id
			IntMarshaller.Encode( toSend.Writer, (int)FunctionID.BITMAPSURFACEMANAGER_JOB_COMPLETED, mConnectionHandler );
			IntMarshaller.Encode( toSend.Writer, jobId, mConnectionHandler );
			
			ByteStream received = mConnectionHandler.Send( toSend, true );
			mConnectionHandler.Free( received );
			GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Same layout as JobCompleted, with the error message appended after the job id.
		/// </summary>
		public void JobAborted( int jobId, string errorMessage )
		{
			int sizeToAllocate = 4 + 4 + 1; // Stub id + Method id + module id
			sizeToAllocate += IntMarshaller.SizeOf( jobId );
			sizeToAllocate += StringMarshaller.SizeOf( errorMessage );
			ByteStream toSend = mConnectionHandler.Allocate( sizeToAllocate );
			IntMarshaller.Encode( toSend.Writer, StubId, mConnectionHandler ); // Remote object id (C++ or C#)
			ByteMarshaller.Encode( toSend.Writer, mModuleId, mConnectionHandler ); // Module id
			IntMarshaller.Encode( toSend.Writer, (int)FunctionID.BITMAPSURFACEMANAGER_JOB_ABORTED, mConnectionHandler );
			IntMarshaller.Encode( toSend.Writer, jobId, mConnectionHandler );
			StringMarshaller.Encode( toSend.Writer, errorMessage, mConnectionHandler );
			
			ByteStream received = mConnectionHandler.Send( toSend, true );
			mConnectionHandler.Free( received );
			GC.KeepAlive(this);
		}
		
		public void JobStarted( int jobId )
		{
			int sizeToAllocate = 4 + 4 + 1; // Stub id + Method id + module id
			sizeToAllocate += IntMarshaller.SizeOf( jobId );
			ByteStream toSend = mConnectionHandler.Allocate( sizeToAllocate );
			IntMarshaller.Encode( toSend.Writer, StubId, mConnectionHandler ); // Remote object id (C++ or C#)
			ByteMarshaller.Encode( toSend.Writer, mModuleId, mConnectionHandler ); // Module id
			IntMarshaller.Encode( toSend.Writer, (int)FunctionID.BITMAPSURFACEMANAGER_JOB_STARTED, mConnectionHandler );
			IntMarshaller.Encode( toSend.Writer, jobId, mConnectionHandler );
			
			ByteStream received = mConnectionHandler.Send( toSend, true );
			mConnectionHandler.Free( received );
			GC.KeepAlive(this);
		}
	} // End of class
} // End of namespace
