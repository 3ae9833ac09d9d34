/*
 * Declares the user32 calls FormMain uses to join and leave the clipboard viewer chain, send
 * window messages and release mouse capture, with no managed checks around them.
 */
using System;
using System.Runtime.InteropServices;

namespace ClipboardManager
{
	/// <summary>
	/// The user32 functions FormMain calls
	/// </summary>
	static class NativeMethods
	{
		[DllImport ("user32.dll")]
		public static extern IntPtr SetClipboardViewer (IntPtr hWndNewViewer);
		
		/// <summary>
		/// Removes hWndRemove from the viewer chain, linking hWndNewNext in its place.
		/// </summary>
		[DllImport ("user32.dll")]
		[return: MarshalAs (UnmanagedType.Bool)]
		public static extern bool ChangeClipboardChain (IntPtr hWndRemove, IntPtr hWndNewNext);
		
		[DllImport ("user32.dll")]
		public static extern IntPtr SendMessage (IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
		
		[DllImport ("user32.dll")]
		public static extern IntPtr SendMessage (IntPtr hWnd, int Msg, int wParam, int lParam);
		
		[DllImport ("user32.dll")]
		[return: MarshalAs (UnmanagedType.Bool)]
		public static extern bool ReleaseCapture ();
	}
}
