using System;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
using Ixvera.IFace.Renderobjects;

namespace Ixvera.IFace.Dripi
{
	internal class DistributedRipProxy : IDistributedRip, IProxy 
	{
		int mReferenceCount = 1;
		bool mDisposed = false;
		ConnectionHandler mConnectionHandler;
		readonly IInterfaceBrokers mBrokers;
		byte mModuleId = 0;
		
		public int StubId { get; private set; }

		internal DistributedRipProxy( int stubId, ConnectionHandler connectionHandler, IInterfaceBrokers brokers )
		{
			StubId = stubId;
			mConnectionHandler = connectionHandler;
			mBrokers = brokers;
			mModuleId = mConnectionHandler.GetModuleId( "dripi" );
			
		}
		
		~DistributedRipProxy ()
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
			if ( mConnectionHandler.IsConnected ) {
				ByteStream toSend = mConnectionHandler.Allocate( 13 );
				IntMarshaller.Encode( toSend.Writer, StubId, mConnectionHandler ); // Remote object id (C++ or C#)
				ByteMarshaller.Encode( toSend.Writer, mModuleId, mConnectionHandler ); // Module id
				IntMarshaller.Encode( toSend.Writer, (int)FunctionID.DISTRIBUTEDRIP__REMOVE_REF, mConnectionHandler ); // Inherited method id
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
		
		/// <summary>
		/// Used by DistributedRipConnector.Disconnect to close the connection this proxy lives on.
		/// </summary>
		public ConnectionHandler GetConnectionHandler() 
		{
			return mConnectionHandler;
		}
		
		public IBitmapSurfaceManager RegisterBitmapSurfaceProvider( IBitmapSurfaceProvider client )
		{
			int sizeToAllocate = 4 + 4 + 1; // Stub id + Method id + module id
			// The 9-byte header plus whatever size the provider marshaller reports.
			sizeToAllocate += BitmapSurfaceProviderMarshaller.SizeOf( client );
			ByteStream toSend = mConnectionHandler.Allocate( sizeToAllocate );
			IntMarshaller.Encode( toSend.Writer, StubId, mConnectionHandler ); // Remote object id (C++ or C#)
			ByteMarshaller.Encode( toSend.Writer, mModuleId, mConnectionHandler ); // Module id
			IntMarshaller.Encode( toSend.Writer, (int)FunctionID.DISTRIBUTEDRIP_REGISTER_BITMAP_SURFACE_PROVIDER, mConnectionHandler );
			BitmapSurfaceProviderMarshaller.Encode( toSend.Writer, client, mConnectionHandler, mBrokers );
			ByteStream received = mConnectionHandler.Send( toSend, true );
			// A null reply means the connection dropped, and since this method returns a value
			// there is nothing to decode, so the case is asserted.
			Dus.Assert( received != null, "The connection was lost unexpectedly during method call but 'DistributedRip.RegisterBitmapSurfaceProvider' has a return value or out params!", "DUS", @"C:\agent01\_work\5\b\Release_x64\interfaces\InterMediates\dripi.ifcodegen\generated\cs2\dripi\csharp2\src\DistributedRipProxy.cs", 100, "RegisterBitmapSurfaceProvider" );
			
			// The 4-byte id in the reply becomes a proxy on this client through
			// BitmapSurfaceManagerMarshaller.
			IBitmapSurfaceManager ret = BitmapSurfaceManagerMarshaller.Decode( received.Reader, mConnectionHandler, mBrokers );
			mConnectionHandler.Free( received );
			// Keeps the local provider alive until the call has returned, even if the caller holds
			// no other reference to it.
			GC.KeepAlive(client);
			GC.KeepAlive(this);
			return ret;
		}
	} // End of class
} // End of namespace
