/*
 * Hosts a native zoom-pan preview window inside a Border. On the first DataContext change it sizes
 * a Win32WndHost to the Border's actual size, makes it the Border's child, has the
 * ZoomPanTabViewModel create the native window under the host's handle, and stores the handle the
 * view model returns. After that, visibility changes of the Border show or hide the window through
 * the same view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using WPFCamtasia.ViewModel;
using System;

namespace WPFCamtasia.AttachedBehaviors
{
    internal class AttachWin32ZoomPanPreviewWndBehavior: Behavior<Border>
    {
        Border _attachedElement;
        IntPtr _hwndZoomPanPreviewWnd;
        Win32WndHost _zoomPanPreviewWndHostObject;

        private ZoomPanTabViewModel ZoomPanTabVM { get { return AssociatedObject.DataContext as ZoomPanTabViewModel; } }

        protected override void OnAttached()
        {
            _attachedElement = AssociatedObject;
            _attachedElement.DataContextChanged += OnDataContextChanged;
            _attachedElement.IsVisibleChanged += OnIsVisibleChanged;
       }

        /// <summary>
        /// Runs only once because the handler removes itself, so a later DataContext change keeps
        /// the first host and window.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            CreateAndAttachWin32ZoomPanPreviewWndHost();
            _attachedElement.DataContextChanged -= OnDataContextChanged;                
        }

        void CreateAndAttachWin32ZoomPanPreviewWndHost()
        {
            // Sizes are rounded up, so a width of 120.3 becomes 121; note that Win32WndHost takes
            // height before width.
            int width = (int)Math.Ceiling(_attachedElement.ActualWidth);
            int height = (int)Math.Ceiling(_attachedElement.ActualHeight);

            _zoomPanPreviewWndHostObject = new Win32WndHost(height, width);
            _attachedElement.Child = _zoomPanPreviewWndHostObject;
            ZoomPanTabVM.CreateZoomPanPreviewWndObject(_zoomPanPreviewWndHostObject.hwndHost, width, height);
            _hwndZoomPanPreviewWnd = ZoomPanTabVM.GetZoomPanPreviewWndObject();
            _zoomPanPreviewWndHostObject.HwndControl = _hwndZoomPanPreviewWnd;
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // Visibility changes that arrive before a handle has been stored are ignored.
            if (_hwndZoomPanPreviewWnd == IntPtr.Zero)
                return;

            var visible = (bool) args.NewValue;
            if (visible)
                ZoomPanTabVM.ShowZoomWnd();
            else
                ZoomPanTabVM.HideZoomWnd();
        }
    }
}
