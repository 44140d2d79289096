/*
 * Reads a partition as raw dd output through a root shell after switching the terminal to raw
 * mode. It first checks that stty exists, then trims the shell's own text from the start of the
 * stream.
 */
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync;
using EvidenceCenter.Helpers;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootAcquisition
{
	public class SttyDeviceImager : IRootedDeviceImager
	{
		public IEnumerable<byte[]> CreateImage( AndroidDevice androidDevice, string partitionName )
		{
			androidDevice.CheckAuthorization( true, true );
			using ( var connection = OpenMessage.OpenSuShellConnectionForce( androidDevice ) )
			{
				// Raw mode keeps the terminal layer from altering binary bytes, for example by
				// translating newlines.
				connection.WriteLine( "stty raw" );
				//String stty is not found
				var possibleSttyResponse = ShellConnection.ReadOneStringUntilTimeout( connection );
				if ( possibleSttyResponse.Contains( "not found" ) )
				{
					yield break;
				}

				connection.WriteLine( $"dd if='{partitionName?.Replace( "'", "'\\''" )}' 2>/dev/null" );
				var buffersRead = 0;

				foreach ( var buffer in ShellConnection.ReadUntilTimeout( connection ) )
				{
					// Empty buffers are skipped without counting as the first data.
					if ( !buffer.Any() )
					{
						continue;
					}

					if ( buffersRead > 0 )
					{
						yield return buffer;
						continue;
					}

					// In the first data buffer the image is taken to start at offset 0 or just
					// after a newline, at the first such position holding a zero byte.
					var skipNewlines = buffer.AllIndexesOf( b => b == 0xA ); //newline indexes
					var skipOffsets = new[] { -1 }.Concat( skipNewlines ); //start offset for searching datastream
					using ( var indexes = skipOffsets.GetEnumerator() )
					{
						while ( indexes.MoveNext() )
						{
							var indexOfNextByte = indexes.Current + 1;
							// Guards against a newline at the last byte. If no position fits,
							// nothing is yielded and the next buffer is searched the same way.
							if ( !buffer.IndexInRange( indexOfNextByte ) || buffer[indexOfNextByte] != 0 )
							{
								continue;
							}

							buffersRead++;
							// Example: if the echoed command ends in a newline at index 20 and
							// byte 21 is 0, bytes from 21 on are returned.
							yield return buffer.Skip( indexOfNextByte ).ToArray(); //try write first buffer with offset
							break;
						}
					}
				}
			}
		}

		public string MethodName => "SttyImager";
	}
}
