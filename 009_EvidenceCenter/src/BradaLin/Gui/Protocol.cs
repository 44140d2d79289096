using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BradaLin.Utils;
using EvidenceCenter.Acquisition.CloudImager;
using Fennetor.IO.Driver;

namespace BradaLin.Gui
{
    /// <summary>
    /// One way of downloading data of a cloud: its sign-in methods, its capabilities and the run
    /// itself. The events of the downloaders it adds are passed on as its own.
    /// </summary>
    public abstract class Protocol
    {
        private readonly List<AbstractDownloader> downloaders = new List<AbstractDownloader>();

        public abstract IList<AuthenticationMethodInfo> AuthenticationMethods { get; }

        public abstract IList<ProtocolCapabilityInfo> Capabilities { get; }

        /// <summary>
        /// The control that collects the sign-in data of the method; null for a method the
        /// protocol does not have.
        /// </summary>
        public abstract Control AuthenticationControl(string authenticationMethod);

        /// <summary>
        /// Downloads into the target directory; the result is what the protocol's downloader gives.
        /// </summary>
        public abstract Task<object> Execute(string targetDirectory, ProtocolSettings protocolSettings, CancellationToken cancellationToken, IIoLogger log);

        public ProtocolSettings Settings { get; set; } = new ProtocolSettings();

        private IIoLogger log;

        /// <summary>
        /// The downloader log until Execute sets the task's.
        /// </summary>
        public IIoLogger Log
        {
            get { return log ?? DownloaderGlobalLog.Log; }
            set { log = value; }
        }

        public bool HasMethod(string authenticationMethodKey)
        {
            return AuthenticationMethods.Any(method => method.Key == authenticationMethodKey);
        }

        /// <summary>
        /// Sum of the estimations of the added downloaders.
        /// </summary>
        public int Estimation
        {
            get { lock (downloaders) return downloaders.Sum(downloader => downloader.Estimation); }
        }

        private int Progress
        {
            get { lock (downloaders) return downloaders.Sum(downloader => downloader.Progress); }
        }

        /// <summary>
        /// Progress is the sum over the added downloaders, out of Estimation.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<ProgressChangedEventArgs> CurrentOperationProgressChanged;

        public event EventHandler<PreliminaryResultsReadyEventArgs> PreliminaryResultsReady;

        public event EventHandler<StatusChangedEventArgs> StatusChanged;

        protected void AddDownloader(AbstractDownloader downloader)
        {
            downloader.Log = Log;
            lock (downloaders)
                downloaders.Add(downloader);

            downloader.ProgressChanged += (sender, args) =>
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(args.Task, args.Info, Progress));
            downloader.CurrentOperationProgressChanged += (sender, args) => CurrentOperationProgressChanged?.Invoke(this, args);
            downloader.PreliminaryResultsReady += (sender, args) => PreliminaryResultsReady?.Invoke(this, args);
            downloader.StatusChanged += (sender, args) => StatusChanged?.Invoke(this, args);
        }
    }
}
