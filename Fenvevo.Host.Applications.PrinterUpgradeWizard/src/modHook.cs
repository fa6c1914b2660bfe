using System;
using System.Runtime.InteropServices;

using Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource;
using System.Windows.Forms;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
	/// <summary>
	/// Relabels a button of the next message box activated on the calling thread. Each hook removes
	/// itself on its first activation.
	/// </summary>
	static class modHook
	{
		public delegate int HookProc(int uMsg, int wParam, int lParam);
		/// <summary>
		/// The static reference keeps the delegate alive while user32 holds its callback pointer.
		/// </summary>
		private static HookProc myCallbackDelegate = null;
		private const short WH_CBT = 5;
		private const short IDOK = 1;
		private const short IDCANCEL = 2;
		private const short IDABORT = 3;
		private const short IDRETRY = 4;
		private const short IDIGNORE = 5;
		private const short IDYES = 6;
		private const short IDNO = 7;
		private const short HCBT_CREATEWND = 3;
		private const short HCBT_ACTIVATE = 5;
		private static int ghHook;

		[DllImport("user32.dll", EntryPoint = "SetWindowsHookEx", CharSet = CharSet.Auto,
			CallingConvention = CallingConvention.StdCall)]
		public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

		[DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx", CharSet = CharSet.Auto,
			CallingConvention = CallingConvention.StdCall)]
		public static extern bool UnhookWindowsHookEx(int idHook);

		[DllImport("user32.dll", EntryPoint = "CallNextHookEx", CharSet = CharSet.Auto,
			CallingConvention = CallingConvention.StdCall)]
		public static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);

		[DllImport("user32", EntryPoint = "SetDlgItemTextA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int SetDlgItemText(int hDlg, int nIDDlgItem, string lpString);

		[DllImport("user32", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int GetDlgItem(int hDlg, int nIDDlgItem);

		[DllImport("Kernel32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int GetLastError();

		/// <summary>
		/// Installs the hook that relabels the Cancel button of the next message box
		/// </summary>
		public static void MsgBoxHook()
		{
			myCallbackDelegate = new HookProc(CBTProc);
			// A zero module handle with the current thread id limits the hook to this thread.
			ghHook = SetWindowsHookEx(WH_CBT, myCallbackDelegate, System.IntPtr.Zero, System.AppDomain.GetCurrentThreadId());
		}

		/// <summary>
		/// Installs the hook that restores the Yes button text of the next message box
		/// </summary>
		public static void MsgBoxUnHook()
		{
			myCallbackDelegate = new HookProc(CBTProcdefault);
			ghHook = SetWindowsHookEx(WH_CBT, myCallbackDelegate, System.IntPtr.Zero, System.AppDomain.GetCurrentThreadId());
		}

		/// <summary>
		/// Sets the Yes button text when the message box is activated and removes the hook
		/// </summary>
		public static int CBTProcdefault(int uMsg, int wParam, int lParam)
		{

			// For HCBT_ACTIVATE, wParam carries the handle of the window being activated, here the
			// message box dialog.
			if (uMsg == HCBT_ACTIVATE)
			{
				SetDlgItemText(wParam, IDYES, "Yes");

				UnhookWindowsHookEx(ghHook);
			}

			// Returning 0 lets the activation go ahead.
			return 0;
		}

		/// <summary>
		/// Sets the Cancel button text when the message box is activated and removes the hook
		/// </summary>
		public static int CBTProc(int uMsg, int wParam, int lParam)
		{
			if (uMsg == HCBT_ACTIVATE)
			{
				// The text shows only if the box has a button with the Cancel id.
				SetDlgItemText(wParam, IDCANCEL, StringResources.excluded_host);

				UnhookWindowsHookEx(ghHook);
			}

			return 0;
		}

	}
}
