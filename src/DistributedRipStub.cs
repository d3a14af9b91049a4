/*
 * Server-side receiver for IDistributedRip. Besides the register call, it answers the connect
 * system call by returning the root object's id and the server version string, and it handles
 * remove-ref requests like the other stubs. For a registration it decodes the client's provider,
 * passes it to the wrapped instance, and encodes the returned manager, which on the server creates
 * or reuses a stub for it.
 */
using System;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
using Ixvera.IFace.Renderobjects;

namespace Ixvera.IFace.Dripi
{
	internal class DistributedRipStub : IStub 
	{
		int mReferenceCount = 1;
		readonly byte mModuleId;
		readonly ConnectionHandler mConnection;
		readonly IInterfaceBrokers mBrokers;
		public int Id { get; private set; }
		internal IDistributedRip Instance { get; private set; }
		/// <summary>
		/// Sent in the connect reply, where the connector asserts that it equals its own client
		/// version.
		/// </summary>
		const string SERVER_VERSION = "1.2.0";
		public Object Key { get; private set; }
	
		internal DistributedRipStub( Object key, int id, ConnectionHandler ch, IInterfaceBrokers brokers, IDistributedRip instance ) {
			mModuleId = ch.GetModuleId( "dripi" );
			Key = key;
			Id = id;
			mConnection = ch;
			mBrokers = brokers;
			Instance = instance;
		}

		public bool LogCall( int methodId )
		{
			return true;
		}

		public ByteStream Receive( ByteStream data, ConnectionHandler ch )
		{
			ByteStream ret = null;
			ByteMarshaller.Decode( data.Reader, ch ); // Module id
			int methodId = IntMarshaller.Decode( data.Reader, ch );
			FunctionID functionId = (FunctionID) methodId;

			switch (functionId) {
				case FunctionID.DISTRIBUTEDRIP__CONNECT:
				{
					// The reply is the instance id (4 bytes) followed by the version string, in
					// the order ConnectUsingBrokers reads them.
					int sizeToAllocate = 0;
					sizeToAllocate += DistributedRipMarshaller.SizeOf( Instance );
					sizeToAllocate += StringMarshaller.SizeOf( SERVER_VERSION );
					ret = ch.Allocate( sizeToAllocate );
					ch.Free( data );
					// On the server side, encoding Instance goes through GetOrCreateStub, so the
					// id written is a stub id.
					DistributedRipMarshaller.Encode( ret.Writer, Instance, ch, mBrokers );
					StringMarshaller.Encode( ret.Writer, SERVER_VERSION, ch );
					break;
				}
				case FunctionID.DISTRIBUTEDRIP__REMOVE_REF:
				{
					int amount = IntMarshaller.Decode( data.Reader, ch );
					DecreaseReferenceCountLocked( amount );
					ret = ch.Allocate( 0 );
					ch.Free( data );
					break;
				}
				case FunctionID.DISTRIBUTEDRIP_REGISTER_BITMAP_SURFACE_PROVIDER:
				{
					IBitmapSurfaceProvider client = BitmapSurfaceProviderMarshaller.Decode(data.Reader, ch, mBrokers);
					// The request is freed before the instance call, because its only argument has
					// already been read.
					ch.Free( data );
					IBitmapSurfaceManager retVal = Instance.RegisterBitmapSurfaceProvider( client );
					int toAllocate = 0;
					toAllocate += BitmapSurfaceManagerMarshaller.SizeOf( retVal );
					ret = ch.Allocate( toAllocate );
					BitmapSurfaceManagerMarshaller.Encode(ret.Writer, retVal, ch, mBrokers );
					break;
				}
				default: {
					// Unknown function ids are fatal, and ret stays null.
					Dus.Fatal( "Unsupported method: " + methodId, "DUS", @"C:\agent01\_work\5\b\Release_x64\interfaces\InterMediates\dripi.ifcodegen\generated\cs2\dripi\csharp2\src\DistributedRipStub.cs", 102, "Receive" );
					break;
				}
			}
			return ret;
		}

		public void IncreaseReferenceCount() 
		{
			++mReferenceCount;
		}

		public int DecreaseReferenceCount( int amount ) 
		{
			mReferenceCount -= amount;
			Dus.Assert( mReferenceCount >= 0, "Negative reference count", "DUS", @"C:\agent01\_work\5\b\Release_x64\interfaces\InterMediates\dripi.ifcodegen\generated\cs2\dripi\csharp2\src\DistributedRipStub.cs", 120, "DecreaseReferenceCount" );
			return mReferenceCount;
		}

		void DecreaseReferenceCountLocked( int amount )
		{
			mConnection.DecreaseStubReferenceCount( this, amount, typeof(IDistributedRip) );
		}
	}
}
