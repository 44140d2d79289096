/*
 * Debounces an event: the handler returned by GetHandler restarts a WinForms timer on each call,
 * and the wrapped handler runs only once delayMs passes with no further call, receiving the last
 * sender and args.
 */
using System;
using System.Windows.Forms;

namespace BaseHelpers
{
	public sealed class DelayedHandler<T> where T : EventArgs
	{
		public event EventHandler<T> OriginalEvent;

		public DelayedHandler(Int32 delayMs)
		{
			delayTimer.Interval = delayMs;
		}

		public EventHandler<T> GetHandler(EventHandler<T> originalHandler)
		{
			this.originalHandler = originalHandler;

			delayTimer.Tick += OnTick;

			return OnEvent;
		}

		private void OnTick(object sender, EventArgs e)
		{
			delayTimer.Stop();
			originalHandler(lastSender, lastArgs);
		}

		private void OnEvent(object sender, T e)
		{
			lastSender = sender;
			lastArgs = e;

			if (OriginalEvent != null)
				OriginalEvent(sender, e);

			// With delay mode stopped the wrapped handler runs at once; OriginalEvent fires
			// immediately in either mode.
			if (DelayModeStopped)
			{
				originalHandler(sender, e);
			}
			else
			{
				if (delayTimer.Enabled)
					delayTimer.Stop();
				delayTimer.Start();
			}
		}
		public Boolean DelayModeStopped { get; set; }

		EventHandler<T> originalHandler;
		Timer delayTimer = new Timer();

		Object lastSender;
		T lastArgs;
	}
}
