/*
 * Declares the native gdi32 SetPixel entry point, which writes one pixel to a device context.
 */
using System;
using System.Runtime.InteropServices;

namespace Apple {
	public class GDI {
		[DllImport("gdi32.dll", EntryPoint = "SetPixel")]
		internal static extern bool SetPixel(IntPtr hdc, int X, int Y, uint crColor);
	}
}
