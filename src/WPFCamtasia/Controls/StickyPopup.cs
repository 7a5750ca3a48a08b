using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Reflection;
using ObsaDex.Win32;
using System.Windows.Interop;

namespace WPFCamtasia.Controls
{
    /// <summary>
    /// A popup that can be set to stay above all windows while keeping the parent window in the foreground.
    /// </summary>
    public class StickyPopup : Popup
    {

        #region Properties

        /// <summary>
        /// Determines whether the popup menu is drawn over all windows.
        /// </summary>
        public bool IsTopmost
        {
            get { return (bool)GetValue(IsTopmostProperty); }
            set { SetValue(IsTopmostProperty, value); }
        }

        #endregion

        #region Fields

        private bool _alreadyLoaded = false;
        private Window _parentWindow;
        private const UInt32 WS_EX_TOPMOST = 0x00000008;

        #endregion

        #region Events

        /// <summary>
        /// Determines whether the popup menu is drawn over all windows.
        /// </summary>
        public static readonly DependencyProperty IsTopmostProperty =
            DependencyProperty.Register("IsTopmost", typeof(bool), typeof(StickyPopup), new FrameworkPropertyMetadata(false, OnIsTopmostChanged));

        #endregion

        #region Public Methods

        public StickyPopup()
        {
            Loaded += OnPopupLoaded;
            Unloaded += OnPopupUnloaded;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Once the popup is loaded, the mouse listeners can be initialized
        /// </summary>
        private void OnPopupLoaded(object sender, RoutedEventArgs e)
        {
            // Handlers are attached once per load; a Loaded event before the next Unloaded returns
            // here.
            if (_alreadyLoaded)
                return;

            _alreadyLoaded = true;

            //bring to front when child clicked
            if (Child != null)
            {
                // handledEventsToo is true, so clicks that the child's own controls already
                // handled still bring the popup to the front.
                Child.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnChildPreviewMouseLeftButtonDown), true);
            }

            //keep window in foreground
            _parentWindow = Window.GetWindow(this);
            if (_parentWindow != null)
            {
                _parentWindow.Activated += OnParentWindowActivated;
                _parentWindow.Deactivated += OnParentWindowDeactivated;
                _parentWindow.LocationChanged += _parentWindow_LocationChanged;
                _parentWindow.SizeChanged += _parentWindow_SizeChanged;
            }

            //if underlying window updates layout, check to see if we need to reposition
            if (PlacementTarget != null)
            {
                PlacementTarget.LayoutUpdated += OnPlacementTargetLayoutUpdated;
            }
        }

        /// <summary>
        /// Once the popup is unloaded, the mouse listeners can be removed.
        /// </summary>
        private void OnPopupUnloaded(object sender, RoutedEventArgs e)
        {
            // The next Loaded attaches every handler again.
            _alreadyLoaded = false;
            Child?.RemoveHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnChildPreviewMouseLeftButtonDown));

            if (_parentWindow != null)
            {
                _parentWindow.Activated -= OnParentWindowActivated;
                _parentWindow.Deactivated -= OnParentWindowDeactivated;
                _parentWindow.LocationChanged -= _parentWindow_LocationChanged;
                _parentWindow.SizeChanged -= _parentWindow_SizeChanged;
            }

            if (PlacementTarget != null)
            {
                PlacementTarget.LayoutUpdated -= OnPlacementTargetLayoutUpdated;
            }
        }

        /// <summary>
        /// Activation makes the popup topmost whatever IsTopmost is set to, so it is drawn above
        /// its parent window.
        /// </summary>
        private void OnParentWindowActivated(object sender, EventArgs e)
        {
            //retake control
            SetTopmostState(true);
        }

        /// <summary>
        /// With IsTopmost set, the popup stays topmost after the parent loses activation; otherwise
        /// it leaves the topmost band so it does not float over other applications.
        /// </summary>
        private void OnParentWindowDeactivated(object sender, EventArgs e)
        {
            //keep orginal top-style if true
            if (!IsTopmost)
                SetTopmostState(IsTopmost);
        }

        //keep popup with parent when window is moved
        private void _parentWindow_LocationChanged(object sender, EventArgs e)
        {
            RepositionPopup();
        }

        //keep popup with parent when window is resized
        private void _parentWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RepositionPopup();
        }

        /// <summary>
        /// When the target layout changes, reposition as long as our window is active. This keeps the 
        /// popup positioned when the parent is scrolled. 
        /// But doesn't bring it to the foreground.
        /// </summary>
		private void OnPlacementTargetLayoutUpdated(object sender, EventArgs e)
        {
            // LayoutUpdated fires on every layout pass, so repositioning is limited to times when
            // the parent window is active.
            if (_parentWindow != null && _parentWindow.IsActive)
            {
                RepositionPopup();
            }
        }

        /// <summary>
        /// Private Popup method to force a reposition.
        /// </summary>
        private void RepositionPopup()
        {
            //force a reposition of the popup
            typeof(Popup).InvokeMember("Reposition", 
                BindingFlags.NonPublic | BindingFlags.Instance |
                BindingFlags.InvokeMethod, null, this, null);
        }

        /// <summary>
        /// When the child clicked, bring to the foreground
        /// </summary>
        private void OnChildPreviewMouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
        {
            //bring to front
            SetTopmostState(true);

            // The popup is raised even when there is no parent window; only the activation below
            // needs one.
            if (_parentWindow == null) 
                return;

            if (!_parentWindow.IsActive)
            {
                //Bring window to the foreground unless the popup is always on top.
                if (!IsTopmost)
                    _parentWindow.Activate();
            }
        }

        #endregion

        #region Events

        private static void OnIsTopmostChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Every change of IsTopmost is applied at once to the popup's native window.
            var popup = (StickyPopup)obj;
            popup.SetTopmostState(popup.IsTopmost);
        }

        #endregion

        #region Private Methods

        protected override void OnOpened(EventArgs e)
        {
            // The stored setting is applied on every open; SetTopmostState does nothing while the
            // child has no HwndSource.
            SetTopmostState(IsTopmost);
            base.OnOpened(e);
        }

        private void SetTopmostState(bool isTop)
        {
            if (Child == null)
                return;

            var hwndSource = PresentationSource.FromVisual(Child) as HwndSource;
            if (hwndSource == null)
                return;

            var hwnd = hwndSource.Handle;

            // check to see if we actually need to change
            var style = User32.GetWindowLong(hwnd, WindowLongIndex.GWL_EXSTYLE);
            // Reads the WS_EX_TOPMOST bit of the extended style, so no z-order calls are made when
            // the window is already in the requested state.
            var isTopmost = (style & WS_EX_TOPMOST) != 0;
            if (isTop == isTopmost)
                return;

            // this magic call will cause the popup to pop in front of all windows
            // without actually taking activation.

            // get the window size.
            RECT rect;
            // If the window rectangle cannot be read, the z-order is left unchanged.
            if (!User32.GetWindowRect(hwnd, out rect))
                return;
            
            if (isTop)
            {
                // SWP_NOMOVE and SWP_NOSIZE make the position and size arguments ignored, so only
                // the z-order changes; SWP_NOACTIVATE keeps focus in the parent window.
                User32.SetWindowPos(hwnd, SetWindowPosInsertAfter.HWND_TOPMOST,
                    rect.Left, rect.Top,
                    (int)Width, (int)Height,
                    SetWindowPosFlags.SWP_NOACTIVATE |
                    SetWindowPosFlags.SWP_NOSENDCHANGING |
                    SetWindowPosFlags.SWP_NOMOVE |
                    SetWindowPosFlags.SWP_NOSIZE |
                    SetWindowPosFlags.SWP_NOOWNERZORDER);
            }
            else
            {
                //Causes the window to draw behind other windows
                User32.SetWindowPos(hwnd, SetWindowPosInsertAfter.HWND_BOTTOM,
                    rect.Left, rect.Top,
                    (int)Width, (int)Height,
					SetWindowPosFlags.SWP_NOACTIVATE |
                    SetWindowPosFlags.SWP_NOSENDCHANGING |
                    SetWindowPosFlags.SWP_NOMOVE |
                    SetWindowPosFlags.SWP_NOSIZE |
                    SetWindowPosFlags.SWP_NOOWNERZORDER);

                //Causes the window to come to the top of the windows stack, without keeping the window topmost
                User32.SetWindowPos(hwnd, SetWindowPosInsertAfter.HWND_TOP,
                    rect.Left, rect.Top,
                    (int)Width, (int)Height,
					SetWindowPosFlags.SWP_NOACTIVATE |
                    SetWindowPosFlags.SWP_NOSENDCHANGING |
                    SetWindowPosFlags.SWP_NOMOVE |
                    SetWindowPosFlags.SWP_NOSIZE |
                    SetWindowPosFlags.SWP_NOOWNERZORDER);

                //Removes the window's topmost status
                User32.SetWindowPos(hwnd, SetWindowPosInsertAfter.HWND_NOTOPMOST,
                    rect.Left, rect.Top,
                    (int)Width, (int)Height,
                    SetWindowPosFlags.SWP_NOACTIVATE |
                    SetWindowPosFlags.SWP_NOSENDCHANGING |
                    SetWindowPosFlags.SWP_NOMOVE |
                    SetWindowPosFlags.SWP_NOSIZE |
                    SetWindowPosFlags.SWP_NOOWNERZORDER);
            }
        }

        #endregion
    }
}
