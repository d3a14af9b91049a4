/*
 * Converts an IBitmapSurfaceManager reference to and from a 4-byte object id on the wire. On a
 * client the value is a proxy and its StubId is written. On a server the connection handler finds
 * or creates a stub for the object and writes the stub's Id. Decode reverses this: a client turns
 * the id into a proxy, and a server looks up the stub and returns the instance it wraps.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
using Ixvera.IFace.Renderobjects;

namespace Ixvera.IFace.Dripi
{
	public static class BitmapSurfaceManagerMarshaller 
	{
		public static int SizeOf ( IBitmapSurfaceManager value )
		{
			// Always 4, matching the single Int32 that Encode writes.
			return 4;
		}
	
		public static void Encode ( BinaryWriter toSend, IBitmapSurfaceManager bitmapSurfaceManager, ConnectionHandler ch, IInterfaceBrokers brokers )
		{
			if ( !ch.IsServer ) {
				IProxy proxy = bitmapSurfaceManager as IProxy;
				toSend.Write ( proxy.StubId ); // left side
			} else {
				IStub stub = ch.GetOrCreateStub ( bitmapSurfaceManager, typeof(IBitmapSurfaceManager), (key, id, handler) => { return brokers.Dripi.MakeBitmapSurfaceManagerStub (key, id, handler, brokers, bitmapSurfaceManager); } );
				toSend.Write ( stub.Id ); // right side
			}
		}
	
		public static IBitmapSurfaceManager Decode( BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers ) 
		{
			IBitmapSurfaceManager instance = null;
			int id = data.ReadInt32 ();
			if ( !ch.IsServer ) {
				instance = ch.GetOrCreateProxy ( id, (stubId, handler) => { return brokers.Dripi.MakeBitmapSurfaceManagerProxy ( stubId, handler, brokers ); } ) as IBitmapSurfaceManager;
			} else {
				IStub stub = ch.GetStub( id );
				instance = brokers.Dripi.GetBitmapSurfaceManagerInstance ( stub );
			}
			return instance;
		}
	}
}
