/*
 * Repeating timer built on a one-shot System.Threading.Timer: each callback raises Tick on a pool
 * thread and then schedules the next one, so each interval counts from the end of the handlers.
 * Stop only sets a flag that the next callback checks.
 */
using System;
using System.Threading;

namespace BaseHelpers
{
	public class ThreadingTimer
	{
		public event EventHandler Tick;

		
		public ThreadingTimer(int intervalMs)
		{
			_intervalMs = intervalMs;
		}

		public void Start(bool firstTickImmediately = false)
		{
			_stopped = false;
			_timer = new Timer(OnTick, null, firstTickImmediately ? 0 : _intervalMs, -1);
		}

		public void Stop()
		{
			_stopped = true;
		}

		public void Change(int newInteralMs)
		{
			if (_stopped) return;
			_intervalMs = newInteralMs;
			_timer.Change(_intervalMs, -1);
		}

		private void OnTick(object state)
		{
			BaseExceptionHelper.SafeLoggedHandler(() =>
			{
				if (_stopped) return;

				if (Tick != null)
					Tick(this, EventArgs.Empty);

				_timer.Change(_intervalMs, -1);
			});
		}

		private int _intervalMs;
		private Timer _timer;
		private bool _stopped = true;

	}
}
