/*
 * Wraps the Win32 SetWindowPos call to restack a form while passing its current position and size
 * unchanged.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RALVONO.Staff.StaffSignIn
{
	public class CWindowUtils
	{
		[DllImport("user32.dll", EntryPoint="SetWindowPos")]
		protected static extern IntPtr SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);

		public static void SetBackgroundWindow(Form form)
		{
			SetWindowPos(form.Handle, 0x0001, form.Left, form.Top, form.Width, form.Height, 0x0040);
		}
	}
}
