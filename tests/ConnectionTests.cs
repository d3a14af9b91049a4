/*
 * Runs a manager and a worker through DistributedRipConnector over a real connection on this
 * machine, on port 47311, which is set through IPC2_PORT before the first test instance is made.
 * Manager records each provider it receives and each report. Worker records each call and rejects
 * a negative timeout. RecordingBroker notes which proxy and stub factories each side asks for.
 * Each test starts with fresh objects: Serve and Connect note what Dispose must undo, and Dispose
 * disconnects every tracked connection and then unregisters the server if it is still served.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Ixvera.IFace.Dripi;
using Ixvera.IFace.Renderobjects;
using Ixvera.Proglibs.Dus;
using Ixvera.Proglibs.Ipc2;
using Xunit;

namespace Ixvera.IFace.Dripi.Tests
{
	/// <summary>
	/// The manager's side: hands itself to each worker that registers and records what it gets.
	/// </summary>
	class Manager : IDistributedRip, IBitmapSurfaceManager
	{
		/// <summary>
		/// Each registration appends, repeats included, so tests index providers in registration
		/// order.
		/// </summary>
		public readonly List<IBitmapSurfaceProvider> Providers = new List<IBitmapSurfaceProvider>();
		public readonly List<object[]> Reports = new List<object[]>();
		/// <summary>
		/// Runs inside the registration call before it returns, so a test can call back into the
		/// worker while the worker is still waiting for that call's reply.
		/// </summary>
		public Action<IBitmapSurfaceProvider> OnRegister = client => { };

		public IBitmapSurfaceManager RegisterBitmapSurfaceProvider( IBitmapSurfaceProvider client )
		{
			Providers.Add( client );
			OnRegister( client );
			return this;
		}

		public void UnregisterClient() { Reports.Add( new object[] { "UnregisterClient" } ); }
		public void BitmapSurfaceCompleted( string ripUnitId, int bitmapId, int jobId, int surfaceId, BitmapColorType bitmapColorType ) { Reports.Add( new object[] { "BitmapSurfaceCompleted", ripUnitId, bitmapId, jobId, surfaceId, bitmapColorType } ); }
		public void JobCompleted( int jobId ) { Reports.Add( new object[] { "JobCompleted", jobId } ); }
		public void JobAborted( int jobId, string errorMessage ) { Reports.Add( new object[] { "JobAborted", jobId, errorMessage } ); }
		public void JobStarted( int jobId ) { Reports.Add( new object[] { "JobStarted", jobId } ); }
	}

	/// <summary>
	/// The worker's side: records each call the manager makes.
	/// </summary>
	class Worker : IBitmapSurfaceProvider
	{
		public readonly List<object[]> Calls = new List<object[]>();

		public void Initialize( GlobalParams global ) { Calls.Add( new object[] { "Initialize", global } ); }
		public void CreateJob( int jobId, JobParams job )
		{
			// Throws before recording, so a rejected call leaves Calls empty;
			// CalleesExceptionReachesTheCaller relies on that.
			if ( job.Timeout < 0 ) {
				throw new ArgumentException( "timeout " + job.Timeout + " is negative" );
			}
			Calls.Add( new object[] { "CreateJob", jobId, job } );
		}
		public void CreateBitmapSurface( int surfaceId, FrameParams frame, List<PlacedObject> objects ) { Calls.Add( new object[] { "CreateBitmapSurface", surfaceId, frame, objects } ); }
		public void CloseJob() { Calls.Add( new object[] { "CloseJob" } ); }
		public void ReleaseBitmap( int surfaceId, int bitmapId, string ripUnitId ) { Calls.Add( new object[] { "ReleaseBitmap", surfaceId, bitmapId, ripUnitId } ); }
		public void AbortJob( int jobId ) { Calls.Add( new object[] { "AbortJob", jobId } ); }
	}

	/// <summary>
	/// Records which proxies and stubs it was asked to make, and makes the usual ones.
	/// </summary>
	class RecordingBroker : InterfaceBroker
	{
		public readonly List<string> Made = new List<string>();

		/// <summary>
		/// Each override records a name and then delegates to the base broker, so the objects made
		/// are the usual ones and only the order of requests is added.
		/// </summary>
		public override IProxy MakeDistributedRipProxy( int id, ConnectionHandler ch, IInterfaceBrokers brokers ) { Made.Add( "DistributedRipProxy" ); return base.MakeDistributedRipProxy( id, ch, brokers ); }
		public override IStub MakeDistributedRipStub( object key, int id, ConnectionHandler ch, IInterfaceBrokers brokers, IDistributedRip instance ) { Made.Add( "DistributedRipStub" ); return base.MakeDistributedRipStub( key, id, ch, brokers, instance ); }
		public override IProxy MakeBitmapSurfaceManagerProxy( int id, ConnectionHandler ch, IInterfaceBrokers brokers ) { Made.Add( "BitmapSurfaceManagerProxy" ); return base.MakeBitmapSurfaceManagerProxy( id, ch, brokers ); }
		public override IStub MakeBitmapSurfaceManagerStub( object key, int id, ConnectionHandler ch, IInterfaceBrokers brokers, IBitmapSurfaceManager instance ) { Made.Add( "BitmapSurfaceManagerStub" ); return base.MakeBitmapSurfaceManagerStub( key, id, ch, brokers, instance ); }
		public override IProxy MakeBitmapSurfaceProviderProxy( int id, ConnectionHandler ch, IInterfaceBrokers brokers ) { Made.Add( "BitmapSurfaceProviderProxy" ); return base.MakeBitmapSurfaceProviderProxy( id, ch, brokers ); }
		public override IStub MakeBitmapSurfaceProviderStub( object key, int id, ConnectionHandler ch, IInterfaceBrokers brokers, IBitmapSurfaceProvider instance ) { Made.Add( "BitmapSurfaceProviderStub" ); return base.MakeBitmapSurfaceProviderStub( key, id, ch, brokers, instance ); }
	}

	class RecordingBrokers : IInterfaceBrokers
	{
		public RecordingBroker Recorder { get; } = new RecordingBroker();
		/// <summary>
		/// Hands the recorder out as this set's Dripi broker.
		/// </summary>
		public InterfaceBroker Dripi { get { return Recorder; } }
	}

	/// <summary>
	/// xUnit runs the tests of one collection one after another, never in parallel with each other.
	/// </summary>
	[CollectionDefinition( "Connection" )]
	public class ConnectionCollection
	{
	}

	/// <summary>
	/// A manager and a worker over a real connection on this machine. The connector is one per
	/// process, so these tests run one at a time.
	/// </summary>
	[Collection( "Connection" )]
	public class ConnectionTests : IDisposable
	{
		readonly Manager mManager = new Manager();
		readonly Worker mWorker = new Worker();
		readonly List<IDistributedRip> mConnections = new List<IDistributedRip>();
		/// <summary>
		/// True while this test has a server registered; tests that unregister it themselves clear
		/// it so that Dispose does not unregister a second time.
		/// </summary>
		bool mServing;

		static ConnectionTests()
		{
			// The port is read each time the connector needs it, so setting it here, before any
			// test runs, moves every test off the default port.
			Environment.SetEnvironmentVariable( "IPC2_PORT", "47311" );
		}

		public void Dispose()
		{
			// Clients are disconnected before the server is unregistered.
			foreach ( IDistributedRip rip in mConnections ) {
				DistributedRipConnector.Disconnect( rip );
			}
			if ( mServing ) {
				DistributedRipConnector.UnregisterServer();
			}
		}

		void Serve()
		{
			DistributedRipConnector.RegisterServer( mManager );
			mServing = true;
		}

		IDistributedRip Connect( string host )
		{
			IDistributedRip rip = DistributedRipConnector.Connect( host );
			// Tracked for Dispose; a test that disconnects a connection itself also removes it
			// from this list.
			mConnections.Add( rip );
			return rip;
		}

		/// <summary>
		/// Serves, connects a worker and registers its provider; returns the manager it got.
		/// </summary>
		IBitmapSurfaceManager Register()
		{
			Serve();
			// A null host connects on this machine.
			return Connect( null ).RegisterBitmapSurfaceProvider( mWorker );
		}

		[Fact]
		public void ServeConnectDisconnectAndUnregister()
		{
			Serve();
			IDistributedRip local = Connect( null );
			IDistributedRip byName = Connect( "localhost" );
			Assert.IsAssignableFrom<IProxy>( local );
			Assert.NotNull( byName.RegisterBitmapSurfaceProvider( mWorker ) );

			// byName is disconnected by hand and the server unregistered, so local is left on a
			// connection the server closed.
			DistributedRipConnector.Disconnect( byName );
			mConnections.Remove( byName );
			DistributedRipConnector.UnregisterServer();
			mServing = false;

			// A call through the proxy whose connection was closed fails with a Dus assertion
			// rather than a socket error.
			Assert.Throws<DusException>( () => local.RegisterBitmapSurfaceProvider( mWorker ) );
			// With the listener stopped, a new connection is refused at the socket level.
			Assert.Throws<SocketException>( () => Connect( null ) );
		}

		[Fact]
		public void ConnectWhereNothingListensThrows()
		{
			// No Serve here, so nothing listens on the test port.
			Assert.Throws<SocketException>( () => Connect( null ) );
		}

		[Fact]
		public void RegisteredProviderReachesTheManagerAsAProxyEvenDuringTheRegistration()
		{
			// This nested call works because each incoming call runs on its own thread. The
			// worker's side serves AbortJob while its registration call still waits for a reply.
			mManager.OnRegister = client => client.AbortJob( 3 );

			IBitmapSurfaceManager returned = Register();

			IBitmapSurfaceProvider received = Assert.Single( mManager.Providers );
			Assert.IsAssignableFrom<IProxy>( received );
			Assert.IsAssignableFrom<IProxy>( returned );
			Assert.Equal( new object[] { "AbortJob", 3 }, Assert.Single( mWorker.Calls ) );
		}

		[Fact]
		public void ManagerDrivesTheWorkerWithEqualValues()
		{
			Register();
			IBitmapSurfaceProvider provider = mManager.Providers[0];
			GlobalParams global = Samples.Global();
			JobParams job = Samples.Job();
			FrameParams frame = Samples.Frame();
			List<PlacedObject> objects = Samples.Objects();

			provider.Initialize( global );
			provider.CreateJob( 7, job );
			provider.CreateBitmapSurface( 2, frame, objects );
			provider.CloseJob();
			// A non-ASCII unit id checks that strings cross as UTF-8 both ways.
			provider.ReleaseBitmap( 2, 11, "unit-\u00e4" );
			provider.AbortJob( 8 );

			List<object[]> calls = mWorker.Calls;
			Assert.Equal( 6, calls.Count );
			// The worker's arguments were decoded from the wire into new objects, so == compares
			// them with the caller's instances by value.
			Assert.True( (GlobalParams) calls[0][1] == global );
			Assert.Equal( 7, calls[1][1] );
			Assert.True( (JobParams) calls[1][2] == job );
			Assert.Equal( 2, calls[2][1] );
			Assert.True( (FrameParams) calls[2][2] == frame );
			List<PlacedObject> receivedObjects = (List<PlacedObject>) calls[2][3];
			Assert.Equal( 2, receivedObjects.Count );
			Assert.True( receivedObjects[0] == objects[0] );
			Assert.True( receivedObjects[1] == objects[1] );
			Assert.Equal( new object[] { "CloseJob" }, calls[3] );
			Assert.Equal( new object[] { "ReleaseBitmap", 2, 11, "unit-\u00e4" }, calls[4] );
			Assert.Equal( new object[] { "AbortJob", 8 }, calls[5] );
		}

		[Fact]
		public void WorkerReportsReachTheManager()
		{
			IBitmapSurfaceManager reporter = Register();

			reporter.JobStarted( 5 );
			reporter.BitmapSurfaceCompleted( "unit-1", 2, 5, 3, BitmapColorType.Cmyk );
			reporter.JobCompleted( 5 );
			reporter.JobAborted( 6, "out of memory" );
			reporter.UnregisterClient();

			// The reports are expected in exactly the order they were sent.
			Assert.Equal( new List<object[]> {
				new object[] { "JobStarted", 5 },
				new object[] { "BitmapSurfaceCompleted", "unit-1", 2, 5, 3, BitmapColorType.Cmyk },
				new object[] { "JobCompleted", 5 },
				new object[] { "JobAborted", 6, "out of memory" },
				new object[] { "UnregisterClient" },
			}, mManager.Reports );
		}

		[Fact]
		public void ReleasedReferencesRemoveTheStubAndTheNextHandOutIsFresh()
		{
			Serve();
			IDistributedRip rip = Connect( null );
			rip.RegisterBitmapSurfaceProvider( mWorker );
			// The second hand-out of the same worker finds the client's existing stub and adds a
			// reference. The server finds the live proxy for that stub id and adds a reference
			// too, so both entries are the same proxy, holding two references.
			rip.RegisterBitmapSurfaceProvider( mWorker );
			IProxy first = (IProxy) mManager.Providers[0];
			Assert.Same( first, mManager.Providers[1] );

			// Both hand-outs are released at once, so the worker's stub is gone.
			first.ReleaseReferences();
			// With the stub removed, the call reaches a side that has no object with that id; its
			// error reply comes back as an InvalidOperationException.
			Assert.Throws<InvalidOperationException>( () => mManager.Providers[0].CloseJob() );

			// A fresh stub takes the next unused id, so the new proxy differs in both identity and
			// StubId.
			rip.RegisterBitmapSurfaceProvider( mWorker );
			IProxy fresh = (IProxy) mManager.Providers[2];
			Assert.NotSame( first, fresh );
			Assert.NotEqual( first.StubId, fresh.StubId );
			mManager.Providers[2].CloseJob();
			Assert.Equal( new object[] { "CloseJob" }, Assert.Single( mWorker.Calls ) );
		}

		[Fact]
		public void CallersOwnBrokersMakeTheProxiesAndStubsOfTheirSide()
		{
			RecordingBrokers serverBrokers = new RecordingBrokers();
			RecordingBrokers clientBrokers = new RecordingBrokers();
			// The server makes the root DistributedRipStub, a proxy for the worker's provider and
			// a stub for itself as manager; the client makes the mirror of each.
			DistributedRipConnector.RegisterServerUsingBrokers( mManager, serverBrokers );
			mServing = true;
			IDistributedRip rip = DistributedRipConnector.ConnectUsingBrokers( clientBrokers );
			mConnections.Add( rip );

			rip.RegisterBitmapSurfaceProvider( mWorker ).JobStarted( 1 );

			Assert.Equal( new[] { "DistributedRipStub", "BitmapSurfaceProviderProxy", "BitmapSurfaceManagerStub" }, serverBrokers.Recorder.Made );
			Assert.Equal( new[] { "DistributedRipProxy", "BitmapSurfaceProviderStub", "BitmapSurfaceManagerProxy" }, clientBrokers.Recorder.Made );
			// Only JobStarted(1) was reported.
			Assert.Single( mManager.Reports );
		}

		[Fact]
		public void CalleesExceptionReachesTheCaller()
		{
			Register();
			JobParams job = Samples.Job();
			// The worker throws ArgumentException for -1. The reply carries the exception's type
			// name and message, and the caller sees them prefixed as a failed remote call, hence
			// Contains rather than Equal.
			job.Timeout = -1;

			InvalidOperationException e = Assert.Throws<InvalidOperationException>( () => mManager.Providers[0].CreateJob( 1, job ) );

			Assert.Contains( "timeout -1 is negative", e.Message );
			Assert.Empty( mWorker.Calls );
		}

		[Fact]
		public void AfterDisconnectRegisteringFailsWithItsAssertion()
		{
			Serve();
			// The parameterless overload is expected to connect on this machine as well.
			IDistributedRip rip = DistributedRipConnector.Connect();
			DistributedRipConnector.Disconnect( rip );

			DusException e = Assert.Throws<DusException>( () => rip.RegisterBitmapSurfaceProvider( mWorker ) );

			// The test expects the assertion message to mention the lost connection.
			Assert.Contains( "connection was lost", e.Message );
		}
	}
}
