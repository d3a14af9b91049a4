// Stand-in for the Ipc2 connection runtime (Ixvera.Proglibs.Ipc2), which is not available here:
// one TCP connection between a server and a client, with the stubs of this side, the proxies of
// the other side's stubs, and the calls that cross it both ways.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Ixvera.Proglibs.Ipc2
{
	/// <summary>
	/// One end of a connection. Each frame on the wire is an int32 length, a kind byte, an int32
	/// call id and the payload. A call's payload starts with the id of the stub it goes to; its
	/// reply, or an error reply with the message of what the callee threw, carries the same call
	/// id. A reader thread matches replies to the waiting calls and runs each incoming call on its
	/// own thread, so calls may nest both ways.
	/// </summary>
	public class ConnectionHandler
	{
		const byte CALL = 0;
		const byte REPLY = 1;
		const byte ERROR = 2;
		const int HEADER_SIZE = 5; // kind (1) + call id (4)

		readonly TcpClient mClient;
		readonly BinaryReader mReader;
		readonly BinaryWriter mWriter;
		readonly List<string> mModules;
		readonly Dictionary<int, TaskCompletionSource<ByteStream>> mPending = new Dictionary<int, TaskCompletionSource<ByteStream>>();
		/// <summary>
		/// The stubs of this side by id, each with the interface type it was made for. Guarded by
		/// mMapLock, like mProxies.
		/// </summary>
		readonly Dictionary<int, KeyValuePair<Type, IStub>> mStubs = new Dictionary<int, KeyValuePair<Type, IStub>>();
		/// <summary>
		/// Held weakly, so that a proxy nobody uses any more is finalized and releases its stub.
		/// </summary>
		readonly Dictionary<int, WeakReference<IProxy>> mProxies = new Dictionary<int, WeakReference<IProxy>>();
		readonly object mMapLock = new object();
		readonly object mWriteLock = new object();
		int mNextStubId = 1; // 0 is the root stub of a server connection
		int mNextCallId = 0;
		volatile bool mConnected = true;

		public bool IsServer { get; private set; }

		public bool IsConnected
		{
			get { return mConnected; }
		}

		internal ConnectionHandler( TcpClient client, bool isServer, List<string> modules )
		{
			mClient = client;
			mClient.NoDelay = true;
			NetworkStream stream = client.GetStream();
			mReader = new BinaryReader( stream );
			mWriter = new BinaryWriter( new BufferedStream( stream ) );
			IsServer = isServer;
			mModules = new List<string>( modules );
		}

		public ByteStream Allocate( int size )
		{
			return new ByteStream( new byte[size] );
		}

		public void Free( ByteStream buffer )
		{
			if ( buffer != null ) {
				buffer.Close();
			}
		}

		/// <summary>
		/// The position of the module in the list both sides agreed on; 0 means all.
		/// </summary>
		public byte GetModuleId( string name )
		{
			int index = mModules.IndexOf( name );
			Dus.Dus.Assert( index >= 0, "Unknown module '" + name + "'" );
			return (byte) index;
		}

		/// <summary>
		/// Sends a call. With waitForReply it blocks until the reply comes and returns it; it
		/// returns null when the connection is or gets closed, and throws when the callee failed.
		/// </summary>
		public ByteStream Send( ByteStream buffer, bool waitForReply )
		{
			TaskCompletionSource<ByteStream> reply = new TaskCompletionSource<ByteStream>( TaskCreationOptions.RunContinuationsAsynchronously );
			int callId;
			lock ( mPending ) {
				if ( !mConnected ) {
					return null;
				}
				callId = ++mNextCallId;
				if ( waitForReply ) {
					mPending.Add( callId, reply );
				}
			}
			Write( CALL, callId, buffer );
			Free( buffer );
			return waitForReply ? reply.Task.GetAwaiter().GetResult() : null;
		}

		/// <summary>
		/// Returns the stub made for this object as this type and counts one more reference to it,
		/// or makes the stub with the next free id.
		/// </summary>
		public IStub GetOrCreateStub( object key, Type type, Func<object, int, ConnectionHandler, IStub> factory )
		{
			lock ( mMapLock ) {
				foreach ( KeyValuePair<Type, IStub> entry in mStubs.Values ) {
					if ( entry.Key == type && ReferenceEquals( entry.Value.Key, key ) ) {
						entry.Value.IncreaseReferenceCount();
						return entry.Value;
					}
				}
				IStub stub = factory( key, mNextStubId++, this );
				AddStub( stub, type );
				return stub;
			}
		}

		/// <summary>
		/// Returns null when this side has no stub with that id.
		/// </summary>
		public IStub GetStub( int id )
		{
			lock ( mMapLock ) {
				KeyValuePair<Type, IStub> entry;
				return mStubs.TryGetValue( id, out entry ) ? entry.Value : null;
			}
		}

		/// <summary>
		/// Subtracts the references a proxy released and removes the stub when none are left.
		/// </summary>
		public void DecreaseStubReferenceCount( IStub stub, int amount, Type type )
		{
			lock ( mMapLock ) {
				if ( stub.DecreaseReferenceCount( amount ) == 0 ) {
					mStubs.Remove( stub.Id );
				}
			}
		}

		/// <summary>
		/// Returns the live proxy of the other side's stub and counts one more reference to it, or
		/// makes a new one.
		/// </summary>
		public IProxy GetOrCreateProxy( int stubId, Func<int, ConnectionHandler, IProxy> factory )
		{
			lock ( mMapLock ) {
				WeakReference<IProxy> known;
				IProxy proxy;
				if ( mProxies.TryGetValue( stubId, out known ) && known.TryGetTarget( out proxy ) ) {
					proxy.IncreaseReferenceCount();
					return proxy;
				}
				proxy = factory( stubId, this );
				mProxies[stubId] = new WeakReference<IProxy>( proxy );
				return proxy;
			}
		}

		public void RemoveProxy( int stubId )
		{
			lock ( mMapLock ) {
				mProxies.Remove( stubId );
			}
		}

		internal void AddStub( IStub stub, Type type )
		{
			lock ( mMapLock ) {
				mStubs.Add( stub.Id, new KeyValuePair<Type, IStub>( type, stub ) );
			}
		}

		/// <summary>
		/// Reads frames until the connection ends, then closes it.
		/// </summary>
		internal void Run()
		{
			try {
				while ( true ) {
					int length = mReader.ReadInt32();
					byte kind = mReader.ReadByte();
					int callId = mReader.ReadInt32();
					byte[] payload = mReader.ReadBytes( length - HEADER_SIZE );
					if ( payload.Length != length - HEADER_SIZE ) {
						break;
					}
					ByteStream data = new ByteStream( payload );
					if ( kind == CALL ) {
						new Thread( () => HandleCall( callId, data ) ) { IsBackground = true }.Start();
						continue;
					}
					TaskCompletionSource<ByteStream> reply;
					lock ( mPending ) {
						if ( !mPending.Remove( callId, out reply ) ) {
							continue;
						}
					}
					if ( kind == REPLY ) {
						reply.SetResult( data );
					} else {
						reply.SetException( new InvalidOperationException( "The remote call failed: " + StringMarshaller.Decode( data.Reader, this ) ) );
					}
				}
			} catch ( IOException ) {
			} catch ( ObjectDisposedException ) {
			}
			Close();
		}

		/// <summary>
		/// Ends the connection: waiting calls get null, and this side's stubs are dropped.
		/// </summary>
		internal void Close()
		{
			List<TaskCompletionSource<ByteStream>> waiting;
			lock ( mPending ) {
				if ( !mConnected ) {
					return;
				}
				mConnected = false;
				waiting = new List<TaskCompletionSource<ByteStream>>( mPending.Values );
				mPending.Clear();
			}
			mClient.Close();
			foreach ( TaskCompletionSource<ByteStream> reply in waiting ) {
				reply.SetResult( null );
			}
			lock ( mMapLock ) {
				mStubs.Clear();
			}
		}

		void HandleCall( int callId, ByteStream data )
		{
			ByteStream reply;
			byte kind = REPLY;
			try {
				int stubId = IntMarshaller.Decode( data.Reader, this );
				IStub stub = GetStub( stubId );
				Dus.Dus.Assert( stub != null, "No object with id " + stubId + " on this side" );
				reply = stub.Receive( data, this ) ?? Allocate( 0 );
			} catch ( Exception e ) {
				string message = e.GetType().Name + ": " + e.Message;
				reply = Allocate( StringMarshaller.SizeOf( message ) );
				StringMarshaller.Encode( reply.Writer, message, this );
				kind = ERROR;
			}
			Write( kind, callId, reply );
			Free( reply );
		}

		/// <summary>
		/// Writes one frame; a connection that fails to take it is closed.
		/// </summary>
		void Write( byte kind, int callId, ByteStream data )
		{
			try {
				lock ( mWriteLock ) {
					mWriter.Write( HEADER_SIZE + data.Written );
					mWriter.Write( kind );
					mWriter.Write( callId );
					mWriter.Write( data.Buffer, 0, data.Written );
					mWriter.Flush();
				}
			} catch ( IOException ) {
				Close();
			} catch ( ObjectDisposedException ) {
				Close();
			}
		}
	}
}
