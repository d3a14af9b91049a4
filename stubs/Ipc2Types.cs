// Stand-in for the Ipc2 connection runtime (Ixvera.Proglibs.Ipc2), which is not available here:
// the message buffer, the proxy and stub contracts and the marshallers of the basic types.
// Only the members that dripi calls, doing the real work; see Connector.cs and
// ConnectionHandler.cs for the connection itself.
using System.IO;
using System.Text;

namespace Ixvera.Proglibs.Ipc2
{
	/// <summary>
	/// A message buffer. An allocated buffer has a fixed size and is filled through Writer; a
	/// received one is read through Reader.
	/// </summary>
	public class ByteStream
	{
		readonly MemoryStream mStream;

		public BinaryWriter Writer { get; private set; }
		public BinaryReader Reader { get; private set; }

		internal ByteStream( byte[] buffer )
		{
			mStream = new MemoryStream( buffer, 0, buffer.Length, true, true );
			Writer = new BinaryWriter( mStream );
			Reader = new BinaryReader( mStream );
		}

		/// <summary>
		/// The bytes written so far, which are the bytes a send puts on the wire.
		/// </summary>
		internal int Written
		{
			get { return (int) mStream.Position; }
		}

		internal byte[] Buffer
		{
			get { return mStream.GetBuffer(); }
		}

		internal void Close()
		{
			mStream.Dispose();
		}
	}

	/// <summary>
	/// The caller's side of a remote object: it names the stub on the other side of the connection.
	/// </summary>
	public interface IProxy
	{
		int StubId { get; }
		void IncreaseReferenceCount();
		/// <summary>
		/// Sends all references this proxy holds back to its stub and forgets the proxy locally.
		/// </summary>
		void ReleaseReferences();
	}

	/// <summary>
	/// The callee's side of a remote object: it decodes the calls for one local instance.
	/// </summary>
	public interface IStub
	{
		int Id { get; }
		object Key { get; }
		/// <summary>
		/// Handles one call whose stub id has been read already, and returns the reply.
		/// </summary>
		ByteStream Receive( ByteStream data, ConnectionHandler ch );
		void IncreaseReferenceCount();
		/// <summary>
		/// Returns the references left.
		/// </summary>
		int DecreaseReferenceCount( int amount );
	}

	public static class IntMarshaller
	{
		public static int SizeOf( int value )
		{
			return 4;
		}

		public static void Encode( BinaryWriter toSend, int value, ConnectionHandler ch )
		{
			toSend.Write( value );
		}

		public static int Decode( BinaryReader data, ConnectionHandler ch )
		{
			return data.ReadInt32();
		}
	}

	public static class ByteMarshaller
	{
		public static void Encode( BinaryWriter toSend, byte value, ConnectionHandler ch )
		{
			toSend.Write( value );
		}

		public static byte Decode( BinaryReader data, ConnectionHandler ch )
		{
			return data.ReadByte();
		}
	}

	public static class BoolMarshaller
	{
		public static int SizeOf( bool value )
		{
			return 1;
		}

		public static void Encode( BinaryWriter toSend, bool value, ConnectionHandler ch )
		{
			toSend.Write( value );
		}

		public static bool Decode( BinaryReader data, ConnectionHandler ch )
		{
			return data.ReadBoolean();
		}
	}

	public static class DoubleMarshaller
	{
		public static int SizeOf( double value )
		{
			return 8;
		}

		public static void Encode( BinaryWriter toSend, double value, ConnectionHandler ch )
		{
			toSend.Write( value );
		}

		public static double Decode( BinaryReader data, ConnectionHandler ch )
		{
			return data.ReadDouble();
		}
	}

	/// <summary>
	/// A string travels as its int32 byte count followed by its UTF-8 bytes.
	/// </summary>
	public static class StringMarshaller
	{
		public static int SizeOf( string value )
		{
			Dus.Dus.Assert( value != null, "Marshalling error: string is null!" );
			return 4 + Encoding.UTF8.GetByteCount( value );
		}

		public static void Encode( BinaryWriter toSend, string value, ConnectionHandler ch )
		{
			Dus.Dus.Assert( value != null, "Marshalling error: string is null!" );
			byte[] bytes = Encoding.UTF8.GetBytes( value );
			toSend.Write( bytes.Length );
			toSend.Write( bytes );
		}

		public static string Decode( BinaryReader data, ConnectionHandler ch )
		{
			int length = data.ReadInt32();
			if ( length < 0 ) {
				throw new InvalidDataException( "Negative string length: " + length );
			}
			byte[] bytes = data.ReadBytes( length );
			if ( bytes.Length != length ) {
				throw new EndOfStreamException( "String of " + length + " bytes is cut off" );
			}
			return Encoding.UTF8.GetString( bytes );
		}
	}
}
