/*
 * Wraps a raw window handle as an IWin32Window so it can be passed where WinForms expects one.
 */
using System;
using System.Windows.Forms;

namespace EvidenceCenter.Forms.Controls
{
	public class WindowWrapper : IWin32Window
	{
		private readonly IntPtr _hwnd;

		public WindowWrapper(IntPtr handle)
		{
			_hwnd = handle;
		}

		public IntPtr Handle
		{
			get { return _hwnd; }
		}
	}
}
