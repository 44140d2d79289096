/*
 * Raises a generic EventHandler only when it has subscribers, so firing an empty event does not
 * throw.
 */
using System;
namespace EvidenceCenter.Helpers
{
	static class EventExtender
	{
		public static void Fire<TEventArgs>(this EventHandler<TEventArgs> myEvent, object sender, TEventArgs e) where TEventArgs : EventArgs
		{
			if (myEvent != null)
				myEvent(sender, e);
		}
	}
}
