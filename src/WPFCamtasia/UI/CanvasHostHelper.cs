using System;
using System.Windows.Controls;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// The canvas is a window of the engine. It is created in a child window placed in a border of
    /// the main window or of a canvas window; sizes are the border's, rounded up.
    /// </summary>
    internal static class CanvasHostHelper
    {
        /// <summary>
        /// Places the child window in the border, has the canvas created in it and returns its handle.
        /// </summary>
        public static IntPtr CreateIn(Border border, MainWindowViewModel viewModel)
        {
            int width = (int)Math.Ceiling(border.ActualWidth);
            int height = (int)Math.Ceiling(border.ActualHeight);
            // Arguments are passed height first, then width.
            var host = new Win32WndHost(height, width);
            border.Child = host;
            viewModel.CreateCanvasObject(host.hwndHost, width, height);
            host.HwndControl = viewModel.GetCanvasObject();
            return host.hwndHost;
        }

        public static void Resize(Border border, MainWindowViewModel viewModel)
        {
            viewModel.ResizeCanvasObject((int)Math.Ceiling(border.ActualWidth), (int)Math.Ceiling(border.ActualHeight));
        }
    }
}
