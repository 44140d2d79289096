/*
 * Tells whether a file is an OLE compound file by comparing its first eight bytes with a fixed
 * signature. The path overload opens the file and passes it to the FileInfo overload.
 */
using System.Linq;

namespace Fennetor
{
	public static class OleFileHeader
	{
		private static readonly byte[] OleCFSignature = new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

		public static bool IsOleCompoundFile( IO.FileInfo fileInfo )
		{
			using ( IO.Stream stream = fileInfo.CreateByteStream() )
			{
				byte[] header = new byte[ OleCFSignature.Length ];
				stream.Read( header, 0, header.Length );
				return header.SequenceEqual( OleCFSignature );
			}
		}

		public static bool IsOleCompoundFile( string filePath )
		{
			using ( var fileInfo = IO.FileInfo.Create( filePath ) )
			{
				// A null from Create is reported as false; a using block accepts null and disposes
				// nothing.
				if ( fileInfo == null )
					return false;
				return IsOleCompoundFile( fileInfo );
			}
		}
	}
}
