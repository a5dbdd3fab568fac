/*
 * Console program that reports the screen's logical DPI as its process exit code. Main first
 * declares the process DPI-aware so that Windows does not substitute the default value. It then
 * opens a device context for the whole screen and reads the logical pixels per inch through
 * GetDeviceCaps. Finally it releases the context and returns the horizontal value.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;



namespace GetDPI
{
	static class Module1
	{
		/// <summary>
		/// P/Invoke declarations of the user32 and gdi32 functions; SetLastError lets callers read
		/// the Win32 error code through Marshal.GetLastWin32Error after a failed call.
		/// </summary>
		[DllImport("user32", EntryPoint="GetSystemMetrics", ExactSpelling=true, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern int GetSystemMetrics(int nIndex);
		
		[DllImport("user32.dll", EntryPoint="SetProcessDPIAware", ExactSpelling=true, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern bool SetProcessDPIAware();
		[DllImport("user32.dll", EntryPoint="GetDC", ExactSpelling=true, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern IntPtr GetDC(IntPtr hWnd);
		[DllImport("user32.dll", EntryPoint="ReleaseDC", ExactSpelling=true, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern bool ReleaseDC(IntPtr hWnd, IntPtr hDc);
		[DllImport("gdi32.dll", EntryPoint="DeleteDC", ExactSpelling=true, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern IntPtr DeleteDC(IntPtr hDc);
		[DllImport("gdi32.dll", EntryPoint="DeleteObject", ExactSpelling=true, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern IntPtr DeleteObject(IntPtr hDc);
		[DllImport("gdi32.dll", EntryPoint="CreateCompatibleBitmap", ExactSpelling=true, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);
		[DllImport("gdi32.dll", EntryPoint="CreateCompatibleDC", ExactSpelling=true, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);
		[DllImport("gdi32.dll", EntryPoint="SelectObject", ExactSpelling=true, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr bmp);
		[DllImport("gdi32.dll", EntryPoint="GetDeviceCaps", ExactSpelling=true, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);
		[DllImport("user32.dll", EntryPoint="GetDesktopWindow", ExactSpelling=true, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern IntPtr GetDesktopWindow();
		[DllImport("user32.dll", EntryPoint="GetWindowDC", ExactSpelling=true, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern IntPtr GetWindowDC(IntPtr ptr);
		
		private const int SM_CXSCREEN = 0;
		private const int SM_CXFULLSCREEN = 16;
		private const int SM_CXVIRTUALSCREEN = 78;
		private const int LOGPIXELSX = 88;
		private const int LOGPIXELSY = 90;
		
		private static double SystemDPI = 96D;
		
		[STAThread]
		public static int Main()
		{
			// Make DPI aware in case of the DPI setting was changed from 96
			SetProcessDPIAware();
			// A zero window handle makes GetDC return a device context for the entire screen,
			// which must be handed back with ReleaseDC rather than DeleteDC.
			IntPtr hDc = GetDC(IntPtr.Zero);
			var oDPI = new Size(0, 0);
			
			try
			{
				// GetDeviceCaps indices 88 and 90 give logical pixels per inch horizontally and
				// vertically, for example 96 at 100% scaling or 144 at 150%.
				oDPI = new Size(GetDeviceCaps(hDc, LOGPIXELSX), GetDeviceCaps(hDc, LOGPIXELSY));
			}
			finally
			{
				// The release runs in finally so the screen context is returned even if a
				// GetDeviceCaps call throws.
				ReleaseDC(IntPtr.Zero, hDc);
			}
			
			// The exit code carries the horizontal DPI, so a caller reading it sees, for example,
			// 120 at 125% scaling.
			return oDPI.Width;
		}
	}
}
