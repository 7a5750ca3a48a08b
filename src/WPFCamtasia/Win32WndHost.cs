/*
 * Creates a plain "static" child window of the WPF parent, at the size given when the host is
 * constructed, for another window to be created inside it. hwndHost exposes that handle and is
 * reset to zero when WPF destroys the window. HwndControl only stores a handle that the caller
 * sets.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace WPFCamtasia
{
    /// <summary>
    /// Hosts a plain child window (hwndHost) into which the engine creates its own window
    /// (HwndControl). Sizes are in device pixels, height first.
    /// </summary>
    public class Win32WndHost : HwndHost
    {
        /// <summary>
        /// These are Win32 window styles for a visible child window that clips its children, so the
        /// static window does not paint over the window created inside it.
        /// </summary>
        private const int WS_CHILD = 0x40000000;
        private const int WS_VISIBLE = 0x10000000;
        private const int WS_CLIPCHILDREN = 0x02000000;

        private readonly int _height;
        private readonly int _width;

        public Win32WndHost(int height, int width)
        {
            _height = height;
            _width = width;
        }

        public IntPtr hwndHost { get; private set; }

        public IntPtr HwndControl { get; set; }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            // WPF calls this when the host joins a window tree, and the window starts at 0,0 of
            // the parent at the stored size.
            hwndHost = CreateWindowEx(0, "static", string.Empty,
                WS_CHILD | WS_VISIBLE | WS_CLIPCHILDREN, 0, 0, _width, _height,
                hwndParent.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            return new HandleRef(this, hwndHost);
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            DestroyWindow(hwnd.Handle);
            hwndHost = IntPtr.Zero;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateWindowEx(int exStyle, string className, string windowName, int style,
            int x, int y, int width, int height, IntPtr parent, IntPtr menu, IntPtr instance, IntPtr param);

        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(IntPtr hwnd);
    }
}
