/*
 * Runs as a manager or a worker, chosen by the first argument. The manager publishes itself
 * through DistributedRipConnector until Ctrl+C. Each worker that registers gets the next job id
 * and its own thread, which calls Initialize, CreateJob, CreateBitmapSurface for surfaces 1 and 2
 * and then CloseJob, printing each call with "->". The worker connects, registers and keeps the
 * manager it gets back. It prints each incoming call with "<-" and answers with JobStarted,
 * BitmapSurfaceCompleted, JobCompleted or JobAborted. It stops after CloseJob or AbortJob, then
 * unregisters and disconnects.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ixvera.IFace.Dripi;
using Ixvera.IFace.Renderobjects;

namespace Ixvera.IFace.Dripi.Example
{
	/// <summary>
	/// The manager: hands one job to each worker that registers, and prints what the workers
	/// report.
	/// </summary>
	class Manager : IDistributedRip, IBitmapSurfaceManager
	{
		/// <summary>
		/// Incremented with Interlocked, so registrations handled at the same time still get
		/// distinct ids; the first job gets id 1.
		/// </summary>
		int mNextJobId = 0;

		public IBitmapSurfaceManager RegisterBitmapSurfaceProvider( IBitmapSurfaceProvider client )
		{
			int jobId = Interlocked.Increment( ref mNextJobId );
			Console.WriteLine( "Worker registered; job " + jobId + " goes to it" );
			// DriveJob runs on its own thread so that this call can return the manager to the
			// worker. The job may therefore start before that return reaches the worker, which
			// Worker.CreateJob waits out.
			new Thread( () => DriveJob( client, jobId ) ).Start();
			return this;
		}

		/// <summary>
		/// An exception from any worker call ends this job's sequence: the remaining calls are
		/// skipped and the failure is printed with the job id.
		/// </summary>
		void DriveJob( IBitmapSurfaceProvider worker, int jobId )
		{
			try {
				GlobalParams global = new GlobalParams { RootDir = "/opt/rip", TmpDir = "/tmp", FontPath = new List<string> { "/opt/rip/fonts" } };
				Console.WriteLine( "-> Initialize(" + global + ")" );
				worker.Initialize( global );
				JobParams job = new JobParams { Timeout = 600, OutputFormat = OutputFormat.Gray, CacheMode = CacheMode.Auto };
				Console.WriteLine( "-> CreateJob(" + jobId + ", " + job + ")" );
				worker.CreateJob( jobId, job );
				// Two surfaces, ids 1 and 2, each with a single text object reading "Page 1" or
				// "Page 2".
				for ( int surfaceId = 1; surfaceId <= 2; ++surfaceId ) {
					FrameParams frame = new FrameParams();
					frame.RenderParams.Size = new PairXY { X = 210, Y = 297 };
					frame.RenderParams.Resolution = new PairXY { X = 600, Y = 600 };
					PlacedObject placed = new PlacedObject { Text = new TextParams { Text = "Page " + surfaceId } };
					Console.WriteLine( "-> CreateBitmapSurface(" + surfaceId + ", " + frame + ", [" + placed + "])" );
					worker.CreateBitmapSurface( surfaceId, frame, new List<PlacedObject> { placed } );
				}
				Console.WriteLine( "-> CloseJob()" );
				worker.CloseJob();
			} catch ( Exception e ) {
				Console.WriteLine( "Job " + jobId + " failed: " + e.Message );
			}
		}

		public void UnregisterClient()
		{
			Console.WriteLine( "<- UnregisterClient()" );
		}

		public void BitmapSurfaceCompleted( string ripUnitId, int bitmapId, int jobId, int surfaceId, BitmapColorType bitmapColorType )
		{
			Console.WriteLine( "<- BitmapSurfaceCompleted(" + ripUnitId + ", " + bitmapId + ", " + jobId + ", " + surfaceId + ", " + bitmapColorType + ")" );
		}

		public void JobCompleted( int jobId )
		{
			Console.WriteLine( "<- JobCompleted(" + jobId + ")" );
		}

		public void JobAborted( int jobId, string errorMessage )
		{
			Console.WriteLine( "<- JobAborted(" + jobId + ", " + errorMessage + ")" );
		}

		public void JobStarted( int jobId )
		{
			Console.WriteLine( "<- JobStarted(" + jobId + ")" );
		}
	}

	/// <summary>
	/// The worker: prints each call of the manager and reports back to it.
	/// </summary>
	class Worker : IBitmapSurfaceProvider
	{
		/// <summary>
		/// The process id makes the unit id differ between workers that run as separate processes.
		/// </summary>
		readonly string mRipUnitId = "worker-" + Environment.ProcessId;
		readonly ManualResetEventSlim mRegistered = new ManualResetEventSlim();
		IBitmapSurfaceManager mManager;
		/// <summary>
		/// Set by CreateJob and reused by the later reports, so they carry the id of the most
		/// recently created job.
		/// </summary>
		int mJobId;

		public readonly ManualResetEventSlim JobClosed = new ManualResetEventSlim();

		/// <summary>
		/// Reports wait for this, since the manager may start the job before the registration
		/// has returned here.
		/// </summary>
		public void SetManager( IBitmapSurfaceManager manager )
		{
			mManager = manager;
			mRegistered.Set();
		}

		public void Initialize( GlobalParams global )
		{
			Console.WriteLine( "<- Initialize(" + global + ")" );
		}

		public void CreateJob( int jobId, JobParams job )
		{
			Console.WriteLine( "<- CreateJob(" + jobId + ", " + job + ")" );
			mJobId = jobId;
			// In DriveJob's order CreateJob is the first call that reports back, so only here the
			// manager may not be known yet.
			mRegistered.Wait();
			mManager.JobStarted( jobId );
		}

		public void CreateBitmapSurface( int surfaceId, FrameParams frame, List<PlacedObject> objects )
		{
			Console.WriteLine( "<- CreateBitmapSurface(" + surfaceId + ", " + frame + ", [" + string.Join( ", ", objects ) + "])" );
			// The surface id is reported as the bitmap id as well.
			mManager.BitmapSurfaceCompleted( mRipUnitId, surfaceId, mJobId, surfaceId, BitmapColorType.Cmyk );
		}

		public void CloseJob()
		{
			Console.WriteLine( "<- CloseJob()" );
			mManager.JobCompleted( mJobId );
			// Releases RunWorker's wait, so a worker handles one job and then exits; AbortJob ends
			// it the same way.
			JobClosed.Set();
		}

		public void ReleaseBitmap( int surfaceId, int bitmapId, string ripUnitId )
		{
			Console.WriteLine( "<- ReleaseBitmap(" + surfaceId + ", " + bitmapId + ", " + ripUnitId + ")" );
		}

		public void AbortJob( int jobId )
		{
			Console.WriteLine( "<- AbortJob(" + jobId + ")" );
			mManager.JobAborted( jobId, "aborted by the manager" );
			JobClosed.Set();
		}
	}

	static class Program
	{
		static int Main( string[] args )
		{
			// Only an exact "manager" or "worker" is accepted; anything else prints the usage and
			// exits with 2.
			if ( args.Length >= 1 && args[0] == "manager" ) {
				return RunManager();
			}
			if ( args.Length >= 1 && args[0] == "worker" ) {
				// A second argument is the host; without one, null is passed on.
				return RunWorker( args.Length >= 2 ? args[1] : null );
			}
			Console.Error.WriteLine( "usage: Example manager | worker [host]" );
			return 2;
		}

		static int RunManager()
		{
			ManualResetEventSlim stop = new ManualResetEventSlim();
			// Cancelling the event keeps the process alive past Ctrl+C, so UnregisterServer runs
			// once stop.Wait returns.
			Console.CancelKeyPress += ( sender, e ) => { e.Cancel = true; stop.Set(); };
			DistributedRipConnector.RegisterServer( new Manager() );
			Console.WriteLine( "Manager serving; start a worker, Ctrl+C to stop" );
			stop.Wait();
			DistributedRipConnector.UnregisterServer();
			Console.WriteLine( "Manager stopped" );
			return 0;
		}

		static int RunWorker( string host )
		{
			IDistributedRip rip;
			try {
				rip = DistributedRipConnector.Connect( host );
			} catch ( Exception e ) {
				// Exit code 1 means no connection; 2 means bad arguments and 0 a finished run.
				Console.Error.WriteLine( "Cannot connect to the manager: " + e.Message );
				return 1;
			}
			Worker worker = new Worker();
			IBitmapSurfaceManager manager = rip.RegisterBitmapSurfaceProvider( worker );
			// Releases a CreateJob that arrived while the registration call had not yet returned
			// here.
			worker.SetManager( manager );
			Console.WriteLine( "Registered with the manager; waiting for a job" );
			worker.JobClosed.Wait();
			// Unregisters over the connection first, since after Disconnect the manager can no
			// longer be reached.
			manager.UnregisterClient();
			DistributedRipConnector.Disconnect( rip );
			Console.WriteLine( "Done" );
			return 0;
		}
	}
}
