/*
 * Server-side receiver for IBitmapSurfaceManager calls. The connection handler passes it each
 * request addressed to its id. Receive reads the module id and the function id, decodes the
 * arguments in the order the proxy wrote them, then calls the wrapped instance. Every reply is
 * empty, because none of these methods return a value. A reference count tracks client references,
 * and remove-ref requests lower it through the connection handler.
 */
using System;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
using Ixvera.IFace.Renderobjects;

namespace Ixvera.IFace.Dripi
{
	internal class BitmapSurfaceManagerStub : IStub 
	{
		int mReferenceCount = 1;
		readonly byte mModuleId;
		readonly ConnectionHandler mConnection;
		readonly IInterfaceBrokers mBrokers;
		public int Id { get; private set; }
		internal IBitmapSurfaceManager Instance { get; private set; }
		public Object Key { get; private set; }
	
		internal BitmapSurfaceManagerStub( Object key, int id, ConnectionHandler ch, IInterfaceBrokers brokers, IBitmapSurfaceManager instance ) {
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
			// The module id is read and discarded so that the reader reaches the function id.
			ByteMarshaller.Decode( data.Reader, ch ); // Module id
			int methodId = IntMarshaller.Decode( data.Reader, ch );
			FunctionID functionId = (FunctionID) methodId;

			switch (functionId) {
				case FunctionID.BITMAPSURFACEMANAGER__REMOVE_REF:
				{
					int amount = IntMarshaller.Decode( data.Reader, ch );
					// The reduction goes through the connection handler, which is given this stub
					// and the interface type, rather than changing the count here.
					DecreaseReferenceCountLocked( amount );
					ret = ch.Allocate( 0 );
					ch.Free( data );
					break;
				}
				case FunctionID.BITMAPSURFACEMANAGER_UNREGISTER_CLIENT:
				{
					ch.Free( data );
					Instance.UnregisterClient( );
					int toAllocate = 0;
					// Replies are zero-length buffers, and the proxy only frees them.
					ret = ch.Allocate( toAllocate );
					break;
				}
				case FunctionID.BITMAPSURFACEMANAGER_BITMAP_SURFACE_COMPLETED:
				{
					string ripUnitId = StringMarshaller.Decode(data.Reader, ch);
					int bitmapId = IntMarshaller.Decode(data.Reader, ch);
					int jobId = IntMarshaller.Decode(data.Reader, ch);
					int surfaceId = IntMarshaller.Decode(data.Reader, ch);
					BitmapColorType bitmapColorType = BitmapColorTypeMarshaller.Decode(data.Reader, ch);
					// Freed once the last argument has been decoded, before the instance call
					// runs.
					ch.Free( data );
					Instance.BitmapSurfaceCompleted( ripUnitId, bitmapId, jobId, surfaceId, bitmapColorType );
					int toAllocate = 0;
					ret = ch.Allocate( toAllocate );
					break;
				}
				case FunctionID.BITMAPSURFACEMANAGER_JOB_COMPLETED:
				{
					int jobId = IntMarshaller.Decode(data.Reader, ch);
					ch.Free( data );
					Instance.JobCompleted( jobId );
					int toAllocate = 0;
					ret = ch.Allocate( toAllocate );
					break;
				}
				case FunctionID.BITMAPSURFACEMANAGER_JOB_ABORTED:
				{
					int jobId = IntMarshaller.Decode(data.Reader, ch);
					string errorMessage = StringMarshaller.Decode(data.Reader, ch);
					ch.Free( data );
					Instance.JobAborted( jobId, errorMessage );
					int toAllocate = 0;
					ret = ch.Allocate( toAllocate );
					break;
				}
				case FunctionID.BITMAPSURFACEMANAGER_JOB_STARTED:
				{
					int jobId = IntMarshaller.Decode(data.Reader, ch);
					ch.Free( data );
					Instance.JobStarted( jobId );
					int toAllocate = 0;
					ret = ch.Allocate( toAllocate );
					break;
				}
				default: {
					// An unknown function id is reported as fatal, and ret stays null.
					Dus.Fatal( "Unsupported method: " + methodId, "DUS", @"C:\agent01\_work\5\b\Release_x64\interfaces\InterMediates\dripi.ifcodegen\generated\cs2\dripi\csharp2\src\BitmapSurfaceManagerStub.cs", 151, "Receive" );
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
			// Example: with a count of 3, an amount of 3 leaves 0 and returns 0. An amount of 4
			// leaves -1, which trips the assert but is still stored and returned.
			mReferenceCount -= amount;
			Dus.Assert( mReferenceCount >= 0, "Negative reference count", "DUS", @"C:\agent01\_work\5\b\Release_x64\interfaces\InterMediates\dripi.ifcodegen\generated\cs2\dripi\csharp2\src\BitmapSurfaceManagerStub.cs", 169, "DecreaseReferenceCount" );
			return mReferenceCount;
		}

		void DecreaseReferenceCountLocked( int amount )
		{
			mConnection.DecreaseStubReferenceCount( this, amount, typeof(IBitmapSurfaceManager) );
		}
	}
}
