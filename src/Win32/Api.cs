using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Win32
{
	/// <summary>
	/// The user32.dll calls that zExplorer makes on its windows, and the COLORREF and word helpers
	/// of the Windows headers.
	/// </summary>
	internal class Api
	{
		private const string User32 = "user32.dll";

		#region DLL Imports
		[DllImport(Api.User32, EntryPoint = "GetDlgItem")]
		public static extern IntPtr GetDlgItem(
			IntPtr hDlg,
			int nIDDlgItem);

		[DllImport(Api.User32, EntryPoint = "GetWindowLong")]
		public static extern int GetWindowLong(
			IntPtr hWnd,
			int nIndex);

		[DllImport(Api.User32, EntryPoint = "SetWindowLong")]
		public static extern int SetWindowLong(
			IntPtr hWnd,
			int nIndex,
			int dwNewLong);

		[DllImport(Api.User32, EntryPoint = "SendMessage")]
		public static extern int SendMessage(
			IntPtr hWnd,
			int Msg,
			int wParam,
			int lParam);

		[DllImport(Api.User32, EntryPoint = "GetWindowTextLength")]
		private static extern int GetWindowTextLength(
			IntPtr hWnd);

		[DllImport(Api.User32, EntryPoint = "GetWindowText")]
		private static extern int GetWindowText(
			IntPtr hWnd,
			StringBuilder lpString,
			int nMaxCount);

		[DllImport(Api.User32, EntryPoint = "MoveWindow")]
		public static extern bool MoveWindow(
			IntPtr hWnd,
			int X,
			int Y,
			int nWidth,
			int nHeight,
			bool bRepaint);

		[DllImport(Api.User32, EntryPoint = "UpdateWindow")]
		public static extern bool UpdateWindow(
			IntPtr hWnd);

		[DllImport(Api.User32, EntryPoint = "GetCursorPos")]
		public static extern bool GetCursorPos(
			ref System.Drawing.Point lpPoint);
		#endregion

		/// <summary>
		/// The whole text of a window, such as the edit control of a tree view label.
		/// </summary>
		public static string GetWindowText(IntPtr hWnd)
		{
			StringBuilder sText = new StringBuilder(GetWindowTextLength(hWnd) + 1);
			GetWindowText(hWnd, sText, sText.Capacity);
			return sText.ToString();
		}
		/// <summary>
		/// A COLORREF holds red in the low byte, then green, then blue.
		/// </summary>
		public static int RGB(int r, int g, int b)
		{
			return r | (g << 8) | (b << 16);
		}
		public static int LoWrd(uint Value)
		{
			return (int)(Value & 0xFFFF);
		}
		public static int HiWrd(uint Value)
		{
			return (int)(Value >> 16);
		}
	}
}
