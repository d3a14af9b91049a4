/*
 * Factory through which the marshallers, the connector and the stubs create the proxies and stubs
 * for the three dripi interfaces and unwrap a stub's instance. Every method is virtual, so a
 * subclass can substitute its own implementations. InterfaceBrokers bundles one such broker and is
 * passed along with each call, so that nested objects are built by the same factory.
 */
using System;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Dripi
{
	public class InterfaceBroker
	{
		public virtual IProxy MakeDistributedRipProxy( int id, ConnectionHandler ch, IInterfaceBrokers brokers ) 
		{
			return new DistributedRipProxy( id, ch, brokers );
		}
		
		public virtual IStub MakeDistributedRipStub( Object key, int id, ConnectionHandler ch, IInterfaceBrokers brokers, IDistributedRip instance ) 
		{
			return new DistributedRipStub( key, id, ch, brokers, instance ); 
		}

		public virtual IDistributedRip GetDistributedRipInstance( IStub stub ) 
		{
			// The stub must be the matching concrete type that this broker created.
			return (stub as DistributedRipStub).Instance;
		}
		
		public virtual IProxy MakeBitmapSurfaceManagerProxy( int id, ConnectionHandler ch, IInterfaceBrokers brokers ) 
		{
			return new BitmapSurfaceManagerProxy( id, ch, brokers );
		}
		
		public virtual IStub MakeBitmapSurfaceManagerStub( Object key, int id, ConnectionHandler ch, IInterfaceBrokers brokers, IBitmapSurfaceManager instance ) 
		{
			return new BitmapSurfaceManagerStub( key, id, ch, brokers, instance ); 
		}

		public virtual IBitmapSurfaceManager GetBitmapSurfaceManagerInstance( IStub stub ) 
		{
			return (stub as BitmapSurfaceManagerStub).Instance;
		}
		
		public virtual IProxy MakeBitmapSurfaceProviderProxy( int id, ConnectionHandler ch, IInterfaceBrokers brokers ) 
		{
			return new BitmapSurfaceProviderProxy( id, ch, brokers );
		}
		
		public virtual IStub MakeBitmapSurfaceProviderStub( Object key, int id, ConnectionHandler ch, IInterfaceBrokers brokers, IBitmapSurfaceProvider instance ) 
		{
			return new BitmapSurfaceProviderStub( key, id, ch, brokers, instance ); 
		}

		public virtual IBitmapSurfaceProvider GetBitmapSurfaceProviderInstance( IStub stub ) 
		{
			return (stub as BitmapSurfaceProviderStub).Instance;
		}
		
	}
	
	/// <summary>
	/// One object serves as the brokers for this module and for the two modules it depends on,
	/// because it implements all three interfaces.
	/// </summary>
	public class InterfaceBrokers : IInterfaceBrokers, Ixvera.IFace.Printqualitysettings.IInterfaceBrokers, Ixvera.IFace.Renderobjects.IInterfaceBrokers
	{
		public InterfaceBroker Dripi
		{
			get;
			private set;
		}

		public InterfaceBrokers() {
			Dripi = new InterfaceBroker();
		}
	}
}
