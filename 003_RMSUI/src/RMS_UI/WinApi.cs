using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>Windows calls that the forms need beyond Windows Forms.</summary>
    public static class WinApi
    {
        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        internal static readonly IntPtr HWND_TOP = IntPtr.Zero;
        private const uint SWP_SHOWWINDOW = 0x0040;

        /// <summary>Places the window over the whole screen that it is on, above the task bar (FormState.Maximize).</summary>
        public static void SetWinFullScreen(IntPtr hwnd)
        {
            Rectangle screen = Screen.FromHandle(hwnd).Bounds;
            SetWindowPos(hwnd, HWND_TOP, screen.Left, screen.Top, screen.Width, screen.Height, SWP_SHOWWINDOW);
        }
    }
}
