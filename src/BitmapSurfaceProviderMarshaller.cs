/*
 * Converts an IBitmapSurfaceProvider reference to and from one int ID on the wire, and that ID
 * always names a stub held on the client side. On the client, Encode registers the local object as
 * a stub and sends the stub's ID, and Decode turns a received ID back into that stub's instance.
 * On the server, Encode sends the StubId of the proxy it holds, and Decode gets or creates a proxy
 * for a received ID.
 */
using System.IO;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi {
	public static class BitmapSurfaceProviderMarshaller
	{
		public static int SizeOf(IBitmapSurfaceProvider value)
		{
			// Only the ID is sent, and BinaryWriter writes an int as 4 bytes.
			int ret = 4;
			return ret;
		}

		public static void Encode(BinaryWriter toSend, IBitmapSurfaceProvider bitmapSurfaceProvider, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			if (ch.IsServer) {
				// On the server side the value is expected to be a proxy, so the ID written is the
				// one that proxy was built for.
				IProxy proxy = bitmapSurfaceProvider as IProxy;
				toSend.Write(proxy.StubId);
				return;
			}
			IStub stub = ch.GetOrCreateStub(bitmapSurfaceProvider, typeof(IBitmapSurfaceProvider), 
				(key, id, handler) => brokers.Dripi.MakeBitmapSurfaceProviderStub(key, id, handler, brokers, bitmapSurfaceProvider));
			toSend.Write(stub.Id);
		}

		public static IBitmapSurfaceProvider Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
		{
			IBitmapSurfaceProvider ret = (IBitmapSurfaceProvider) null;
			int stubId = data.ReadInt32();
			if (ch.IsServer) {
				ret = ch.GetOrCreateProxy(stubId, (stubIdx, handler) => brokers.Dripi.MakeBitmapSurfaceProviderProxy(stubIdx, handler, brokers))
					as IBitmapSurfaceProvider;
			} else {
				IStub stub = ch.GetStub(stubId);
				ret = brokers.Dripi.GetBitmapSurfaceProviderInstance(stub);
			}
			return ret;
		}
	}
} // namespace Ixvera.IFace.Dripi
