// Stand-in for the Ipc2 connection runtime (Ixvera.Proglibs.Ipc2), which is not available here:
// the server that listens for clients and the client that connects to it, over TCP. The port is
// the setting IPC2_PORT (an environment variable), 47110 when it is not set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Ixvera.Proglibs.Ipc2
{
	/// <summary>
	/// Publishes one server instance and opens client connections. A client opens with a
	/// handshake, the server name and the module list; the server accepts it only when both match
	/// its own, and then makes the root stub, id 0, for the connection.
	/// </summary>
	public class Connector
	{
		const int DEFAULT_PORT = 47110;

		string mProtocolChksum;
		TcpListener mListener;
		readonly List<ConnectionHandler> mServerConnections = new List<ConnectionHandler>();

		static int Port
		{
			get {
				string setting = Environment.GetEnvironmentVariable( "IPC2_PORT" );
				return string.IsNullOrEmpty( setting ) ? DEFAULT_PORT : int.Parse( setting );
			}
		}

		public void SetProtocolChksum( string chksum )
		{
			mProtocolChksum = chksum;
		}

		/// <summary>
		/// Listens on this machine only, or on all its addresses with allowRemote.
		/// </summary>
		public void RegisterServerImpl( string name, bool allowRemote, Type type, object instance, Func<object, int, ConnectionHandler, IStub> rootStubFactory, List<string> modules )
		{
			Dus.Dus.Assert( mListener == null, "A server is registered already" );
			TcpListener listener = new TcpListener( allowRemote ? IPAddress.Any : IPAddress.Loopback, Port );
			listener.Start();
			mListener = listener;
			new Thread( () => {
				while ( true ) {
					TcpClient client;
					try {
						client = listener.AcceptTcpClient();
					} catch ( SocketException ) {
						return;
					} catch ( ObjectDisposedException ) {
						return;
					}
					new Thread( () => Serve( client, name, type, instance, rootStubFactory, modules ) ) { IsBackground = true }.Start();
				}
			} ) { IsBackground = true }.Start();
		}

		/// <summary>
		/// Stops listening and closes the connections of the server's clients.
		/// </summary>
		public void UnregisterServerImpl()
		{
			Dus.Dus.Assert( mListener != null, "No server is registered" );
			mListener.Stop();
			mListener = null;
			List<ConnectionHandler> connections;
			lock ( mServerConnections ) {
				connections = new List<ConnectionHandler>( mServerConnections );
				mServerConnections.Clear();
			}
			foreach ( ConnectionHandler connection in connections ) {
				connection.Close();
			}
		}

		/// <summary>
		/// Connects to the server on host, or on this machine when host is null; throws when no
		/// server listens there or the server refuses the handshake.
		/// </summary>
		public ConnectionHandler ConnectImpl( string name, string host, List<string> modules )
		{
			TcpClient client = new TcpClient();
			try {
				if ( host == null ) {
					client.Connect( IPAddress.Loopback, Port );
				} else {
					client.Connect( host, Port );
				}
				BinaryWriter writer = new BinaryWriter( client.GetStream() );
				writer.Write( name );
				writer.Write( modules.Count );
				foreach ( string module in modules ) {
					writer.Write( module );
				}
				BinaryReader reader = new BinaryReader( client.GetStream() );
				bool accepted = reader.ReadBoolean();
				string reason = reader.ReadString();
				if ( !accepted ) {
					throw new InvalidOperationException( "The server refused the connection: " + reason );
				}
			} catch ( Exception ) {
				client.Close();
				throw;
			}
			ConnectionHandler connection = new ConnectionHandler( client, false, modules );
			new Thread( connection.Run ) { IsBackground = true }.Start();
			return connection;
		}

		public void DisconnectImpl( ConnectionHandler handler )
		{
			handler.Close();
		}

		void Serve( TcpClient client, string name, Type type, object instance, Func<object, int, ConnectionHandler, IStub> rootStubFactory, List<string> modules )
		{
			try {
				BinaryReader reader = new BinaryReader( client.GetStream() );
				string clientName = reader.ReadString();
				List<string> clientModules = new List<string>();
				for ( int count = reader.ReadInt32(); count > 0; --count ) {
					clientModules.Add( reader.ReadString() );
				}
				string reason = "";
				if ( clientName != name ) {
					reason = "server '" + name + "' is not '" + clientName + "'";
				} else if ( !clientModules.SequenceEqual( modules ) ) {
					reason = "modules differ (" + string.Join( ", ", clientModules ) + " != " + string.Join( ", ", modules ) + ")";
				}
				BinaryWriter writer = new BinaryWriter( client.GetStream() );
				writer.Write( reason == "" );
				writer.Write( reason );
				if ( reason != "" ) {
					client.Close();
					return;
				}
			} catch ( IOException ) {
				client.Close();
				return;
			}
			ConnectionHandler connection = new ConnectionHandler( client, true, modules );
			connection.AddStub( rootStubFactory( instance, 0, connection ), type );
			lock ( mServerConnections ) {
				mServerConnections.RemoveAll( known => !known.IsConnected );
				mServerConnections.Add( connection );
			}
			connection.Run();
		}
	}
}
