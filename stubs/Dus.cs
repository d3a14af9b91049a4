// Stand-in for the Dus assertion library (Ixvera.Proglibs.Dus), which is not available here.
// Only the members that dripi calls; a failed assertion and a fatal error throw a DusException
// that carries the message.
using System;

namespace Ixvera.Proglibs.Dus
{
	/// <summary>
	/// Thrown by a failed Dus assertion or a Dus fatal error.
	/// </summary>
	public class DusException : Exception
	{
		public DusException( string message ) : base( message )
		{
		}
	}

	public static class Dus
	{
		public static void Assert( bool condition, string message )
		{
			if ( !condition ) {
				throw new DusException( "Assertion failed: " + message );
			}
		}

		public static void Assert( bool condition, string message, string module, string file, int line, string function )
		{
			if ( !condition ) {
				throw new DusException( "Assertion failed in " + module + " " + function + " (" + file + ":" + line + "): " + message );
			}
		}

		public static void Fatal( string message, string module, string file, int line, string function )
		{
			throw new DusException( "Fatal error in " + module + " " + function + " (" + file + ":" + line + "): " + message );
		}
	}
}
