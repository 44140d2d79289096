namespace EvidenceCenter.Base.Db
{
  using System;
  using System.Collections.Concurrent;
  using System.Data;
  using System.Data.Common;
  using System.Linq;
  using System.Threading;

  using EvidenceCenter.Base.Db.Entity;
  using EvidenceCenter.Base.Db.MsSql;
  using EvidenceCenter.Base.Helpers;

  using ProtoBuf;


  [ProtoContract]
  [ProtoInclude(100, typeof(SqliteDatabaseInstance))]
  [ProtoInclude(200, typeof(MsSqlDatabaseInstance))]
  public abstract partial class DatabaseInstance : IDisposable
  {
    /// <summary>
    /// Reset by the worker at the start of every loop pass and set again when the pass ends, so a
    /// wait on it returns once the current pass, including any queued writes, has finished.
    /// </summary>
    private readonly ManualResetEvent allQueuedDbOperationFinished = new ManualResetEvent(false);
    private readonly AutoResetEvent newTaskQueued = new AutoResetEvent(false);
    private readonly ConcurrentQueue<Action> tasksList = new ConcurrentQueue<Action>();

    /// <summary>
    /// Marks the worker thread by name; InvokeRequired compares against it, so the GUID keeps each
    /// instance's worker distinct from any other thread.
    /// </summary>
    private readonly string MessageLoopThreadName = "DB " + Guid.NewGuid();

    /// <summary>
		/// Model helper for this instance.
		/// </summary>
		private ModelHelperInstance modelHelper;

    /// <summary>
    /// The ProtoMember fields are what survives serialization; Initialize rebuilds connections,
    /// logger and mutex from them in the receiving process.
    /// </summary>
    [ProtoMember(1, Name = @"ConnectionString")]
    private string connectionString = null;

    public IDbConnection WriteConnection = null;
    protected IDbConnection readConnection = null;

    protected SqlQueryFormater sqlQueryFormater;
    
    /// Helper class with functions that help construct very simple sql boolean expressions without worring about quotes, nulls and such.
    private SqlExpressionInstance sqlExpressionInstance;
    
    /// Helper class with functions that help construct very simple sql boolean expressions without worring about quotes, nulls and such.
    private SqlExpressionInstanceEx sqlExpressionInstanceEx;

    [ProtoMember(2, Name = @"DbEngine")]
    private DbEngine dbEngine = 0;
    
    /// <summary>
    /// The parent process creates this name and serializes it, so a child process opens the same
    /// named mutex and shares the write lock.
    /// </summary>
    [ProtoMember (3, Name = @"DbLockMutexName")]
    private string dbMutexName = null;
    private ITaskLogger dbMutexLogger = null;

    [ProtoMember (4, Name = @"DbMutexLogPath")]
    private string dbMutexLogPath = null;
    private Mutex writeOpMutex;

    [ProtoMember (5, Name = @"LoggerPath")]
    private string loggerPath = null;
    protected ITaskLogger logger = null;
        
    private int timeToStop = 0;
    /// <summary>
    /// IsTrial is true only when the stored flag equals trialDb; MarkAsTrial(false) writes becDb
    /// but treats only noTrialValue as already cleared.
    /// </summary>
    private const int trialDb = 0x43;
    private const int becDb = 0x2a;
    private const int noTrialValue = -848;
    private const string trialStatusTableName = "RtlIntercommunicatePrc";
    private const string databaseFBIStatusFieldName = "DatabaseFBIStatus";

    protected abstract IDbConnection OpenDbConnection(string connectionString);

    public abstract DbEngine DbEngine { get; }

    protected abstract DbCommand ConstructCommand(IDbConnection connection, string sqlQuery);

    public abstract bool CopyDatabase(string targetDirectory);

    public DatabaseInstance()
    {
    }
    
    /// <summary>
    /// Construct a new database instance. It is REQUIRED, that parent class calls Initialize
    /// after constructing itself.
    /// </summary>
    /// <param name="connectionString">Connection string. Will be opened to validate it's good.</param>
    /// <param name="logger">Logger to be used.</param>
    protected DatabaseInstance(string connectionString, ITaskLogger logger=null)
    {
      // Two separate connections: writes run on WriteConnection from the worker thread, while
      // reads use readConnection from any caller thread.
      InitializeInstance(this.OpenDbConnection(connectionString), this.OpenDbConnection(connectionString), logger);
    }

    /// Initialize helper engines is typically done in this function.
    /// Parent class must call this function in it's constructor.
    public bool Initialize()
    {
      // The logger is rebuilt first from the serialized path so that the mutex code and error
      // reporting below have a logger to use.
      if (string.IsNullOrEmpty(this.loggerPath) == false)
      {
        this.logger = new TaskLogger(this.loggerPath);
      }

      // An already initialized instance keeps its connections; opening again would start a second
      // worker thread.
      if (this.WriteConnection != null && this.readConnection != null)
      {
        return true;
      }
      
      var writeConnection = this.OpenDbConnection(this.connectionString);
      var readConnection = this.OpenDbConnection(this.connectionString);
      if (writeConnection == null || readConnection == null)
      {
        return false;
      }

      this.InitializeInstance(writeConnection, readConnection, this.logger);
      return true;
    }
    
    protected void InitializeInstance(IDbConnection writeConnection, IDbConnection readConnection, ITaskLogger logger = null)
    {
      // The connection string is taken back from the opened write connection so that it is
      // serialized along with the other ProtoMember fields.
      this.connectionString = writeConnection.ConnectionString;
      this.WriteConnection = writeConnection;
      this.readConnection = readConnection;
      this.sqlQueryFormater = new SqlQueryFormater(this);
      
      this.sqlExpressionInstance = new SqlExpressionInstance(this);
      this.sqlExpressionInstanceEx = new SqlExpressionInstanceEx(this);
      
      this.logger = logger;
      if (logger == null)
      {
        this.logger = ApplicationEnvironment.GlobalLog;
      }

      this.loggerPath = this.logger.LogFile;
      // The mutex must exist before the worker starts, because the worker takes it around every
      // batch of queued writes.
      this.InitializeMutex(this.logger);

      this.StartQueueProcessorThread();
    }

    public bool IsInitialized
    {
      get { return this.writeOpMutex != null && this.WriteConnection != null && this.readConnection != null; }
    }

    private bool InitializeMutex(ITaskLogger logger)
    {
      // Only the parent creates a fresh mutex; createdNew false means the name is already taken
      // and the instance is left without a write lock.
      if (ApplicationEnvironment.IsChildProcess == false)
      {
        this.dbMutexName = Guid.NewGuid().ToString ();
        bool createdNew;
        this.writeOpMutex = new Mutex(false, this.dbMutexName, out createdNew );
        if(createdNew == false)
        {
          logger.LogError("Cannot initialize DB engine");
          return false;
        }

        if (logger.IsTraceEnabled)
        {
          this.dbMutexLogger = new TaskLogger ("DbMutexTrace");
          this.dbMutexLogPath = this.dbMutexLogger.LogFile;
        }
      }
      else
      {
        try
        {
          // Child processes depend on dbMutexName having been set by deserialization; failure to
          // open (always on Mono, whose named mutexes do not cross processes) is logged and the
          // instance runs without this lock, its writes then waiting on SQLite's busy timeout.
          this.writeOpMutex = Mutex.OpenExisting(this.dbMutexName);
          if (string.IsNullOrEmpty (this.dbMutexLogPath) == false)
          {
            this.dbMutexLogger = new TaskLogger (this.dbMutexLogPath);
          }
        }
        catch(Exception)
        {
          logger.LogError("Synchrnization object doesn't exists or cannot be opened");
          return false;
        }
      }
      return true;
    }

    private static string ProcessTitle
    {
      get
      {
        var title = string.Empty;
        if (ApplicationEnvironment.IsChildProcess)
        {
          // All currently used child process tasks work in a console.
          title = GetTitleFromConsole () ?? GetTitleFromProcess ();
        }
        else
        {
          title = GetTitleFromProcess ();
        }
        // If we use "{0}" we get exceptions
        return title.Replace('{', '[').Replace('}', ']');
      }
    }

    private static string GetTitleFromConsole()
    {
      try
      {
        return Console.Title;
      }
      catch (System.IO.IOException) // When the application is started from Ruby, accessing Console.Title throws and IOException.
      {
        return null;
      }
    }

    private static string GetTitleFromProcess()
    {
      return System.Diagnostics.Process.GetCurrentProcess().ProcessName;
    }

    private void LogReleaseMutex()
    {
      if (null == this.dbMutexLogger || !this.dbMutexLogger.IsTraceEnabled)
      {
        return;
      }
      this.dbMutexLogger.LogMessage ("RELEASES LOCK: Task \"{0}\" PID {1}", 
        ProcessTitle, System.Diagnostics.Process.GetCurrentProcess().Id);
    }
    
    private void LogUnexpectedlyKilledMutex()
    {
      if (null == this.dbMutexLogger || !this.dbMutexLogger.IsTraceEnabled)
      {
        return;
      }
      this.dbMutexLogger.LogMessage ("MUTEX NULL REFERERENCE: Task \"{0}\" PID {1}", 
        ProcessTitle, System.Diagnostics.Process.GetCurrentProcess().Id);
    }
    
    private void LogAbandonedMutex()
    {
      if (null == this.dbMutexLogger || !this.dbMutexLogger.IsTraceEnabled)
      {
        return;
      }
      this.dbMutexLogger.LogMessage ("ABANDONED: Task \"{0}\" PID {1}", 
        ProcessTitle, System.Diagnostics.Process.GetCurrentProcess().Id);
    }
    
    protected bool WaitMutex()
    {
      if (null == this.writeOpMutex)
      {
        return true;
      }

      using (var timeBench = new TimeBench(this.dbMutexLogger, 
        string.Format ("WAITS TO WRITE: Task \"{0}\" PID {1}", ProcessTitle, System.Diagnostics.Process.GetCurrentProcess().Id), 
        "WRITES (waited {0} sec): Task \"" + ProcessTitle + "\""))
      {
        try
        {
          // WaitOne has no timeout here: the worker blocks until the other process releases the
          // lock.
          return this.writeOpMutex.WaitOne();
        }
        catch (AbandonedMutexException)
        {
          this.LogAbandonedMutex ();
          // An abandoned mutex is still acquired by this thread, so writing proceeds as if the
          // wait had succeeded.
          return true;
        }
        catch (NullReferenceException) // logger mutex is removed and tasks continue their works.
        {
          this.LogUnexpectedlyKilledMutex ();
          return false;
        }
      }
    }
    protected void ReleaseMutex()
    {
      if (null == this.writeOpMutex)
      {
        return;
      }

      try
      {
        this.LogReleaseMutex ();
        this.writeOpMutex.ReleaseMutex();
      }
      catch (NullReferenceException) // logger mutex is removed and tasks continue their works.
      {
        this.LogUnexpectedlyKilledMutex ();
      }
    }

    /// <summary>
    /// Close mutex
    /// </summary>
    private void CloseMutex()
    {
      // Disposing the mutex also clears its name so that it is not serialized again for new child
      // processes.
      using (this.writeOpMutex)
      {
        this.dbMutexName = String.Empty;
      }

      this.writeOpMutex = null;
    }
    
        
		/// <summary>
    /// Provides access to database operations on model level.
		/// </summary>
    public virtual ModelHelperInstance ModelHelper
    {
      get { return this.modelHelper ?? (this.modelHelper = new ModelHelperInstance(this, logger)); }
    }

    /// <summary>
    /// Helper class with functions that help construct very simple sql boolean expressions without worring about quotes, nulls and such.
    /// </summary>
    public SqlExpressionInstanceEx SqlExpressionEx { get { return this.sqlExpressionInstanceEx; } }
    
    /// <summary>
    /// Helper class with functions that help construct very simple sql boolean expressions without worring about quotes, nulls and such.
    /// </summary>
    public SqlExpressionInstance SqlExpression { get { return this.sqlExpressionInstance; } }

    /// <summary>
    /// SQL query formatter is used to prepare and format sql queries to be send to the engine.
    /// </summary>
    public SqlQueryFormater SqlQueryFormater { get { return this.sqlQueryFormater; } }
    

    private IDbTransaction OpenCRUDTransaction()
    {
      // Every change operation runs on WriteConnection, so transactions are only opened from the
      // worker thread. On SQLite, Serializable begins IMMEDIATE: the write lock is taken at once,
      // so a write of another process makes this one wait (busy timeout) rather than fail later on
      // a stale snapshot.
      return this.WriteConnection.BeginTransaction(this.DbEngine == DbEngine.SqlLite ? IsolationLevel.Serializable : IsolationLevel.ReadCommitted);
    }
    
    public object ExecuteSQLScalar(string sqlQuery, IDbTransaction transaction = null)
    {
      if (string.IsNullOrEmpty(sqlQuery))
      {
        return null;
      }

      // Without a transaction the query goes to the read connection; with one it must use that
      // transaction's connection or the command would fail.
      IDbConnection connection = transaction != null ? transaction.Connection : this.readConnection;
      using (new TimeBench("ExecuteSQLScalar: " + sqlQuery))
      using (DbCommand command = this.ConstructCommand(connection, sqlQuery))
      {
        // This assignment runs before the null check below, so a null command from
        // ConstructCommand throws here.
        command.Transaction = (DbTransaction) transaction;
        return command != null ? command.ExecuteScalar() : null;
      }
    }
    public object ExecuteSQLScalar(DbCommand dbCommand, IDbTransaction transaction = null)
    {
      if (null == dbCommand)
      {
        return null;
      }

      IDbConnection connection = transaction != null ? transaction.Connection : this.readConnection;

      using (new TimeBench("Execute DB cmd: " + dbCommand.CommandText))
      {
        dbCommand.Connection = (DbConnection) connection;
        dbCommand.Transaction = (DbTransaction) transaction;
        
        return dbCommand.ExecuteScalar();
      }
    }

    public DbDataReader ExecuteSQLReader(string sqlQuery)
    {
      if (string.IsNullOrEmpty (sqlQuery))
      {
        return null;
      }

      using (new TimeBench("ExecuteSQLReader: " + sqlQuery))
      using (DbCommand command = this.ConstructCommand(this.readConnection, sqlQuery))
      {
        // The command is disposed on return, but the returned reader stays open on readConnection;
        // the caller must dispose it.
        return command != null ? command.ExecuteReader() : null;
      }
    }

    private bool HasQueuedActions()
    {
      return this.tasksList.Any();
    }
                
    private Action GetNextQueuedAction()
    {
      Action task = null;
      return !this.tasksList.TryDequeue(out task) ? null : task;
    }

    private WaitableTask EnqueTask(Action task)
    {
      WaitableTask waitableTask = new WaitableTask(task);
      this.tasksList.Enqueue(waitableTask.RunMe);

      return waitableTask;
    }
    
    private bool InvokeRequired { get { return Thread.CurrentThread.Name != this.MessageLoopThreadName; } }

    private WaitableTask ContextSendAsync (Action<object> worker, object state)
    {
      // Calls already on the worker thread run inline; queuing them and waiting would deadlock the
      // worker on itself.
      if (!this.InvokeRequired)
      {
        worker (state);
        return null;
      }

      // Enqueue work to be executed on db thread.
      WaitableTask task = this.EnqueTask (() => worker (state));
      // Wakes the worker at once instead of waiting up to its 100 ms poll.
      this.newTaskQueued.Set();
      return task;
    }

    private void ContextSend(Action<object> worker, object state)
    {
      WaitableTask task = this.ContextSendAsync (worker, state);

      if (task == null)
      {
        return;
      }

      // Blocks the caller until the worker has run the task; an exception captured by the task is
      // rethrown on the calling thread.
      task.CompletedEvent.WaitOne();

      // Forward exceptions from task
      var ex = task.Exception;
      if(ex != null)
      {
        throw ex;
      }
    }

    public WaitableTask DoDatabaseOperationImmediateAsync(Action action)
    {
      return this.ContextSendAsync((state) => {
        action();
      }, null);
    }

    /// <summary>
    /// Very simple wrapper to do thread-safe and transactional operations.
    /// </summary>
    /// <param name="operation">Code to execute</param>
    public void DoDatabaseChangeOperation(Action<IDbTransaction> operation)
    {
      this.DoDatabaseChangeOperation<int>((IDbTransaction tr) => {
        operation.Invoke(tr);
        return 0;
      });
    }
    
		/// <summary>
    /// Very simple wrapper to do thread-safe and transactional operations.
		/// </summary>
		/// <param name="operation">Code to execute</param>
		public T DoDatabaseChangeOperation<T>(Func<IDbTransaction, T> operation)
		{
      T result = default(T);

      this.ContextSend((state) => 
      {
        using (new TimeBench("DoDatabaseOperation with transaction"))
        using (IDbTransaction transaction = this.OpenCRUDTransaction ())
        {
          result = operation(transaction);
          // The write timestamp is updated in the same transaction, so it commits only together
          // with the change.
          this.WriteTimeStamp(transaction);
          // An operation that throws never gets here: disposing the transaction rolls back what
          // it had written.
          transaction.Commit();
        }
      }, null);
      
      return result;
		}

    /// <summary>
    /// Very simple wrapper to do thread-safe and transactional operations.
    /// </summary>
    /// <param name="operation">Code to execute</param>
    public void DoDatabaseOperation(Action operation)
    {
      this.DoDatabaseOperation<int> (() => {
        operation.Invoke ();
        return 0;
      });
    }
    
    /// <summary>
    /// Very simple wrapper to do thread-safe write only operations without wrapping all code into single transaction.
    /// </summary>
    /// <param name="func">Action to execute</param>
    public T DoDatabaseOperation<T>(Func<T> func)
    {
      T result = default(T);
      
      this.ContextSend(
        (state) =>
        {
          using (new TimeBench ("DoDatabaseOperation"))
          {
            result = func();
            // Without an enclosing transaction, the timestamp is written in its own short
            // transaction after func completes.
            WriteTimeStamp();
          }
        }, 
        null);

      return result;
    }

    private void StartQueueProcessorThread()
    {
      // A background thread of its own rather than a pool thread: the loop runs until Dispose, and
      // Mono's pool adds threads slowly (not at all while the CPU is busy), so loops held on pool
      // threads could starve the callers that wait on them.
      new Thread((state) => {
        if (null != Thread.CurrentThread && null != this.MessageLoopThreadName) 
        {
          // The new thread has no name, so this naming is set before Run; otherwise InvokeRequired
          // would be true on the worker too.
          Thread.CurrentThread.Name = this.MessageLoopThreadName;
        }
        this.Run ();  
      }) { IsBackground = true }.Start(null);
    }
        
    private void Run()
    {
      // Tasks queued before Dispose still run, so no caller is left waiting on them.
      while (this.timeToStop == 0 || this.HasQueuedActions())
      {
        // The 100 ms timeout lets the loop see timeToStop even if no task is ever queued.
        this.newTaskQueued.WaitOne(100);

        try
        {
          this.allQueuedDbOperationFinished.Reset();
          if (!this.HasQueuedActions())
          {
            continue;
          }

          // One lock acquisition covers the whole drained batch, so other processes wait until the
          // queue is empty.
          this.WaitMutex();
          try
          {
            for (Action queuedAction; null != (queuedAction = this.GetNextQueuedAction()); )
            {
              // Each task is wrapped so that one failing task does not stop the rest of the batch.
              ExceptionHelper.SafeLoggedHandler(this.logger, () => queuedAction(), null);
            }
          }
          finally
          {
            this.ReleaseMutex();
          }
          continue;
        }
        catch (Exception exc)
        {
          this.logger.LogError("Database thread corrupted: {0}", exc.Message);
        }
        finally
        {
          this.allQueuedDbOperationFinished.Set();
        }
      }
    }

    public virtual void Dispose()
    {
      // Stops the worker loop once the tasks already queued have run.
      Interlocked.Exchange (ref timeToStop, 1);
      // Waits at most one second for the current pass before closing connections under it.
      WaitDbQueueDrain (1000);

      if (this.readConnection != null)
      {
        using (this.readConnection)
        {
          this.readConnection.Close ();
        }

        this.readConnection = null;
      }

      if (null != this.WriteConnection)
      {
        using (this.WriteConnection)
        {
          this.WriteConnection.Close ();
        }

        this.WriteConnection = null;
      }

      this.CloseMutex ();
    }
      
    /// Wait for all database queued tasks being executed. Typically used
    /// to ensure there are no data modification operation after calling this function.
    public bool WaitDbQueueDrain(int timeout = -1)
    {
      if (!this.allQueuedDbOperationFinished.WaitOne (timeout))
      {
        return false;
      }
      return true;
    }
   
    protected virtual void WriteTimeStamp(IDbTransaction transaction)
    {
      TimeStamp.Update (this, transaction);
    }

    private void WriteTimeStamp()
    {
      using (IDbTransaction transaction = this.OpenCRUDTransaction())
      {
        try
        {
          this.WriteTimeStamp (transaction);
        }
        finally
        {
          transaction.Commit();
        }
      }
    }
		
    /// <summary>
    /// Returns timestamp of last write operation
    /// </summary>
    public virtual Int64 GetWriteTimeStamp(int? caseId = null)
    {
      var ts = this.ModelHelper.FindOne<TimeStamp>(this.SqlExpression.Eq("CaseId", caseId ?? ApplicationEnvironment.CurrentCaseId), null);
      return null == ts ? 0 : ts.Timestamp;
    }

    /// <summary>
    /// Stored trial flag of the store, or noTrialValue when it has none or cannot be read.
    /// </summary>
    private int GetTrialFlagSafe()
    {
      try
      {
        var value = this.ExecuteSQLScalar(string.Format("SELECT {0} FROM {1};", databaseFBIStatusFieldName, trialStatusTableName));
        return value == null || value is DBNull ? noTrialValue : Convert.ToInt32(value);
      }
      catch
      {
        return noTrialValue;
      }
    }

    public bool IsTrial 
    {
      get { return this.GetTrialFlagSafe() == trialDb; }
    }

    protected void MarkAsTrial(bool isTrial)
    {
      try
      {
        var currentTrialStatus = this.GetTrialFlagSafe();
        // Skips the write when the flag already matches; any error reading or writing the flag is
        // swallowed and the status is left as it was.
        if ((isTrial && currentTrialStatus == trialDb) || (!isTrial && currentTrialStatus == noTrialValue))
        {
          return; // no changes needed.
        }
      
        var newTrialStatus = isTrial ? trialDb : becDb;
        // The table is cleared first so it holds at most one flag row after the insert.
        var cleanupSql = string.Format ("DELETE FROM {0};", trialStatusTableName);
        var updateSql = string.Format ("INSERT INTO {0} ({1}) VALUES ({2});", trialStatusTableName, databaseFBIStatusFieldName, newTrialStatus);
        this.DoDatabaseChangeOperation ((dbTransaction) => {
          try
          {
            this.ExecuteSQLScalar (cleanupSql, dbTransaction);
            this.ExecuteSQLScalar (updateSql, dbTransaction); 
          }
          catch
          {
          }
        });
      }
      catch
      {
      }
    }

    public static DatabaseUpdateCodes CreateOrUpdate(DbEngine dbEngine, string connectionStr)
    {
      // Child processes never create or upgrade the database; the parent has already done so.
      if (ApplicationEnvironment.IsChildProcess)
      {
        return DatabaseUpdateCodes.OK;
      }

      switch (dbEngine)
      {
        case DbEngine.MsSql: return MsSqlDatabaseInstance.CreateOrUpdate (connectionStr);
        case DbEngine.SqlLite: return SqliteDatabaseInstance.CreateOrUpdate ();
        default: return DatabaseUpdateCodes.Corrupted;
      }
    }
  }
}
