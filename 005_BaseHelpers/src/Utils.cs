/*
 * WinForms and image helpers: orientation fixes based on EXIF data, a wait-cursor scope,
 * marshalling an action onto a control's thread with errors logged, and a modifier key test.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace BaseHelpers
{
	public class Utils
	{
		public static void RotateOnExif(Image img)
		{

			if (img == null)
				return;

			// 274 is the EXIF Orientation tag. Its first byte picks the transform, and values
			// outside 2..8, including 1, leave the image unchanged.
			if (Array.IndexOf(img.PropertyIdList, 274) > -1)
			{
				var orientation = (int)img.GetPropertyItem(274).Value[0];
				RotateOnExif(img, orientation);
			}
		}

		public static void RotateOnExif(Image thumbnail, int tagValue)
		{
			if (thumbnail == null) return;

			// Rotate according to EXIF
			switch (tagValue)
			{
				case 2:
					thumbnail.RotateFlip(RotateFlipType.RotateNoneFlipX);
					break;

				case 3:
					thumbnail.RotateFlip(RotateFlipType.Rotate180FlipNone);
					break;
				case 4:
					thumbnail.RotateFlip(RotateFlipType.Rotate180FlipX);
					break;

				case 5:
					thumbnail.RotateFlip(RotateFlipType.Rotate90FlipX);
					break;

				case 6:
					thumbnail.RotateFlip(RotateFlipType.Rotate90FlipNone);
					break;

				case 7:
					thumbnail.RotateFlip(RotateFlipType.Rotate270FlipX);
					break;

				case 8:
					thumbnail.RotateFlip(RotateFlipType.Rotate270FlipNone);
					break;
			}
		}

		public static void UseWaitCursor(Action act)
		{
			var currentCursor = Cursor.Current;
			BaseExceptionHelper.GuaranteedExecute(
				() => Cursor.Current = Cursors.WaitCursor,
				() => Cursor.Current = currentCursor,
				act);
		}

		/// <summary>
		/// When marshalling is needed, a disposed control, or one whose handle never appears, is
		/// skipped without running act. Otherwise Invoke blocks until act finishes on the owner
		/// thread, and errors from act and from Invoke are each logged.
		/// </summary>
		public static void CallSynchronizedSafe(ISynchronizeInvoke syncTo, Action act)
		{
			if (syncTo != null && syncTo.InvokeRequired)
			{
				var syncControl = syncTo as Control;
				if (syncControl != null)
				{
					if (syncControl.IsDisposed)
						return;  //закрывающаяся форма.

					// Handle may not have been created yet. Wait a litte until this happens
					if (!TryMany(() => syncControl.IsHandleCreated, 5, 200))
						return;  //закрывающаяся форма.
				}

				BaseExceptionHelper.SafeLoggedHandler(() =>
				{
					syncTo.Invoke((Action)(() =>
						{
							BaseExceptionHelper.SafeLoggedHandler(act);
						}), null);
				});
				return;
			}
			// No synchronization is needed
			BaseExceptionHelper.SafeLoggedHandler(act);
		}



		/// <summary>
		/// Checks the condition up to numOfAttemps times with a sleep between checks: 5 attempts at
		/// 200 ms wait at most 800 ms.
		/// </summary>
		private static bool TryMany(Func<bool> condition, int numOfAttemps, int delayMs)
		{
			if (condition()) return true;

			for (var i = 0; i < numOfAttemps - 1; i++)
			{
				System.Threading.Thread.Sleep(delayMs);
				if (condition()) return true;
			}

			return false;
		}

		/// <summary>
		/// True if any of the given modifier flags is held.
		/// </summary>
		public static bool ControlKeyPressed(Keys modifierKey)
		{
			return ((Control.ModifierKeys & modifierKey) != 0);
		}
	}

}
