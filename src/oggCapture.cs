using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace pelveRio
{
	class oggCapture
	{
		#region GetFormHandle Function
		/// <summary>
		/// Get the window handle using the Point
		/// </summary>
		/// <param name="Point">The suppiled point</param>
		/// <returns>The handle of the window at the point.</returns>
		[DllImport("user32.dll")]
		static extern IntPtr WindowFromPoint(Point Point);
		#endregion

		#region GetWindowRect API Function
		/// <summary>
		/// This function obtains the dimensions of the supplied window handle
		/// </summary>
		/// <param name="hwnd">The IntPtr to a valid window handle</param>
		/// <param name="lpRect">A refrence to a RECT structure that carries the dimensions of the window</param>
		/// <returns></returns>
		[DllImport("user32.dll")]
		static extern int GetWindowRect(IntPtr hwnd, ref RECT lpRect);
		/// <summary>
		/// Field order must match the Win32 RECT layout (left, top, right, bottom) for marshalling.
		/// </summary>
		private struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// This function obtains the handle of the window using the suppiled cursor position
		/// </summary>
		/// <param name="p">A valid Point containing the cursor position</param>
		/// <returns>An IntPtr to a valid window handle under the supplied position</returns>
		public static IntPtr getHandleFromPoint(Point p)
		{
			// The result can be a child control rather than the top-level window at that point.
			return WindowFromPoint(p);
		}

		/// <summary>
		/// This function obtains the dimensions of the supplied window handle
		/// </summary>
		/// <param name="hWnd">The IntPtr to a valid window handle</param>
		/// <returns>A Rectangle with the dimensions of the window</returns>
		static public Rectangle getWindowRect(IntPtr hWnd)
		{
			RECT a = new RECT();
			// The return value is not checked. If the call fails, RECT stays all zeros and an
			// empty rectangle at the origin comes back.
			GetWindowRect(hWnd, ref a);
			// Converts edges to a size. Left 10 and right 110 give width 100.
			Rectangle r = new Rectangle(a.left, a.top, a.right - a.left, a.bottom - a.top);
			return r;
		}

		/// <summary>
		/// This function captures the window rectangle and returns the resulting Bitmap
		/// </summary>
		/// <param name="hWnd">The supplied IntPtr to a valid window handle</param>
		/// <returns>A Bitmap of the captured window area</returns>
		public static Image captureControlImage(IntPtr hWnd)
		{
			RECT a = new RECT();
			GetWindowRect(hWnd, ref a);
			// A zero-size rectangle makes the Bitmap constructor throw.
			Bitmap Capture = new Bitmap(a.right - a.left, a.bottom - a.top);
			Graphics gfxBmp = Graphics.FromImage(Capture);
			// Copies screen pixels, so anything overlapping the window is captured too.
			gfxBmp.CopyFromScreen(a.left, a.top, 0, 0, Capture.Size);
			gfxBmp.Dispose();
			return Capture;
		}
		#endregion
	}
}
