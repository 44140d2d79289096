/*
 * Images each selected partition of a rooted Android device into its own .dd file beside the
 * destination path and turns the per-partition outcomes into one acquisition result. RunInternal
 * waits for authorization, picks the partitions and calls TryToCreateDdAndroidImage for each one.
 * That method tries the imagers in list order, and each imager's byte chunks go through
 * CreateDdAndroidImage, which writes them and checks the size. A progress action built for each
 * partition reports progress over all partitions through the one shared speedometer. A success
 * reorders the shared imagers list with MoveToFront, and that order carries over to later
 * partitions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BaseHelpers;
using ElsaTia;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootedPhysicalDump;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync;
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootAcquisition
{
	public class AndroidRootedDdAcquisitionHost : AndroidAcquisitionHost
	{
		/// <summary>
		/// Shared by every progress action of a run and reset at the start of RunInternal, so an
		/// earlier run does not feed the average speed.
		/// </summary>
		readonly Speedometer speedometer = new Speedometer(3);

		/// <summary>
		/// Fallback order of imaging methods for each partition; the list is reordered after a
		/// success, so the order can change within a run.
		/// </summary>
		readonly List<IRootedDeviceImager> imagers = new List<IRootedDeviceImager>
		{
			new ExecDeviceImager(),
			new SttyDeviceImager(),
			new BusyboxBase64DeviceImager(),
			new ToyboxBase64DeviceImager(),
		};

		public AndroidRootedDdAcquisitionHost( AndroidDevice androidDevice, MobileImagerOptions options, ITaskHost taskHost, TaskStatusAccumulator statusAccumulator )
			: base( androidDevice, options, taskHost, statusAccumulator )
		{
		}
		
		/// <summary>
		/// Partitions are imaged one after another while holding the device lock, and each one's
		/// success flag is recorded for the final result.
		/// </summary>
		protected override AcquisitionResult RunInternal()
		{
			var paths = options.PartitionPaths;
			var resultImage = (WelrafenImage)null;
			var statusAllDDImages = new Dictionary<AndroidPartitionInfo, bool>();
			try
			{
				SubscribeForDeviceEvents( androidDevice );
				// Any other code that locks this same device object waits until every partition is
				// done.
				lock ( androidDevice )
				{
					// The loop ends only when the device reports Authorized, or through whatever
					// ProcessCancel does on each pass.
					while ( !androidDevice.Authorized )
					{
						taskHost.Cancellable.ProcessCancel();
						androidDevice.CheckAuthorization( true, true );
					}
					// With no partition paths in the options, the default partition set is used;
					// otherwise only the listed paths are looked up.
					var androidPartitionInfos = paths == null || paths.Count == 0
						? AndroidPartitionHelper.GetDefaultAndroidPartitionInfo( androidDevice ).ToList()
						: AndroidPartitionHelper.GetAndroidPartitionsInfoWithPaths( androidDevice, paths ).ToList();
					if ( androidPartitionInfos.IsEmpty() )
					{
						taskHost.TaskLogger.LogError( "Did not found partition for creating dd image" );
						taskHost.TaskLogger.LogError( "Failed to create dd image with all methods" );
						statusAccumulator.FailureOccurred();
						return AcquisitionResult.Failure;
					}
					taskHost.Cancellable.ProcessCancel();
					AndroidDeviceBackupStarted();
					// Expected sizes, not bytes actually received, so the progress percentage is
					// measured against the partitions' reported sizes.
					var totalBytes = androidPartitionInfos.Sum( partition => partition.Size );
					long copiedBytes = 0;
					var destDir = Path.GetDirectoryName( options.DestinationPath );
					resultImage = new WelrafenImage();
					speedometer.Reset();
					foreach ( var info in androidPartitionInfos )
					{
						// For example, serial ABC and partition path /dev/block/mmcblk0 give
						// ABC-mmcblk0.dd in the destination's directory.
						var ddFilename = Path.Combine(destDir, androidDevice.SerialNumber + "-" + Path.GetFileName(info.FilePath) + ".dd");
						// copiedBytes is passed by value, so this partition's progress starts from
						// the total of the partitions before it.
						var success = TryToCreateDdAndroidImage( info.FilePath, ddFilename, info.Size, GenerateFireProgressAction( copiedBytes, totalBytes ) );
						if ( success )
						{
							resultImage.Backups.Add( new Backup { Type = BackupType.DD, Path = ddFilename } );
							statusAccumulator.SuccessItem();
						}
						else
						{
							statusAccumulator.FailureOccurred();
						}
						statusAllDDImages.Add( info, success );
						// The full size is added even on failure, so the next partition's progress
						// starts as if this one had been copied completely.
						copiedBytes += info.Size;
					}
				}
				return GetAcquisitionResult( statusAllDDImages, resultImage );
			}
			catch
			{
				// Any exception, cancellation included, still yields a result from the partitions
				// finished so far, at best WithErrors since the run did not complete.
				if ( statusAllDDImages.Values.Any( b => b ) )
				{
					return new AcquisitionResult( resultImage, AcquisitionResultStatus.WithErrors );
				}
				return GetAcquisitionResult( statusAllDDImages, resultImage );
			}
			finally
			{
				UnsubscribeForDeviceEvents( androidDevice );
			}
		}

		/// <summary>
		/// All true gives Success, some true gives WithErrors, none true gives Failure. An empty
		/// dictionary, nothing imaged, gives Failure.
		/// </summary>
		AcquisitionResult GetAcquisitionResult( Dictionary<AndroidPartitionInfo, bool> statusOfCreatingPhysicalImage, WelrafenImage resultImage )
		{
			if ( statusOfCreatingPhysicalImage.Count > 0 && statusOfCreatingPhysicalImage.Values.All( b => b ) )
			{
				return new AcquisitionResult( resultImage, AcquisitionResultStatus.Success );
			}
			if ( statusOfCreatingPhysicalImage.Values.Any( b => b ) )
			{
				return new AcquisitionResult( resultImage, AcquisitionResultStatus.WithErrors );
			}
			taskHost.TaskLogger.LogError( "Failed to create dd image with all methods" );
			statusAccumulator.FailureOccurred();
			return AcquisitionResult.Failure;
		}

		/// <summary>
		/// The returned action takes the bytes written for the current partition. It reports on the
		/// first call and afterwards only when more than 1000 ms have passed since the last report.
		/// </summary>
		Action<long> GenerateFireProgressAction( long alreadyWrittenDataCount, long totalSizeToWrite )
		{
			var lastFireProgressTime = DateTime.Now;
			bool isFirstProgressFire = true;
			return writtenCount =>
			{
				var now = DateTime.Now;
				if ( ( now - lastFireProgressTime ).TotalMilliseconds > 1000 || isFirstProgressFire )
				{
					isFirstProgressFire = false;
					lastFireProgressTime = now;
					var currentlyWritten = writtenCount + alreadyWrittenDataCount;
					// Example: with 400 bytes done before this partition, 100 written now and 1000
					// in total, the action reports 50.
					var fireWritten = (int)Math.Round( currentlyWritten * 100.0 / totalSizeToWrite );
					speedometer.CommitRecord( currentlyWritten, now );
					var formattedMessage = string.Format( Terms.CopyingDiskAtSpeedXY, androidDevice.SerialNumber, FileSizeHelper.FormatSizeValue( currentlyWritten ), FileSizeHelper.FormatSizeValue( totalSizeToWrite ), ( speedometer.AverageSpeed / ( 1024 * 1024 ) ).ToString( "0.#" ) );
					// Clamped to 0..99, so this action never reports 100 percent.
					taskHost.OnProgress( formattedMessage, Math.Max( 0, Math.Min( 99, fireWritten ) ) );
				}
			};
		}

		/// <summary>
		/// Opens or truncates the destination once, then tries each imager until one writes the
		/// full expected size. It returns false when every method fails.
		/// </summary>
		bool TryToCreateDdAndroidImage( string partitionName, string destinationPath, long expectedImageSize, Action<long> fireProgressAction )
		{
			taskHost.TaskLogger.LogMessage( "Started to make backup of {0} to {1} for {2} android device", partitionName, destinationPath, androidDevice.SerialNumber );
			using ( var file = new FileStream( destinationPath, FileMode.Create ) )
			{
				// Iterates over a copy, so the MoveToFront call inside the loop does not change
				// the collection being enumerated.
				foreach ( var imager in imagers.ToList() )
				{
					taskHost.Cancellable.ProcessCancel();
					// Each attempt writes from the start of the file, over whatever an earlier
					// failed method left there.
					file.Seek( 0, SeekOrigin.Begin );
					taskHost.TaskLogger.LogMessage( "Tried to make image of {1} using {0} method... ", imager.MethodName, partitionName );
					var currentImager = imager;
					long writtenCount;
					if ( CreateDdAndroidImage( () => currentImager.CreateImage( androidDevice, partitionName ), file, out writtenCount, expectedImageSize, fireProgressAction ) )
					{
						taskHost.TaskLogger.LogMessage( "Success. Image of {2} created. {0} ({1} bytes) written", FileSizeHelper.FormatSizeValue( writtenCount ), writtenCount, partitionName );
						imagers.MoveToFront( imager );
						return true;
					}
					taskHost.TaskLogger.LogMessage( "{0} method failed to create image of {1}", currentImager.MethodName, partitionName );
				}
			}
			return false;
		}

		/// <summary>
		/// Writes at most the expected size and succeeds only when all of it was written; connection errors and
		/// NotImplementedException count as failure, other exceptions propagate.
		/// </summary>
		private bool CreateDdAndroidImage( Func<IEnumerable<byte[]>> dataStream, FileStream outputFile, out long writtenCount, long expectedImageSize, Action<long> fireProgressAction )
		{
			writtenCount = 0;
			try
			{
				foreach ( var data in dataStream() )
				{
					taskHost.Cancellable.ProcessCancel();
					// Text after the image (the shell prompt) is not written.
					var count = (int)Math.Min( data.Length, Math.Max( 0, expectedImageSize - writtenCount ) );
					outputFile.Write( data, 0, count );
					writtenCount += count;
					fireProgressAction( writtenCount );
				}
				taskHost.TaskLogger.Trace( "Written {0} bytes to file. Expected {1}", writtenCount, expectedImageSize );
				return writtenCount >= expectedImageSize;
			}
			catch ( AdbConnectionException e )
			{
				taskHost.TaskLogger.Trace( "Catched AdbConnectionException during creating dd android image\n{0}", e );
				return false;
			}
			catch ( NotImplementedException e )
			{
				taskHost.TaskLogger.Trace( "Catched NotImplementedException during creating dd android image\n{0}", e );
				return false;
			}
		}
	}
}
