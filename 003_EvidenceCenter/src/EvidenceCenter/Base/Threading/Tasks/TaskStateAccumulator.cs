using System;
using System.Threading;
using BaseHelpers;
using System.Collections.Generic;
using System.Linq;

namespace EvidenceCenter.Base.Threading.Tasks
{
	/// <summary>
	///	  Аккумулятор состояния выполнения задачи
	/// </summary>
	public class TaskStateAccumulator :
		ITaskController,  // сервисы для задачи
		ILog,
		IDisposable
	{
		#region Данные

		/// <summary>
		/// ошибки, возникающие в процессе выполнения командлетов
		/// </summary>
		List<Exception> _errors = new List<Exception>();

		/// <summary>
		/// Длина этапа обработки элементов в процентах
		/// </summary>
		int _lenghtPercentsByItemsCount = 100;

		/// <summary>
		/// Отмена задачи
		/// </summary>
		ManualResetEvent _cancelEvent = new ManualResetEvent(false);

		#endregion

		#region Progress auto-evaluation

		/// <summary>
		/// Время выполнения задачи в милисекундах (для автоматического вычисления прогресса
		/// </summary>
		int _estimatedExecutionTimeMilliseconds;

		/// <summary>
		/// Таймер автоматического увеличения прогресса (для автоматического вычисления
		/// прогресса
		/// </summary>
		Timer _autoProgressTimer;

		/// <summary>
		/// Время начала выполнения задачи (для автоматического вычисления
		/// прогресса
		/// </summary>
		DateTime _autoProgressStartTime;

		/// <summary>
		/// Старый процент прогресса (предыдущие значения прогресса выполнения)
		/// </summary>
		int _oldPercents;

		/// <summary>
		/// Полное количество элементов, которое будет обработано
		/// </summary>
		int _itemsCount;

		/// <summary>
		/// Процент выполнения на начала этапа обработки элементов
		/// </summary>
		int _startPercentsByItemsCount;


		#endregion

		#region Внешние события

		/// <summary>
		/// Event fires when task changes its progress
		/// </summary>
		public event EventHandler<ProgressChangedArgs> ProgressChanged;

		#endregion

		#region Диспетчеризация команд

		#region Отправка сообщений командлетам

		BaseHelpers.Task _task;

		/// <summary>
		/// Отправляет событие инициализации
		/// </summary>
		/// <param name="task"></param>
		public void CmdInit(BaseHelpers.Task task)
		{
			_task = task;
			// The task's cancellation is copied into _cancelEvent, so IsCancelled,
			// CancelWaitHandle and SleepOnCancel all see it.
			_task.Cancelled += OnTaskCancelled;
		}

		/// <summary>
		/// Обработчик события Cancel()
		/// </summary>
		void OnTaskCancelled(object sender, TaskCompletedArgs e)
		{
			_cancelEvent.Set();
		}

		/// <summary>
		/// Ошибки, возникшие при выполении команд
		/// </summary>
		public IEnumerable<Exception> Errors
		{
			get { return _errors ; }
		}

		/// <summary>
		/// Интерфейс логирования для объекта
		/// </summary>
		public BaseHelpers.ILog TaskLog
		{
			get { return this ; }
		}

		/// <summary>
		/// Интерфейс работы с задачей для команд
		/// </summary>
		public BaseHelpers.Task Task
		{
			get { return _task ; }
		}

		/// <summary>
		/// текущая операция команды
		/// </summary>
		/// <param name="operationName"></param>
		public void CmdSetCurrentOperation(string operationName)
		{
			FireProgressChanged(operationName);
		}

		#endregion

		#region init progress
		/// <summary>
		/// Запускает автоматическое вычисление прогресса
		/// </summary>
		/// <param name="estimatedTaskExecutionTimeSeconds">estimated 
		/// task execution time, seconds</param>
		public void CmdInitTaskProgress(Int32 estimatedTaskExecutionTimeSeconds)
		{
			//
			// Если таймер уже был начат, то его не надо запускать заново
			//
			if (_autoProgressTimer != null)
				return;

			// The seconds must stay below 2,147,484 for the product to fit in an Int32.
			_estimatedExecutionTimeMilliseconds = estimatedTaskExecutionTimeSeconds * 1000;

			_autoProgressStartTime = DateTime.Now;
			// The callback runs on a thread-pool thread. It first runs after 500 ms and then every
			// 500 ms until StopAutoProgress disposes the timer.
			_autoProgressTimer = new Timer(OnAutoProgressTimer, null, 500, 500);
		}

		/// <summary>
		/// начинает обработку с указанным процентом выполнения
		/// </summary>
		/// <remarks>
		///  <paramref name="startPercents"/> не всегда равно 0, т.к. начальный прогресс
		///  не всегда равен 0
		/// </remarks>
		public void CmdInitTaskProgressByItemsCount(Int32 startPercents, Int32 taskLengthPercents, Int32 itemsCount)
		{
			// Item-based progress replaces the timer, so the timer can't overwrite percents
			// computed from item counts.
			if (_autoProgressTimer != null) StopAutoProgress();

			_itemsCount = itemsCount;
			_startPercentsByItemsCount = startPercents;
			_lenghtPercentsByItemsCount = taskLengthPercents;
		}

		/// <summary>
		/// Начинает обработку  указанным количеством элементов на 100%
		/// </summary>
		public void CmdInitTaskProgressByItemsCount(int itemsCount)
		{
			CmdInitTaskProgressByItemsCount(0, 100, itemsCount);
		}
		/// <summary>
		/// устанавливает количество обработанных элементов с учетом текущей начальной 
		/// позиции и длины обработки
		/// </summary>
		/// <param name="itemsProcessed">количество обработанных элементов</param>
		/// <remarks>
		///  вычисляет прогресс исходя из указанных параметров в 
		///  методе <see cref="CmdInitTaskProgressByItemsCount(int,int,int)"/>
		/// </remarks>
		public void CmdSetItemsProcessed(int itemsProcessed)
		{
			// A zero count means no item-based init has happened yet. It also keeps the division
			// below from dividing by zero.
			if (_itemsCount == 0) return; // сообщения инициации не получено
			// вычисляем процент выполнения исходя из позиции и длины 
			// выполнения
			int percents = _startPercentsByItemsCount + (int)((double)itemsProcessed*
			                                          _lenghtPercentsByItemsCount/_itemsCount);
			// Example: start 20, length 50, 200 items. After 100 processed this gives 20 +
			// 100*50/200 = 45. The double cast keeps itemsProcessed*length from overflowing int.
			// Events go out only when the whole percent changes.
			if (percents != _oldPercents)
			{
				_oldPercents = percents;
				FireProgressChanged(percents);

				// The processed count goes out only on a percent change, so count updates arrive
				// no more often than percent steps.
				CmdDataReady("__NumOfItems", itemsProcessed);
			}
		}
		#endregion

		#region Автоматическое увеличение эвристического прогресса

		/// <summary>
		/// Обработчик таймера автоматического вычисления операции
		/// </summary>
		/// <param name="state"></param>
		void OnAutoProgressTimer(Object state)
		{
			// Any exception is passed to a handler that just returns. An unhandled exception on a
			// pool thread would end the process.
			BaseExceptionHelper.SafeLoggedHandler(() =>
			                                      	       	{
																DateTime now = DateTime.Now;
																double difference = (now - _autoProgressStartTime).TotalMilliseconds;
																// Elapsed time is scaled to at most 90%, so the
																// estimate alone never reports completion. For a 60
																// s estimate, 30 s elapsed gives 0.5*90 = 45. A zero
																// estimate jumps to 90 on the first tick.
																int percents = 
																(int)(Math.Min(1.0,difference/_estimatedExecutionTimeMilliseconds)*90) ;
																// _oldPercents is shared with CmdSetItemsProcessed,
																// so whichever path reports first sets the baseline.
																if (percents != _oldPercents)
																{
																	_oldPercents = percents;
																	FireProgressChanged(percents);
																}
															}, (ex)=>
                                                 { // exception swallowed, 
												   // because we are on thread pool thread
															return;
														  });
		}

		#endregion

		#region Отправка событий

		/// <summary>
		/// Отправляет событие прогресса
		/// </summary>
		void FireProgressChanged(int completedPercents)
		{
			// Uses _task.Name, so CmdInit must have run before any percent progress is reported.
			if (ProgressChanged != null)
				ProgressChanged(this, new ProgressChangedArgs(ProgressChangeStateType.Progress,completedPercents,_task.Name));
		}

		/// <summary>
		/// For an operation change the percent is always 0 and the third argument carries the
		/// operation name.
		/// </summary>
		void FireProgressChanged(String newOperationDisplayName)
		{
			if (ProgressChanged != null)
				ProgressChanged(this, new ProgressChangedArgs(ProgressChangeStateType.CurrentOperation, 0, newOperationDisplayName));
		}

		/// <summary>
		/// Отправляет событие прогресса
		/// </summary>
		void FireProgressChanged(ProgressChangeStateType changeType, string key, object data)
		{
			if (ProgressChanged != null)
				ProgressChanged(this, new ProgressChangedArgs(changeType, key, data));
		}

		void StopAutoProgress()
		{
			if (_autoProgressTimer != null)
			{
				_autoProgressTimer.Dispose();
				_autoProgressTimer = null;
			}
		}

		/// <summary>
		/// Устанавливает новое значение прогресса (в процентах)
		/// </summary>
		public void CmdChangeProgress(int progressPercents)
		{
			// An explicit percent stops the timer. A later CmdInitTaskProgress can start it again
			// because the field is null.
			StopAutoProgress();

			FireProgressChanged(progressPercents);
		}

		/// <summary>
		/// разместить значение
		/// </summary>
		public void CmdDataReady(String key, Object value)
		{
			FireProgressChanged(ProgressChangeStateType.DataPiece, key, value);
		}

		/// <summary>
		/// изменилась статистика в плагине
		/// </summary>
		public void CmdProcessingElementChanged(String key, Object value)
		{
			FireProgressChanged(ProgressChangeStateType.ProcessItemsCount, key, value);
		}

		#endregion

		#endregion

		#region Состояние задачи

		/// <summary>
		/// Отмена задачи 
		/// </summary>
		public bool IsCancelled
		{
			get
			{
				// A zero timeout only polls the event and never blocks.
				return _cancelEvent.WaitOne(0);
			}
		}

		/// <summary>
		/// Ожидает сигнала отмены задачи
		/// </summary>
		public WaitHandle CancelWaitHandle
		{
			get { return _cancelEvent; }
		}

		public bool SleepOnCancel(int milleseconds)
		{
			// Returns true as soon as cancellation is signalled, false if the full wait passes.
			// Zero or negative only polls.
			if (milleseconds > 0)
				return CancelWaitHandle.WaitOne(milleseconds);
			return IsCancelled;
		}

		#endregion

		#region ILog Members

		public void ReportException(Exception ex)
		{
			// Any reported exception makes CompletedState return Error. TaskSource needs CmdInit
			// to have set the task.
			Logger.Instance.ReportException(TaskSource, ex);
			_errors.Add(ex);
		}




		public void ReportException(string source, Exception ex)
		{
			Logger.Instance.ReportException(source, ex);
			_errors.Add(ex);
		}

		private string TaskSource
		{
			get { return String.Format("Task '{0}'",Task.Name); }
		}

		public void ReportMessage(string msg)
		{
			Logger.Instance.ReportMessage(String.Format("{0}: {1}", TaskSource, msg));
		}

		#endregion

		#region Инициация запроса взаимодействия с пользователем


		public void ShowUserNotification(String caption, String message)
		{
		}

		#endregion

		#region Состояние задачи после выполнения

		public BaseHelpers.TaskState CompletedState
		{
			get
			{
				// Errors win over cancellation, so a cancelled task that logged an exception
				// reports Error.
				if (_errors.Count > 0)
					return BaseHelpers.TaskState.Error;

				if (!_cancelEvent.WaitOne(0))
					return BaseHelpers.TaskState.Completed;

				return BaseHelpers.TaskState.Cancelled;
			}
		}

		#endregion


		#region Реализация IDisposable

		/// <remarks>  
		///  Останавливает автоматическое вычисление прогресса
		/// </remarks>
		public void Dispose()
		{
			// Only the timer is stopped. The task subscription and the cancel event are left as
			// they are.
			StopAutoProgress();
		}

		#endregion
	}
}
