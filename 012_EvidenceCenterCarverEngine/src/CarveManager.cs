using System;
using System.Collections.Generic;

using Fennetor.IO.Driver.Interface;

using EvidenceCenter.Base;
using EvidenceCenter.CarverEngine.Analyzers;
using EvidenceCenter.CarverEngine.Base;
using EvidenceCenter.CarverEngine.Data;

namespace EvidenceCenter.CarverEngine
{
    /// <summary>
    /// This is the main public interface of unallocated carver. It allows
    /// users to carve unallocated space with a requested plurality of carvers.
    /// This parts receives data from DataSource via delegates.
    /// If users call Start method, this class also starts DataSource. E.g. creates a new thread to read a disk image. This class
    /// receives disk content and Start method simply waits for the end of DataSource's thread. Data reader and common DataSource are
    /// stopped after the method ends. If user wants to carve in a different way,
    /// he or she should implement its own data reader (a class like DataSource), which should call
    /// common data handlers available in this class.
    /// </summary>
    public sealed class CarveManager
        : IDisposable
    {
        /// <summary>
        /// Reads and cache data from a driver
        /// </summary>
        private volatile IDataSourceProvider diskReader;
        /// <summary>
        /// Receives messages about found files and processes them
        /// </summary>
        private volatile ICarverAnalyzer analyzer;
        private volatile ITaskLogger taskLogger;

        /// <summary>
        /// Creates read manager which starts to read data from dataSource as soon as Start method is called
        /// </summary>
        /// <param name="dataSource">Data to be carved</param>
        /// <param name="analyzer">Receives carved data and process in a way, defined in pluging's GetData method</param>
        /// <param name="cancelSource">Global cancel source</param>
        public CarveManager(IDataSource dataSource, ICarverAnalyzer analyzer, ICancelable cancelSource, ITaskLogger taskLogger)
        {
            // The manager always builds its own DataSource around the given data source. A caller
            // cannot inject another reader through this constructor.
            this.diskReader = new DataSource(dataSource, cancelSource, taskLogger);
            
            this.analyzer = analyzer;
            this.taskLogger = taskLogger;
        }

        /// <summary>
        /// Starts reading and carving  of unallocated space from images
        /// This methods waits when all supplied data are processed or isTerminate method returns true and stops
        /// the data reader
        /// </summary>
        /// <param name="requiredCarvers">Enumeration of carvers chosen to carve unallocated space</param>
        /// <returns>false if reading passed without errors and true if data reader was terminated with an exception
        /// </returns>
        public bool Start(IEnumerable<Carver> requiredCarvers)
        {
            // The accumulator and searcher both subscribe to the reader's DataAvailable in their
            // constructors. Both must exist before diskReader.Start, or early blocks are missed.
            // Disposing them unsubscribes, so they live only for one Start call.
            using (var accumulator = new DataAccumulator(diskReader, this.taskLogger))
            using (var searcher = new SignatureSearcher(diskReader, this.taskLogger))
            {
                try
                {
                    // Senders are attached before reading starts so the analyzer sees every
                    // progress tick and carver message.
                    analyzer.AttachProgressSender(diskReader);
                    foreach (var carver in requiredCarvers)
                    {
                        analyzer.AttachSender(carver);
                        // Attach registers the carver's signatures with the shared searcher. The
                        // searcher builds its automaton lazily on the first block, so all carvers
                        // must be attached before Start.
                        carver.Attach(searcher, accumulator);
                    }

                    // DataSource.Start returns false only when the source cannot be opened. That
                    // maps to true here, meaning failure.
                    return !diskReader.Start();
                }
                finally
                {
                    analyzer.DetachProgressSender(diskReader);
                    foreach (var carver in requiredCarvers)
                    {
                        carver.Detach();
                    }
                }
            }
        }

        /// <summary>
        /// Releases all resources used by this <see cref="CarveManager"/>
        /// </summary>
        public void Dispose()
        {
            // Disposes the reader through using, which skips the call when it is null. This makes
            // a second Dispose harmless.
            using (diskReader)
            {}

            diskReader = null;
            analyzer = null;
        }
    }
}
