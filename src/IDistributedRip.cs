/*
 * Entry points for serving and reaching an IDistributedRip across processes, plus its reference
 * marshaller. A server calls RegisterServer with its instance, and the overloads default to
 * local-only access and a new InterfaceBrokers. A client calls Connect, which opens a connection,
 * sends the connect system request, gets a proxy for the server's root object and checks the
 * server version. Disconnect later closes that proxy's connection. All of these calls go through
 * one shared static connector.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
using Ixvera.IFace.Renderobjects;

namespace Ixvera.IFace.Dripi
{
	public class DistributedRipConnector : Ixvera.Proglibs.Ipc2.Connector
	{
		const string CLIENT_VERSION = "1.2.0";
		static DistributedRipConnector sInstance = new DistributedRipConnector ();
		
		public static void RegisterServer( IDistributedRip instance )
		{
			RegisterServerUsingBrokers( instance, false, new InterfaceBrokers () );
		}

		public static void RegisterServer( IDistributedRip instance, bool allowRemote )
		{
			RegisterServerUsingBrokers( instance, allowRemote, new InterfaceBrokers () );
		}

		public static void RegisterServerUsingBrokers( IDistributedRip instance, IInterfaceBrokers brokers )
		{
			RegisterServerUsingBrokers( instance, false, brokers );
		}
		
		public static void RegisterServerUsingBrokers( IDistributedRip instance, bool allowRemote, IInterfaceBrokers brokers) 
		{
			sInstance.SetProtocolChksum( "A10208D41FB80F169BA73900F13D781A" );
			// Modules this interface depends on; the connect side sends the same list.
			List<String> dependingModules = new List<String>() {
				"dripi",
				"printqualitysettings",
				"renderobjects"
			};
			// The factory lambda builds the root stub through the brokers, so a custom broker can
			// supply its own stub.
			sInstance.RegisterServerImpl( "DRIPI", allowRemote, typeof (IDistributedRip), instance, 
				(key, id, ch) => brokers.Dripi.MakeDistributedRipStub ( key, id, ch, brokers, instance ),
				dependingModules 
				);
		}
		
		public static void UnregisterServer ()
		{
			sInstance.UnregisterServerImpl ();
		}

		public static IDistributedRip Connect ()
		{
			return ConnectUsingBrokers ( null, new InterfaceBrokers () );
		}
		
		public static IDistributedRip Connect ( string host )
		{
			return ConnectUsingBrokers ( host, new InterfaceBrokers () );
		}


		public static IDistributedRip ConnectUsingBrokers ( IInterfaceBrokers brokers )
		{
			return ConnectUsingBrokers ( null, brokers );
		}
		
		public static IDistributedRip ConnectUsingBrokers ( string host, IInterfaceBrokers brokers )
		{
			List<String> dependingModules = new List<String>() {
				"dripi",
				"printqualitysettings",
				"renderobjects"
			};
			ConnectionHandler connectionHandler = sInstance.ConnectImpl( "DRIPI", host, dependingModules );
			
			// 9 bytes: target id 0 for a system method (4), module byte 0 meaning all modules (1),
			// and method id 0 for connect (4).
			ByteStream toSend = connectionHandler.Allocate( 9 );
			IntMarshaller.Encode( toSend.Writer, 0, connectionHandler ); // Remote method is a system method
			ByteMarshaller.Encode( toSend.Writer, (byte) 0, connectionHandler ); // Module id for dripi.dripi 0 means all
			IntMarshaller.Encode( toSend.Writer, 0, connectionHandler ); // Method id for connect is 0
			ByteStream received = connectionHandler.Send( toSend, true );
			// The reply holds the root object id, decoded here into a proxy, followed by the
			// server version string.
			IDistributedRip ret = DistributedRipMarshaller.Decode( received.Reader, connectionHandler, brokers );
			String serverVersion = StringMarshaller.Decode( received.Reader, connectionHandler );
			connectionHandler.Free( received );
			// Checked after decoding, and a mismatch is reported through Dus.Assert with both
			// versions in the message.
			Dus.Assert(serverVersion == CLIENT_VERSION, "Server version differs from client version (" + serverVersion + " != 1.2.0)", "DUS", @"C:\agent01\_work\5\b\Release_x64\interfaces\InterMediates\dripi.ifcodegen\generated\cs2\dripi\csharp2\src\IDistributedRip.cs", 106, "ConnectUsingBrokers");
			return ret;
		}

		public static void Disconnect ( IDistributedRip connectorProxy )
		{
			// Expects the proxy returned by Connect, because it needs that proxy's connection
			// handler.
			sInstance.DisconnectImpl ( (connectorProxy as DistributedRipProxy).GetConnectionHandler () );
		}
	}

	public static class DistributedRipMarshaller 
	{
		/// <summary>
		/// Every reference travels as a single 4-byte id, whatever the value.
		/// </summary>
		public static int SizeOf ( IDistributedRip value )
		{
			return 4;
		}
	
		/// <summary>
		/// Clients write the proxy's remote stub id, and servers write the id of a stub created or
		/// reused for the object.
		/// </summary>
		public static void Encode ( BinaryWriter toSend, IDistributedRip distributedRip, ConnectionHandler ch, IInterfaceBrokers brokers )
		{
			if ( !ch.IsServer ) {
				IProxy proxy = distributedRip as IProxy;
				toSend.Write ( proxy.StubId ); // left side
			} else {
				IStub stub = ch.GetOrCreateStub ( distributedRip, typeof(IDistributedRip), (key, id, handler) => { return brokers.Dripi.MakeDistributedRipStub (key, id, handler, brokers, distributedRip); } );
				toSend.Write ( stub.Id ); // right side
			}
		}
	
		/// <summary>
		/// The same id decodes to a proxy on a client and to the local wrapped instance on a
		/// server.
		/// </summary>
		public static IDistributedRip Decode( BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers ) 
		{
			IDistributedRip instance = null;
			int id = data.ReadInt32 ();
			if ( !ch.IsServer ) {
				instance = ch.GetOrCreateProxy ( id, (stubId, handler) => { return brokers.Dripi.MakeDistributedRipProxy ( stubId, handler, brokers ); } ) as IDistributedRip;
			} else {
				IStub stub = ch.GetStub( id );
				instance = brokers.Dripi.GetDistributedRipInstance ( stub );
			}
			return instance;
		}
	}
}
