using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using Fennetor.Core.Logging;
using Fennetor.Core.IPC;
using Fennetor.Core.IPC.Transport;
using Fennetor.Api.DataModel;
using Fennetor.Api.Analyzers;
using System.Threading;
using System.Reflection;


namespace Fennetor.Api
{
	/// <summary>
	/// Main class to run analyses
	/// </summary>
	public sealed class Analyzer : IDisposable
	{
		/// <summary>
		/// Event fires during analysis process when progress report recieved
		/// </summary>
		public OnProgressRecieved ProgressRecieved;

		/// <summary>
		/// Should we cleanup output directory on exit or not
		/// </summary>
		private bool cleanupOutputOnExit;

		/// <summary>
		/// Main client process which analyzes a data
		/// </summary>
		private Process clientProcess;

		/// <summary>
		/// Pipe communication channel
		/// </summary>
		private Channel serverChannel;

		/// <summary>
		/// Listens for commands the client process sends back over the pipe; created anew on each
		/// Start and wired up by SetHandlers.
		/// </summary>
		private EvidenceCenterCommandListener cmdListener;

		/// <summary>
		/// Created in the constructor over the output folder, so records can be read from it before
		/// Start runs; it is set to null again by Dispose.
		/// </summary>
		private DataContext dataContext;

		private const string licenseFileName = "features.xml";

		private const string evidenceCenterExecutableName = "Evidence Center.exe";

		/// <summary>
		/// Nothing shown sets this to false, so the client window is shown unless this line
		/// changes.
		/// </summary>
		private bool showConsole = true;

		/// <summary>
		/// Full path to the image
		/// </summary>
		private string ImagePath { get; set; }

		private DataTypeInfo[] RequestedAnalyzers {get;set;}

		/// <param name="imagepath">Full path to the image</param>
		/// <param name="analyzerTypes">Analyzers grouped by data type. Use <see cref="SupportedDataTypes"/> to get analyzers for a particular file type</param>
		/// <param name="logger">Logger</param>
		/// <param name="cleanupOutputOnExit">Whether to cleanup output directory on exit or not</param>
		public Analyzer(string imagepath, IList<AnalyzerInfo> analyzerTypes, IBasicLogger logger = null, bool cleanupOutputOnExit = true) :
			this(imagepath, (analyzerTypes == null) ? new DataTypeInfo[]{} : analyzerTypes.SelectMany(a => a.Analyzers).ToArray() , logger, cleanupOutputOnExit)
		{
		}

		/// <summary>
		/// One value per instance, used as the pipe name and as the name of the per-task temp and
		/// output subfolders, so two analyzers never share folders.
		/// </summary>
		private Guid taskGuid = Guid.NewGuid();
		private IBasicLogger taskLogger = new ConsoleLogger();
		private ManualResetEvent taskFinishedEvent = new ManualResetEvent(false);
		/// <summary>
		/// Milliseconds to wait for the command listener to connect, 60000 = one minute.
		/// </summary>
		private readonly int clientTimeout = 60000;

		/// <param name="imagepath">Full path to the image</param>
		/// <param name="filetypeIds">Analyzers. Use <see cref="SupportedDataTypes"/> to get analyzers for a particular file type</param>
		/// <param name="logger">Logger</param>
		/// <param name="cleanupOutputOnExit">Whether to cleanup output directory on exit or not</param>
		public Analyzer(string imagepath, IList<DataTypeInfo> filetypeIds, IBasicLogger logger = null, bool cleanupOutputOnExit = true)
		{
			this.cleanupOutputOnExit = cleanupOutputOnExit;
			this.ImagePath = imagepath;
			this.RequestedAnalyzers = (filetypeIds == null) ? new DataTypeInfo[] { } : filetypeIds.ToArray();
			if (logger != null)
				taskLogger = logger;
			// DefaultOutputDirectory depends on taskGuid, which the field initializer has already
			// set by the time this line runs.
			dataContext = new DataContext(DefaultOutputDirectory, taskLogger);
		}


		/// <summary>
		/// Default folder where Evidence Center.exe file is located
		/// </summary>
		private string DefaultEvidenceCenterDirectory
		{
			get
			{
				// CodeBase is a file URI with escaped characters, so it is unescaped before being
				// turned into a directory path.
				var ub = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
				return Path.GetDirectoryName(Uri.UnescapeDataString(ub.Path));
			}
		}

		/// <summary>
		/// Default folder for temporary files
		/// </summary>
		private string DefaultTempDirectory
		{
			get
			{
				return Path.Combine(Path.Combine(DefaultEvidenceCenterDirectory, "Temp"), taskGuid.ToString());
			}
		}

		/// <summary>
		/// Default folder for the output files
		/// </summary>
		private string DefaultOutputDirectory
		{
			get
			{
				return Path.Combine(Path.Combine(DefaultEvidenceCenterDirectory, "Output"), taskGuid.ToString());
			}
		}

		private bool CheckDirectory(string directory)
		{
			try
			{
				if (!Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				// Listing the files confirms the folder can be read as well as created; any
				// exception reports the folder as unusable.
				Directory.GetFiles(directory);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Start analysis of the image asynchronously
		/// </summary>
		public void StartAsync()
		{
			// The worker thread is not kept; completion is observed through taskFinishedEvent,
			// which GetNextFile waits on.
			var Thread = new System.Threading.Thread(() =>
			{
				try { Start(); }
				catch (Exception e) { taskLogger.LogError("Analysis task failed: {0}", e); }
			});
			Thread.Start();
		}


		/// <summary>
		/// Start analysis of the image
		/// </summary>
		private void Start()
		{
			try
			{
				// With no analyzers nothing is started, and the finally block still sets
				// taskFinishedEvent so readers never block.
				if (RequestedAnalyzers == null || !RequestedAnalyzers.Any())
					return;

				string bec_path = Path.Combine(DefaultEvidenceCenterDirectory, evidenceCenterExecutableName);
				if (!File.Exists(bec_path))
				{
					taskLogger.LogError("Evidence Center.exe file is not found at path '{0}'", bec_path);
					return;
				}

				string license = Path.Combine(DefaultEvidenceCenterDirectory, licenseFileName);
				if (!File.Exists(license))
				{
					taskLogger.LogError("License file '{0}' is not found", license);
					return;
				}

				if (!CheckDirectory(DefaultTempDirectory))
				{
					taskLogger.LogError("Temp directory '{0}' is not accessible", DefaultTempDirectory);
					return;
				}

				if (!CheckDirectory(DefaultOutputDirectory))
				{
					taskLogger.LogError("Output directory '{0}' is not accessible", DefaultOutputDirectory);
					return;
				}

				//until all is ok create communication pipe
				string pipename = taskGuid.ToString();
				var configuration = new ProcessConfiguration { 
					DataPath = ImagePath,
					OutputPath = DefaultOutputDirectory,
					TempPath = DefaultTempDirectory,
					PipeName = pipename,
					SelectedAnalyzers = RequestedAnalyzers
				};
					
				var xs = new System.Xml.Serialization.XmlSerializer(typeof(ProcessConfiguration));
				// A fresh name per run inside the per-task temp folder; the folder is deleted on
				// Dispose, which removes this file too.
				string confignamepath = Path.Combine(DefaultTempDirectory, "bec_" + Guid.NewGuid().ToString() + ".xml");
				using (TextWriter tw = new StreamWriter(confignamepath))
				{
					xs.Serialize(tw, configuration);
				}

				if (!File.Exists(confignamepath))
				{
					taskLogger.LogError("Configuration file is not created at {0}", confignamepath);
					return;
				}

				// Must be reset before the channel and listener exist, since a quit reply sets it
				// and would otherwise be lost or stale.
				taskFinishedEvent.Reset();

				cmdListener = new EvidenceCenterCommandListener(taskLogger);
				// Handlers are attached before the server channel is created so no early message
				// arrives at a listener with no handlers.
				SetHandlers();
				// The pipe name must match PipeName written to the configuration, since the client
				// reads it from that file.
				serverChannel = Channel.CreateNamedServer(taskGuid.ToString(), cmdListener, taskLogger);

				//start client
				clientProcess = new Process()
				{
					StartInfo = { FileName = bec_path }
				};

				clientProcess.StartInfo.Arguments = "--embedded --config=\"" + confignamepath + "\"";
				clientProcess.StartInfo.UseShellExecute = false;

				if (!showConsole)
				{
					clientProcess.StartInfo.CreateNoWindow = true;
					clientProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				}

				if (!clientProcess.Start())
				{
					taskLogger.LogError("{0} failed to start", bec_path);
					Dispose();
					return;
				}

				// A client that exits right after starting is treated as a licence problem; the
				// pipe is never connected in that case.
				if (clientProcess.HasExited)
                {
                    taskLogger.LogError("Evidence Center closed unexpectedly. Check license expiration date");
					Dispose();
					return;
				}

				// Blocks until the client connects to the pipe; no timeout is applied on this
				// call.
				serverChannel.ConnectSync();

				//recieve helo. Response must be Acknowledge 
				if (!serverChannel.Recieve())
				{
					taskLogger.LogError("First client response failed");
					Dispose();
					return;
				}

				//wait until command listener connect to avoid socket close while executing ping
				if (!cmdListener.ChannelConnected.WaitOne(clientTimeout))
				{
					taskLogger.LogError("Cannot establish connection with the client service");
					Dispose();
					return;
				}

				// Reached only after the hello reply and the listener connection both succeed.
				taskLogger.Trace("BEC ready to process data");

				WaitingTaskToComplete();

			}
			finally
			{
				//exit all waiting handles
				taskFinishedEvent.Set();
			}
		}

		private void SetHandlers()
		{
			//this should be sent to end task earlier than client finish task to prevent closing socket just after command sending
			cmdListener.BeforeProcessClose += () =>
				{
					//send quit command
					var reply = new Message(MessageType.QuitCommand);
					// Sent from the listener callback on receipt of the quit reply, before the
					// event is set, so the loop in WaitingTaskToComplete ends after the client has
					// been told to quit.
					serverChannel.Send(reply);
					//not wait for reply because socket will closed on client side
					taskFinishedEvent.Set();
				};

			// Forwards listener progress to the public ProgressRecieved delegate; it is read at
			// each call, so a null set by Dispose stops further reports.
			cmdListener.ProgressRecieved += (string taskGuid, string op, int percent) =>
				{
					if (ProgressRecieved != null) 
						ProgressRecieved(taskGuid, op, percent);
				};
		}

		/// <summary>
		/// Set by Cancel from any thread and polled once a second by the communication loop.
		/// </summary>
		private bool cancelRequested = false;

		/// <summary>
		/// Communication loop with the client process
		/// </summary>
		/// <returns>
		/// TRUE - all tasks are completed and it's time to kill the client process
		/// FALSE - something wrong occured
		/// </returns>
		private bool WaitingTaskToComplete()
		{
			try
			{
				//helper values for canceling task
				bool cancellationProcessing = false;
				// Number of one-second waits allowed after a cancel request before the loop gives
				// up, about six seconds.
				int cancelTimeout = 6;
				int cancelIndex = 0;

				//wait for signal of task compeletion (event will signal on quit command)
				while (!taskFinishedEvent.WaitOne(1000) && cancelIndex < cancelTimeout)
				{
					//cancel pressed. request cancel
					if (IsCancelRequested())
					{
						// The cancel message is sent only once; later passes just count toward
						// cancelTimeout.
						if (cancellationProcessing)
						{
							cancelIndex++;
						}
						else
						{
							cancellationProcessing = true;
							cancelIndex = 0;
							//request cancel
							var cancelMessage = new Message(MessageType.CancelTask);
							// The value written is an opaque payload the client expects with the
							// cancel command.
							if (!cancelMessage.WriteInt(65793) || !serverChannel.Send(cancelMessage))
								return false;
						}
					}

					//wait for reply from client (handle hart beat or progress)
					bool res = serverChannel.Recieve();
					if (!res)
					{
						taskLogger.Trace("Error during pipe communication");
						return false;
					}
				}

				//cancellation was processed. check event taskFinishedEvent and normal end task quit command
				if (cancellationProcessing && taskFinishedEvent.WaitOne(0))
				{
					taskLogger.Trace("Cancelation verified and processed");
				}

			}
			catch (Exception e)
			{
				taskLogger.Trace("Error during task procession {0}", e);
				return false;
			}
			finally
			{
				//cleanup
				taskFinishedEvent.Set();
				// Clears the quit handler so a late quit reply cannot send on a channel that has
				// gone away.
				cmdListener.ResetTaskRelatedHandlers();
			}

			taskLogger.Trace("Client finished task procession");

			return true;
		}

		/// <summary>
		/// Synchronously get a next file information. 
		/// </summary>
		/// <returns>True if file information is ready to read, false if no more files</returns>
		public bool GetNextFile()
		{
			// Returns false once taskFinishedEvent is set and no data remains, so callers loop
			// until false.
			var context = dataContext;
			return context != null && context.WaitForNextData(taskFinishedEvent);
		}

		/// <summary>
		/// Parsed object returns by GetNextFile
		/// </summary>
		/// <returns>Parsed object of the specified type</returns>
		public IEnumerable<ParsedObject> CurrentObject()
		{
			// Lazily enumerated; the data belongs to the record reached by the last GetNextFile
			// call.
			foreach (var a in dataContext.CurrentProfileData)
				yield return a;
		}

		private bool IsCancelRequested()
		{
			return cancelRequested;
		}

		public void Cancel()
		{
			cancelRequested = true;
			// Dispose runs right away and kills the client and pipe, so the loop usually ends on a
			// failed receive rather than on the cancel reply.
			Dispose();
		}

		private void DisposeDataContext()
		{
			try
			{
				if (dataContext != null)
					dataContext.Dispose();
				// Set to null even if Dispose throws, so a second Dispose does not try again.
				dataContext = null;
			}
			catch
			{
				dataContext = null;
			}
		}

		private void DisposeClientSafe()
		{
			if (clientProcess == null) return;

			try
            {
                // The using disposes the Process object whether or not Kill succeeds.
                using (clientProcess)
				{
					if (!clientProcess.HasExited)
						clientProcess.Kill();
				}
			}
			catch (Exception e)
			{
				taskLogger.Trace("Exception during Application Client dispose: {0}: {1}", e.Message, e.StackTrace);
			}
		}

		private void DisposeServerPipeSafe()
		{
			if (serverChannel == null) return;

			try
            {
                // The field is cleared inside the using so the channel is disposed once and is no
                // longer reachable afterwards.
                using (serverChannel)
				{
					serverChannel = null;
				}
			}
			catch (Exception e)
			{
				taskLogger.Trace("Exception during Application server {0} dispose: {1}: {2}", taskGuid.ToString(), e.Message, e.StackTrace);
			}
		}

		/// <summary>
		/// Can be called more than once, from Start on failure, from Cancel and by the caller; each
		/// step first checks for null or catches its own errors.
		/// </summary>
		public void Dispose()
		{
			try
			{
				DisposeClientSafe();
				DisposeServerPipeSafe();
				DisposeDataContext();
			}
			catch
			{
			}
			finally
			{
				ProgressRecieved = null;
				clientProcess = null;
				serverChannel = null;
			}

			//cleanup directories
			try
			{
				// Removes the configuration file along with the other temp files of this task.
				Directory.Delete(DefaultTempDirectory, true);
			}
			catch
			{
				taskLogger.Trace("Cannot cleanup temp directory");
			}

			// When false, the output folder with this task's records is kept after Dispose.
			if (cleanupOutputOnExit)
			{
				try
				{
					Directory.Delete(DefaultOutputDirectory, true);
				}
				catch
				{
					taskLogger.Trace("Cannot cleanup output folder");
				}
			}
		}


		public delegate void OnProgressRecieved(string taskGuid, string op, int percent);

	}
}
