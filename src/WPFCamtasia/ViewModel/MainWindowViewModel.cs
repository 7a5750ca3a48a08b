/*
 * Acts as the main-window view model between the WPF shell and the native editing engine reached
 * through EditorInterop. It exposes lazily created commands for the project, edit, view, play,
 * help and tools menus, and hands each one on to EditorInterop, ToolManager, TimelineVM or
 * PropertiesVM. The constructor only stores dependencies. Initialize must run before most members:
 * it builds Config, resolves ToolManager, wires the timeline and properties panels back to this
 * object, fills the recent lists and subscribes to engine events, and Dispose later removes those
 * subscriptions. It also tracks where the native canvas lives (main window, undocked window or
 * fullscreen window) and saves that placement in project metadata. Drag flags report drag start
 * and finish to the engine, and ExecuteCommands routes a file from the command line by its
 * extension and flags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using WPFCamtasia.Controls;
using WPFCamtasia.Library;
using WPFCamtasia.Manager;
using WPFCamtasia.Services;
using WPFCamtasia.UI;
using WPFCommonFiles;
using WPFCommonFiles.AttachedBehaviors;
using WPFCommonFiles.CustomControls;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Dialogs;
using WPFCommonFiles.Extensions;
using WPFCommonFiles.Helpers;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.Services;
using WPFCamtasia.CommandLine;
using WPFCamtasia.MediaBin;
using WPFCommonFiles.ViewModel;
using WPFCommonControls.AttachedBehaviors;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using WPFElementsRes.Properties;
using WPFPropertiesPanel.ViewModel;
using WPFTimeline.Dialogs;
using WPFTimeline.Interfaces;
using WPFTimeline.ViewModel.TimelineViewModel;
using ObsaDex.ExtensibilityFramework;

namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// Initialize passes this same instance to TimelineVM as its tool-manager partner, drag state,
    /// properties state and command provider, and to PropertiesVM as its properties state. Those
    /// panels therefore read and write the drag, panel and canvas state kept here rather than
    /// holding copies of it.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase, IMainWindowViewModel, IWelcomeWindowViewModel, WPFCamtasia.ICommandLineExecutor, IManagedConfigProvider, IDragState, ITimelineContainer, IPropertiesState, IMainWindowCommandProvider, IAppContext
    {
        #region Canvas Settings Properties

        /// <summary>
        /// A second toggle that CropEnabled XORs with _CropEnabled. Flipping it inverts the
        /// effective crop mode while leaving the user's own crop selection stored untouched in
        /// _CropEnabled.
        /// </summary>
        private bool _CropOverriden;
        /// <summary>
        /// The raw crop selection. Callers should read CropEnabled, which returns this value XOR
        /// the override; for example, raw true with override true reads as false.
        /// </summary>
        private bool _CropEnabled;
        /// <summary>
        /// A second toggle for pan that PanEnabled XORs with _PanEnabled, in the same way as the
        /// crop override.
        /// </summary>
        private bool _PanOverriden;
        /// <summary>
        /// Set by DisablePanWhileDragging only when pan was effectively on.
        /// ReenablePanAfterDropping therefore turns pan back on only after a drag that actually
        /// switched it off.
        /// </summary>
        private bool _EnablePanAfterDragging;
        private bool _PanEnabled;
        /// <summary>
        /// A local copy of the engine's fit-to-window flag. Its setter calls ToggleCanvasFit only
        /// when the value changes, so an engine event echoing the current state sends nothing back.
        /// </summary>
        private bool _AlwaysFitCanvasToWindow;
        /// <summary>
        /// Fixed zoom presets for the canvas zoom menu. OptionVal is a scale factor (1.00 is 100
        /// percent, 0.25 is a quarter size) that SetCanvasZoomLevelCommand passes straight to
        /// CanvasSetZoomLevel.
        /// </summary>
        private readonly ObservableCollection<CanvasOptionsItem> _CanvasOptions = new ObservableCollection<CanvasOptionsItem>()
            {
                new CanvasOptionsItem { OptionName = Resources.IDS_Canvas_25Percent, OptionVal = 0.25},
                new CanvasOptionsItem { OptionName = Resources.IDS_Canvas_50Percent, OptionVal = 0.50},
                new CanvasOptionsItem { OptionName = Resources.IDS_Canvas_75Percent, OptionVal = 0.75},
                new CanvasOptionsItem { OptionName = Resources.IDS_Canvas_100Percent, OptionVal = 1.00},
                new CanvasOptionsItem { OptionName = Resources.IDS_Canvas_200Percent, OptionVal = 2.00},
                new CanvasOptionsItem { OptionName = Resources.IDS_Canvas_300Percent, OptionVal = 3.00}
            };
        /// <summary>
        /// The zoom text shown to the user. It starts as the 100 percent resource string and
        /// afterwards is only rewritten from engine zoom events in CanvasZoomUpdateHandler.
        /// </summary>
        private string _CanvasZoom = Resources.IDS_Canvas_100Percent;
        /// <summary>
        /// Pairs a localized label with its scale factor for the CanvasOptions list. As a struct,
        /// each item in the collection is stored by value.
        /// </summary>
        public struct CanvasOptionsItem
        {
            public double OptionVal { get; set; }
            public string OptionName { get; set; }
        };

        /// <summary>
        /// Wraps a full path so that lists bound to RecentProjects display only the file name
        /// through ToString, while FullPath still returns the whole path for OpenRecentProject. For
        /// a path such as a folder followed by "demo.proj", the list shows "demo.proj".
        /// </summary>
        public class FullPathAsFileName
        {
            private string _path;

            public FullPathAsFileName(string path)
            {
                _path = path;
            }

            /// <summary>
            /// The explicit conversion lets UpdateRecentProjects build wrappers with a cast inside
            /// Select instead of calling the constructor.
            /// </summary>
            public static explicit operator FullPathAsFileName(string strPath)
            {
                return new FullPathAsFileName(strPath);
            }

            /// <summary>
            /// Path.GetFileName returns the text after the last directory separator. A path ending
            /// in a separator displays as an empty string, and a null path displays as null.
            /// </summary>
            public override string ToString()
            {
                return Path.GetFileName(_path);
            }

            public string FullPath()
            {
                return _path;
            }
        }

        /// <summary>
        /// On a real change this pushes the new effective crop state to the engine. It raises
        /// notifications for CropEnabled and DefaultEditingEnabled too, because both are computed
        /// from this flag.
        /// </summary>
        public bool CropOverriden
        {
            get { return _CropOverriden; }
            set
            {
                if (_CropOverriden == value)
                    return;

                _CropOverriden = value;
                ReportCropChanged();
                OnPropertyChanged("CropOverriden");
                OnPropertyChanged("CropEnabled");
                OnPropertyChanged("DefaultEditingEnabled");
            }
        }

        public bool CropEnabled
        {
            // XOR of the raw selection and the override. Raw false with override true reports crop
            // as on.
            get { return _CropEnabled ^ CropOverriden; }
            set
            {
                // Captions are deselected on every assignment, even when the value is unchanged
                // and the setter returns on the next line.
                ToolManager.CaptionsVM.DeselectCaptions();
                // The comparison and the store use the raw field, not the XOR result. What is kept
                // is the user's selection; the override is then applied on top of it when the
                // property is read.
                if (_CropEnabled == value)
                    return;

                _CropEnabled = value;
                ReportCropChanged();
                OnPropertyChanged("CropEnabled");
                OnPropertyChanged("DefaultEditingEnabled");
            }
        }

        public bool PanOverriden
        {
            get { return _PanOverriden; }
            set
            {
                if (_PanOverriden == value)
                    return;

                _PanOverriden = value;
                ReportPanChanged();
                OnPropertyChanged("PanOverriden");
                OnPropertyChanged("PanEnabled");
                OnPropertyChanged("DefaultEditingEnabled");
            }
        }

        public bool PanEnabled
        {
            // Same XOR rule as crop: raw pan true with PanOverriden true reads as false.
            get { return _PanEnabled ^ PanOverriden; }
            set
            {
                // Captions are deselected before the equality check, so even an assignment of the
                // current value clears the caption selection.
                ToolManager.CaptionsVM.DeselectCaptions();

                if (_PanEnabled == value)
                    return;

                _PanEnabled = value;
                ReportPanChanged();
                OnPropertyChanged("PanEnabled");
                OnPropertyChanged("DefaultEditingEnabled");
            }
        }

        /// <summary>
        /// True when neither crop nor pan is effectively on, that is, when the canvas is in its
        /// plain editing mode.
        /// </summary>
        public bool DefaultEditingEnabled
        {
            // Uses the effective (XORed) values, so an active override alone can turn default
            // editing off.
            get { return (!CropEnabled && !PanEnabled); }
            set
            {
                ToolManager.CaptionsVM.DeselectCaptions();
                // If the requested value already matches the current state, nothing happens.
                // Assigning false while default editing is on changes no mode and only raises the
                // notification below; leaving default editing is done by turning crop or pan on.
                if ((!CropEnabled && !PanEnabled) == value)
                    return;
                // Entering default mode clears pan first and then crop. Each of those setters
                // reports its own change to the engine and raises its own notifications.
                if (value)
                {
                    PanEnabled = false;
                    CropEnabled = false;
                }
                OnPropertyChanged("DefaultEditingEnabled");
            }
        }

        /// <summary>
        /// Sends the effective value, after the override XOR, so the engine and the bound UI see
        /// the same crop state.
        /// </summary>
        private void ReportCropChanged()
        {
            EditorInterop.SetCropEnabled(CropEnabled);
        }

        /// <summary>
        /// Sends the effective pan value to the engine, mirroring ReportCropChanged.
        /// </summary>
        private void ReportPanChanged()
        {
            EditorInterop.SetPanEnabled(PanEnabled);
        }

        /// <summary>
        /// Called when a drag begins. If pan is on, it records that fact and switches to default
        /// editing, which also clears crop; ReenablePanAfterDropping undoes only the pan part.
        /// </summary>
        public void DisablePanWhileDragging()
        {
            if (!PanEnabled)
                return;

            // The flag must be set before the mode switch so that the matching drop handler knows
            // pan has to come back.
            _EnablePanAfterDragging = true;
            DefaultEditingEnabled = true;
        }

        /// <summary>
        /// Restores pan after a drop, but only if DisablePanWhileDragging actually turned it off.
        /// Otherwise it returns and leaves the current mode alone.
        /// </summary>
        public void ReenablePanAfterDropping()
        {
            if (!_EnablePanAfterDragging)
                return;

            // The flag is cleared before pan is re-enabled, so a second drop notification does not
            // act again.
            _EnablePanAfterDragging = false;
            PanEnabled = true;
        }

        /// <summary>
        /// Handles the engine's zoom report. The engine sends a fraction, which is rounded to three
        /// decimals and shown as a percentage: 0.5 becomes "50%" and 1.25 becomes "125%".
        /// </summary>
        private void CanvasZoomUpdateHandler(object sender, CanvasZoomEventArgs e)
        {
            double newZoomAsPercent = Math.Round(e.CanvasZoomLevel, 3);
            CanvasZoom = (newZoomAsPercent * 100).ToString() + NeverTranslateNS.NeverTranslateClass.NeverTranslate("%");
            // Also copies the engine's fit flag. Because that setter skips equal values, an engine
            // report that matches the current flag triggers no ToggleCanvasFit call back to the
            // engine.
            AlwaysFitCanvasToWindow = e.CanvasFit;
        }

        /// <summary>
        /// The preset list is readonly and built once per instance, so bindings always see the same
        /// collection.
        /// </summary>
        public ObservableCollection<CanvasOptionsItem> CanvasOptions
        {
            get { return _CanvasOptions; }
        }

        /// <summary>
        /// Display text only. The value is not parsed back; zoom changes go to the engine through
        /// SetCanvasZoomLevelCommand and the zoom in, zoom out and fit commands.
        /// </summary>
        public string CanvasZoom
        {
            get { return _CanvasZoom; }
            set
            {
                if (_CanvasZoom == value)
                    return;

                _CanvasZoom = value;
                OnPropertyChanged("CanvasZoom");
            }
        }

        /// <summary>
        /// Set from the UI or from CanvasZoomUpdateHandler. On a real change the setter forwards
        /// the new state to the engine before notifying bindings.
        /// </summary>
        public bool AlwaysFitCanvasToWindow
        {
            get { return _AlwaysFitCanvasToWindow; }
            set
            {
                if (_AlwaysFitCanvasToWindow == value)
                    return;

                _AlwaysFitCanvasToWindow = value;

                EditorInterop.ToggleCanvasFit(_AlwaysFitCanvasToWindow);
                OnPropertyChanged("AlwaysFitCanvasToWindow");
            }
        }

        private ICommand _setCanvasZoomLevelCommand;
        /// <summary>
        /// The command parameter is a scale factor such as a CanvasOptions OptionVal. CanExecute
        /// asks the engine whether zooming is possible right now.
        /// </summary>
        public ICommand SetCanvasZoomLevelCommand
        {
            get { return _setCanvasZoomLevelCommand ?? (_setCanvasZoomLevelCommand = new RelayCommand<double>(SetCanvasZoomLevel, CanZoomCanvas)); }
        }

        private void SetCanvasZoomLevel(double zoomAmount)
        {
            EditorInterop.CanvasSetZoomLevel(zoomAmount);
        }

        /// <summary>
        /// Defers entirely to the engine's own zoom availability check. The zoom in, zoom out and
        /// fit commands use this overload as their predicate.
        /// </summary>
        private bool CanZoomCanvas()
        {
            return EditorInterop.CanZoomCanvas();
        }

        /// <summary>
        /// A double-typed overload so that RelayCommand&lt;double&gt; can use the same check. The
        /// requested level is ignored.
        /// </summary>
        private bool CanZoomCanvas(double zoomLevel)
        {
            return CanZoomCanvas();
        }

        #endregion

        #region Canvas View Properties

        private bool _UndockedCanvasWindowActive;
        /// <summary>
        /// SetProperty's result is not checked, so ShowCanvasInMainWindow is re-announced on every
        /// assignment, changed or not.
        /// </summary>
        public bool UndockedCanvasWindowActive
        {
            get { return _UndockedCanvasWindowActive; }
            set
            {
                SetProperty(ref _UndockedCanvasWindowActive, value, nameof(UndockedCanvasWindowActive));
                OnPropertyChanged("ShowCanvasInMainWindow");
            }
        }

        /// <summary>
        /// True only when the canvas is in neither the undocked window nor the fullscreen window.
        /// AttachCanvas and CanClose use it to decide whether the canvas has to be brought back.
        /// </summary>
        public bool ShowCanvasInMainWindow
        {
            get { return !UndockedCanvasWindowActive && !_FullscreenActive; }
        }

        /// <summary>
        /// The saved undocked-window bounds, in device-independent units. AddProjectMetaData
        /// multiplies them by the DPI scaling and ReadProjectMetadata divides them again; a zero
        /// width or height makes DetachCanvas fall back to an 800 by 600 centred window.
        /// </summary>
        public double DetachedCanvasTop { get; set; }
        public double DetachedCanvasLeft { get; set; }
        public double DetachedCanvasWidth { get; set; }
        public double DetachedCanvasHeight { get; set; }
        /// <summary>
        /// The origin of the monitor used by fullscreen. When fullscreen closes into a new undocked
        /// window with no valid saved bounds, DetachCanvas centres that window on this monitor
        /// instead of on the main window's.
        /// </summary>
        public double FullScreenCanvasLeft { get; set; }
        public double FullScreenCanvasTop { get; set; }

        /// <summary>
        /// Static, so the reference is shared by every instance of this class. It is null whenever
        /// no undocked canvas window is open; DetachCanvas uses that to allow only one such window.
        /// </summary>
        private static UndockedCanvasWindow _UndockCanvasWindow = null;
        /// <summary>
        /// Lets RestoreDetachedCanvas return the undocked window to the state it had before
        /// LaunchRecorder minimized it, normal or maximized.
        /// </summary>
        private WindowState _CachedDetachedWindowState;

        /// <summary>
        /// Used by LaunchRecorder to get the separate canvas window out of the way. The undocked
        /// window is checked first; the fullscreen window is handled only when no undocked window
        /// exists.
        /// </summary>
        private void MinimizeDetachedCanvas()
        {
            if (_UndockCanvasWindow != null)
            {
                // The current state is cached before minimizing so that it is not lost.
                _CachedDetachedWindowState = _UndockCanvasWindow.WindowState;
                _UndockCanvasWindow.WindowState = WindowState.Minimized;
            }
            else if (_FullscreenWindow != null)
            {
                _FullscreenWindow.WindowState = WindowState.Minimized;
            }
        }

        /// <summary>
        /// Reverses MinimizeDetachedCanvas. The undocked window regains its cached state, while the
        /// fullscreen window is simply maximized again, since FullscreenWindow_Loaded maximizes it
        /// when it first opens.
        /// </summary>
        private void RestoreDetachedCanvas()
        {
            if (_UndockCanvasWindow != null)
            {
                _UndockCanvasWindow.WindowState = _CachedDetachedWindowState;
                _UndockCanvasWindow.Activate();
            }
            else if (_FullscreenWindow != null)
            {
                _FullscreenWindow.WindowState = WindowState.Maximized;
                _FullscreenWindow.Activate();
            }
        }

        private ICommand _CanvasCommand;
        public ICommand CanvasCommand
        {
            // The bound parameter is the current UndockedCanvasWindowActive value: true attaches
            // the canvas back, false detaches it.
            get { return _CanvasCommand ?? (_CanvasCommand = new RelayCommand<bool>(DetachOrAttachCanvas, unused => true)); }
        }

        private void DetachOrAttachCanvas(bool undockedCanvasWindowActive)
        {
            if (undockedCanvasWindowActive)
            {
                AttachCanvasAndCloseWindow();
            }
            else
            {
                DetachCanvas();
            }
        }

        /// <summary>
        /// Brings the canvas back from whichever separate window holds it. AttachCanvas runs before
        /// Close, so when UnDockCanvasWindowOnClosed later calls AttachCanvas again it finds
        /// ShowCanvasInMainWindow already true and returns without recreating the canvas.
        /// </summary>
        private void AttachCanvasAndCloseWindow()
        {
            if (UndockedCanvasWindowActive)
            {
                AttachCanvas();
                _UndockCanvasWindow.Close();
            }
            else if (FullscreenActive)
            {
                AttachCanvas();
                // Clearing this flag stops CloseFullscreen from marking the undocked window as
                // active, and stops FullscreenWindow_Closed from opening a new undocked window.
                _ShouldDetachCanvasOnCloseFullScreen = false;
                CloseFullscreen();
            }
        }

        /// <summary>
        /// Recreates the native canvas inside the main window's host. It uses the handle and size
        /// recorded by SetMainWindowCanvasHost and SetMainWindowCanvasHostSize, so both must have
        /// been called before the first attach.
        /// </summary>
        private void AttachCanvas()
        {
            // A guard against repeat calls: if the canvas is already in the main window, the
            // native canvas is not created a second time.
            if (ShowCanvasInMainWindow)
            {
                return;
            }

            EditorInterop.CreateCanvasObject(_MainWindowCanvasHost, _MainWindowCanvasHostWidth, _MainWindowCanvasHostHeight);
            // Both flags are cleared, so ShowCanvasInMainWindow becomes true whichever window the
            // canvas came from.
            UndockedCanvasWindowActive = false;
            FullscreenActive = false;
        }

        /// <summary>
        /// Moves the canvas into a new undocked window, reusing saved bounds when they still fit on
        /// a monitor.
        /// </summary>
        private void DetachCanvas()
        {
            // Only one undocked window may exist, so a second request while one is open does
            // nothing.
            if (_UndockCanvasWindow != null)
            {
                return;
            }

            _UndockCanvasWindow = new UndockedCanvasWindow
            {
                DataContext = this
            };

            // The saved bounds count as valid only when both the top-left and bottom-right corners
            // fall inside one monitor; see CheckPositionWithinMonitor.
            var validLocationFound = CheckPositionWithinMonitor(DetachedCanvasLeft, DetachedCanvasTop, DetachedCanvasWidth, DetachedCanvasHeight);
            if (DetachedCanvasWidth == 0 || DetachedCanvasHeight == 0 || !validLocationFound)
            {
                // Fallback size, in device-independent units.
                DetachedCanvasWidth = 800;
                DetachedCanvasHeight = 600;
                double xScaling, yScaling;
                DPIHelper.GetDPI(out xScaling, out yScaling);
                // When fullscreen is closing into this window, the monitor fullscreen used is
                // preferred; otherwise the main window's Left and Top pick the monitor.
                var currentMonitor = (_ShouldDetachCanvasOnCloseFullScreen && _FullscreenWindow != null)
                    ? ScreenHelper.GetCurrentMonitorCenterCoordinates(FullScreenCanvasLeft, FullScreenCanvasTop)
                    : ScreenHelper.GetCurrentMonitorCenterCoordinates(Left, Top);
                // The monitor centre is in device pixels, so half the scaled size is subtracted
                // and the result is divided back into device-independent units. At scaling 1.5
                // with centre (1920, 1080): Left = (1920 − 600) / 1.5 = 880 and Top = (1080 − 450)
                // / 1.5 = 420. The int cast truncates any fraction.
                DetachedCanvasLeft = (int)((currentMonitor.Item1 - DetachedCanvasWidth * xScaling / 2) / xScaling);
                DetachedCanvasTop = (int)((currentMonitor.Item2 - DetachedCanvasHeight * yScaling / 2) / yScaling);
            }

            // The handler moves the canvas somewhere else (main window or fullscreen) whenever
            // this window closes, whatever closed it.
            _UndockCanvasWindow.Closed += UnDockCanvasWindowOnClosed;

            _UndockCanvasWindow.Show();
            // The flag is set only after Show, and it also re-announces ShowCanvasInMainWindow,
            // which is now false.
            UndockedCanvasWindowActive = true;
        }

        /// <summary>
        /// Runs on every close of the undocked window: by the user, by AttachCanvasAndCloseWindow,
        /// or by ExpandFullscreen. A pending fullscreen request builds the fullscreen window;
        /// otherwise the canvas returns to the main window.
        /// </summary>
        private void UnDockCanvasWindowOnClosed(object sender, EventArgs e)
        {
            _UndockCanvasWindow.Closed -= UnDockCanvasWindowOnClosed;
            if (_ShouldShowFullScreen)
            {
                // CreateFullScreenWindow reads the position of the undocked window, so this call
                // has to come before the field is set to null below.
                CreateFullScreenWindow();
            }
            else
            {
                AttachCanvas();
            }
            // This is cleared after FullscreenActive has been set on the fullscreen path, so
            // ShowCanvasInMainWindow stays false for the whole switch.
            UndockedCanvasWindowActive = false;
            _UndockCanvasWindow = null;
        }

        private bool _FullscreenActive;
        /// <summary>
        /// Like UndockedCanvasWindowActive, every assignment re-announces ShowCanvasInMainWindow.
        /// </summary>
        public bool FullscreenActive
        {
            get { return _FullscreenActive; }
            set
            {
                SetProperty(ref _FullscreenActive, value, nameof(FullscreenActive));
                OnPropertyChanged("ShowCanvasInMainWindow");
            }
        }

        /// <summary>
        /// Static like _UndockCanvasWindow. It is null whenever no fullscreen canvas window is
        /// open.
        /// </summary>
        private static Window _FullscreenWindow;
        private ICommand _FullscreenCommand;

        public ICommand FullscreenCommand
        {
            // The toggle switches between the undocked window and fullscreen; see ToggleFullscreen
            // and ExpandFullscreen.
            get { return _FullscreenCommand ?? (_FullscreenCommand = new RelayCommand(ToggleFullscreen, () => true)); }
        }

        /// <summary>
        /// Set by ExpandFullscreen, read when the undocked window closes to decide between
        /// fullscreen and the main window, and cleared when the fullscreen window closes.
        /// </summary>
        private bool _ShouldShowFullScreen;
        /// <summary>
        /// While true, closing fullscreen opens an undocked window again. ToggleFullscreen sets it
        /// before closing, AttachCanvasAndCloseWindow clears it to send the canvas to the main
        /// window instead, and FullscreenWindow_Closed resets it to false.
        /// </summary>
        private bool _ShouldDetachCanvasOnCloseFullScreen = true;
 
        /// <summary>
        /// Leaving fullscreen through this toggle returns the canvas to an undocked window, not to
        /// the main window.
        /// </summary>
        private void ToggleFullscreen()
        {
            if (FullscreenActive)
            {
                _ShouldDetachCanvasOnCloseFullScreen = true;
                CloseFullscreen();
            }
            else
            {
                ExpandFullscreen();
            }
        }

        /// <summary>
        /// Marking the undocked window active before closing keeps ShowCanvasInMainWindow false
        /// while the close handler opens the new undocked window. DetachCanvas checks the window
        /// field, not this flag, so it still proceeds.
        /// </summary>
        private void CloseFullscreen()
        {
            if (_ShouldDetachCanvasOnCloseFullScreen)
            {
                UndockedCanvasWindowActive = true;
            }
            FullscreenActive = false;
            _FullscreenWindow.Close();
        }

        private void ExpandFullscreen()
        {
            // This only raises the request flag, and only when there is an undocked window to
            // close: the fullscreen window is created by UnDockCanvasWindowOnClosed.
            if (UndockedCanvasWindowActive && _UndockCanvasWindow != null)
            {
                _ShouldShowFullScreen = true;
                _UndockCanvasWindow.Close();
            }
        }

        /// <summary>
        /// Called only from UnDockCanvasWindowOnClosed, while the closing undocked window is still
        /// referenced by _UndockCanvasWindow.
        /// </summary>
        private void CreateFullScreenWindow()
        {
            _FullscreenWindow = new FullscreenCanvasWindow
            {
                DataContext = this
            };

            // Set the position that is used if we detach after full screen
            FullScreenCanvasTop = _UndockCanvasWindow.Top;
            FullScreenCanvasLeft = _UndockCanvasWindow.Left;

            // Both handlers are removed again in FullscreenWindow_Closed.
            _FullscreenWindow.Closed += FullscreenWindow_Closed;
            _FullscreenWindow.Loaded += FullscreenWindow_Loaded;
            _FullscreenWindow.Show();
            FullscreenActive = true;
        }

        /// <summary>
        /// Maximizes on load, then records the working-area origin of the monitor the window's
        /// handle is on, taken from System.Windows.Forms.Screen.
        /// </summary>
        private void FullscreenWindow_Loaded(object sender, RoutedEventArgs e)
        {
            _FullscreenWindow.WindowState = WindowState.Maximized;
            var windowInteropHelper = new WindowInteropHelper(_FullscreenWindow);
            var screen = System.Windows.Forms.Screen.FromHandle(windowInteropHelper.Handle);
            FullScreenCanvasLeft = screen.WorkingArea.Left;
            FullScreenCanvasTop = screen.WorkingArea.Top;
        }

        /// <summary>
        /// Runs when the fullscreen window closes. If detaching was requested, DetachCanvas runs
        /// while _FullscreenWindow is still set, which is what lets it centre a fallback window on
        /// the fullscreen monitor. Afterwards both request flags are reset and the handlers are
        /// removed.
        /// </summary>
        private void FullscreenWindow_Closed(object sender, EventArgs e)
        {
            if (_ShouldDetachCanvasOnCloseFullScreen)
            {
                DetachCanvas();
            }
            _ShouldShowFullScreen = false;
            // Reset to false so that a later fullscreen close counts as a detach only if
            // ToggleFullscreen sets the flag again.
            _ShouldDetachCanvasOnCloseFullScreen = false;
            _FullscreenWindow.Closed -= FullscreenWindow_Closed;
            _FullscreenWindow.Loaded -= FullscreenWindow_Loaded;
            _FullscreenWindow = null;
        }

        private ICommand _OnlineHelpCommand;
        public ICommand OnlineHelpCommand
        {
            get
            {
                return _OnlineHelpCommand ?? (_OnlineHelpCommand = new RelayCommand<HelpTopics>(LaunchOnlineHelp, HelpTopics => true));
            }
        }

        /// <summary>
        /// Forwards the chosen help topic to the URL launcher gate obtained in Initialize.
        /// </summary>
        public void LaunchOnlineHelp(HelpTopics helpTopic)
        {
            UrlLauncherGate.LaunchOnlineHelp(helpTopic);
        }

        #endregion

        #region Command definitions

        private ICommand _ImportMediaFromFileCommand;
        public ICommand ImportMediaFromFileCommand
        {
            get { return _ImportMediaFromFileCommand ?? (_ImportMediaFromFileCommand = new RelayCommand(ImportMediaFromFile, () => true)); }
        }

        private ICommand _AddQuizToTimelineCommand;
        public ICommand AddQuizToTimelineCommand
        {
            get { return _AddQuizToTimelineCommand ?? (_AddQuizToTimelineCommand = new RelayCommand(AddQuiz, CanAddQuiz)); }
        }

        private ICommand _AddQuizWithHotkeyCommand;
        public ICommand AddQuizWithHotkeyCommand
        {
            get
            {
                // The hotkey variant adds a condition: main-window key bindings must be enabled as
                // well as the usual quiz check.
                return _AddQuizWithHotkeyCommand ?? (_AddQuizWithHotkeyCommand = new AudibleRelayCommand(AddQuiz, () => CanAddQuiz() && EnabledState.MainWindowKeyBindingsEnabled));
            }
        }

        private ICommand _AddQuizToSelectedMediaCommand;
        public ICommand AddQuizToSelectedMediaCommand
        {
            get { return _AddQuizToSelectedMediaCommand ?? (_AddQuizToSelectedMediaCommand = new RelayCommand(AddQuizToSelectedMedia, CanAddQuizToSelectedMedia)); }
        }

        /// <summary>
        /// A null timeline gate makes the null-conditional produce null, and the comparison with
        /// true then yields false.
        /// </summary>
        private bool CanAddQuizToSelectedMedia()
        {
            return EditorInterop.GetTimelineGate()?.CanAddQuizToSelectedMedia() == true;
        }

        private void AddQuizToSelectedMedia()
        {
            EditorInterop.GetTimelineGate()?.AddQuizToSelectedMedia();
        }

        /// <summary>
        /// Allows a new quiz only when no quiz exists at the current frame on unhidden media or on
        /// the timeline, so each frame has at most one.
        /// </summary>
        private bool CanAddQuiz()
        {
            return TimelineVM.QuizManager.QuizzesOnUnhiddenMediaAndTimelineAtTime(TimelineVM.CurrentFrame).Count == 0;
        }

        private void AddQuiz()
        {
            // The first argument is the marker-editing flag and the second the quiz-editing flag
            // (the same order Initialize uses), so this switches the timeline into quiz editing
            // before the quiz is added.
            TimelineVM.SetIsParameterEditing(false, true);
            EditorInterop.GetTimelineGate()?.AddQuizToTimeline(TimelineVM.CurrentFrame);
        }

        private ICommand _AddMarkerToTimelineCommand;
        public ICommand AddMarkerToTimelineCommand
        {
            get { return _AddMarkerToTimelineCommand ?? (_AddMarkerToTimelineCommand = new RelayCommand(AddMarker, CanAddMarker)); }
        }

        private ICommand _AddMarkerWithHotkeyCommand;
        public ICommand AddMarkerWithHotkeyCommand
        {
            get { return _AddMarkerWithHotkeyCommand ?? (_AddMarkerWithHotkeyCommand = new AudibleRelayCommand(AddMarker, CanAddMarker)); }
        }

        private bool CanAddMarker()
        {
            // Same rule as CanAddQuiz, for markers: only one marker per frame on unhidden media or
            // the timeline.
            return TimelineVM.MarkerManager.MarkersOnUnhiddenMediaAndTimelineAtTime(TimelineVM.CurrentFrame).Count == 0;
        }

        private void AddMarker()
        {
            // Switches the timeline into marker editing (first argument) before asking the engine
            // to add the marker at the current frame.
            TimelineVM.SetIsParameterEditing(true, false);
            EditorInterop.GetTimelineGate()?.AddMarkerToTimeline(TimelineVM.CurrentFrame);
        }

        #endregion

        #region Project Menu Stuff

        /// <summary>
        /// A re-entrancy guard for OpenProject(string). A load request that arrives while another
        /// load is running is ignored.
        /// </summary>
        private bool _isLoading;

        /// <summary>
        /// Subscribers are handed to ProjectLoadCoordinator during a modal load; see
        /// OpenProject(string).
        /// </summary>
        public event EventHandler ProjectLoadStarted;
        public event EventHandler ProjectLoadComplete;

        protected virtual void OnProjectLoadStarted(object sender, EventArgs e)
        {
            ProjectLoadStarted?.Invoke(sender, e);
        }

        protected virtual void OnProjectLoadComplete(object sender, EventArgs e)
        {
            ProjectLoadComplete?.Invoke(sender, e);
        }

        private ICommand _NewProjectCommand;
        public ICommand NewProjectCommand
        {
            get { return _NewProjectCommand ?? (_NewProjectCommand = new RelayCommand(NewProject, () => true)); }
        }

        /// <summary>
        /// The editor state is reset only when the engine reports that a new project was created.
        /// The reset restores default canvas editing, the callout style and default callout, and
        /// the properties panel, then forces a blocking collection of all generations and opens the
        /// media bin.
        /// </summary>
        public void NewProject()
        {
            if (EditorInterop.NewProject())
            {
                DefaultEditingEnabled = true;
                ToolManager.CalloutManager.SetCurrentSelectionToStyle(CalloutStyle.kNone);
                ToolManager.CalloutManager.InitializeDefaultCallout();
                PropertiesVM.Clear();
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                ShowMediaBin();
            }
        }

        private ICommand _OpenProjectCommand;
        public ICommand OpenProjectCommand
        {
            get
            {
                return _OpenProjectCommand ??
                       (_OpenProjectCommand = new RelayCommand(delegate { OpenProject(); }, () => true));
            }
        }

        /// <summary>
        /// Prompts for a project file starting in the last-used folder. It returns true whenever a
        /// path was chosen, whatever the load's outcome; WelcomeWindowOpenProject relies on this to
        /// decide whether to close the welcome window.
        /// </summary>
        public bool OpenProject()
        {
            ToolManager.EndCurrentTool();
            var strFileName = OpenProjectHelper.OpenProjectPrompt(Config.GeneralConfig.MRUOpenProjectPath);
            if (!string.IsNullOrWhiteSpace(strFileName))
            {
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                OpenProject(strFileName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lower-cases the extension and compares it with ".libzip". A file with no extension gives
        /// an empty string and a null name gives null; both return false.
        /// </summary>
        private static bool HasValidLibzipExtension(string fileName)
        {
            var ext = Path.GetExtension(fileName)?.ToLower();
            return ext?.CompareTo(NeverTranslateNS.NeverTranslateClass.NeverTranslate(@".libzip")) == 0;
        }

        /// <summary>
        /// The shared project-open path used by menus, recent lists, drops, the engine's load
        /// requests and the command line. It refuses to re-enter while a load is running, ignores
        /// blank paths and stops if the engine declines to prepare the load.
        /// </summary>
        public void OpenProject(string strFileName)
        {
            if (_isLoading)
                return;

            if (string.IsNullOrWhiteSpace(strFileName))
                return;

            ToolManager.EndCurrentTool();

            if (!EditorInterop.PrepareForProjectLoad(strFileName))
                return;

            _isLoading = true;
            try
            {
                if (Config.GeneralConfig.LoadProjectsModally)
                {
                    // The modal path hands the load to a coordinator and forwards its start and
                    // complete notifications to this class's events.
                    var projectLoadCoordinator = new ProjectLoadCoordinator(EditorInterop);
                    // This adds the event's current delegate list as it stands now: handlers
                    // subscribed to ProjectLoadStarted later are not forwarded, and with no
                    // subscribers it adds null, which does nothing.
                    projectLoadCoordinator.LoadStarted += ProjectLoadStarted;
                    projectLoadCoordinator.LoadComplete += ProjectLoadComplete;
                    try
                    {
                        // The result of LoadFromFile is not checked here, so on this path the
                        // post-load steps below run after it returns.
                        projectLoadCoordinator.LoadFromFile(strFileName);
                    }
                    finally
                    {
                        // Unhooked in a finally block so that a throwing load does not leave the
                        // coordinator holding the forwarded handlers.
                        projectLoadCoordinator.LoadStarted -= ProjectLoadStarted;
                        projectLoadCoordinator.LoadComplete -= ProjectLoadComplete;
                    }
                }
                else
                {
                    // A failed non-modal open returns early and skips the post-load refresh. The
                    // outer finally still clears _isLoading.
                    if (!EditorInterop.OpenProject(strFileName))
                        return;
                }
            }
            finally
            {
                // Cleared in every case, including early return and exception, so a failed load
                // cannot block later opens.
                _isLoading = false;
            }

            // Refresh order after a load: the recent list, default canvas editing, saved callout
            // style and canvas placement (which may detach the canvas), then the default callout,
            // the properties panel and the media bin.
            UpdateRecentProjects();
            DefaultEditingEnabled = true;
            ReadProjectMetadata();
            ToolManager.CalloutManager.InitializeDefaultCallout();
            PropertiesVM.Clear();
            ShowMediaBin();
        }

        /// <summary>
        /// Restores per-project UI state written by AddProjectMetaData. A missing key comes back
        /// empty and leaves the current value as it is.
        /// </summary>
        private void ReadProjectMetadata()
        {
            ToolManager.CalloutManager.SetCurrentSelectionToStyle(CalloutStyleConverter.StringToCalloutStyle(EditorInterop.ReadProjectMetaData(@"calloutStyle")));

            string isCanvasDetached = EditorInterop.ReadProjectMetaData(@"canvasDetached");
            string detachedCanvasPositionLeft = EditorInterop.ReadProjectMetaData(@"canvasPositionLeft");
            string detachedCanvasPositionTop = EditorInterop.ReadProjectMetaData(@"canvasPositionTop");
            string detachedCanvasPositionWidth = EditorInterop.ReadProjectMetaData(@"canvasPositionWidth");
            string detachedCanvasPositionHeight = EditorInterop.ReadProjectMetaData(@"canvasPositionHeight");
            double xScaling, yScaling;
            DPIHelper.GetDPI(out xScaling, out yScaling);
            if (!string.IsNullOrEmpty(detachedCanvasPositionLeft))
            {
                //Save as device independent
                DetachedCanvasLeft = Double.Parse(detachedCanvasPositionLeft) / xScaling;
            }
            if (!string.IsNullOrEmpty(detachedCanvasPositionTop))
            {
                DetachedCanvasTop = Double.Parse(detachedCanvasPositionTop) / yScaling;
            }
            if (!string.IsNullOrEmpty(detachedCanvasPositionWidth))
            {
                DetachedCanvasWidth = Double.Parse(detachedCanvasPositionWidth) / xScaling;
            }
            if (!string.IsNullOrEmpty(detachedCanvasPositionHeight))
            {
                DetachedCanvasHeight = Double.Parse(detachedCanvasPositionHeight) / yScaling;
            }
            // When the key is absent, the canvas stays wherever it currently is.
            if (!string.IsNullOrEmpty(isCanvasDetached))
            {
                // Boolean.Parse accepts "True" or "False" in any letter case, which is what
                // bool.ToString writes. Any other text throws FormatException.
                if (Boolean.Parse(isCanvasDetached))
                {
                    // DetachCanvas does nothing if an undocked window is already open.
                    DetachCanvas();
                }
                else
                {
                    // Brings the canvas back from either separate window; when it is already in
                    // the main window, neither branch inside that method runs.
                    AttachCanvasAndCloseWindow();
                }
            }
        }

        /// <summary>
        /// Builds two collections from one engine list: FullPathRecentProjects keeps the raw paths
        /// and RecentProjects holds display wrappers, in the same order. Each setter raises the
        /// recent-project notifications.
        /// </summary>
        private void UpdateRecentProjects()
        {
            var mruProjects = EditorInterop.GetRecentProjects();
            FullPathRecentProjects = new ObservableCollection<string>(mruProjects);
            RecentProjects = new ObservableCollection<FullPathAsFileName>(
                mruProjects.Select(x => (FullPathAsFileName) x));
        }

        /// <summary>
        /// Imports files picked in a multi-select dialog into the media bin. It starts in the last
        /// import folder if that folder still exists, and otherwise lets the dialog choose.
        /// </summary>
        public void ImportMediaFromFile()
        {
            ToolManager.EndCurrentTool();
            var initialDirectory = Config.GeneralConfig.MRUImportPath;
            var dlgOpen = new Microsoft.Win32.OpenFileDialog
            {
                InitialDirectory = Directory.Exists(initialDirectory) ? initialDirectory : string.Empty,
                Multiselect = true,
                Filter = Resources.IDS_Import_Filter_Extended,
                FilterIndex = 0
            };
            // ShowDialog returns a nullable bool. Both cancel (false) and null end the import.
            if (dlgOpen.ShowDialog() != true)
            {
                return;
            }

            // The selected names are copied into a new array before filtering.
            var fileNames = new string[dlgOpen.FileNames.Length];
            dlgOpen.FileNames.CopyTo(fileNames, 0);
            // Files the engine reports as already present in the source are dropped, so importing
            // the same file twice adds nothing the second time.
            fileNames = fileNames.Where(w => !EditorInterop.IsMediaInSource(w)).ToArray();

            EditorInterop.GetMediaBinGate().AddMediaToBin(fileNames, false);
            // The remembered folder comes from the first selected file, even when every file was
            // filtered out above.
            Config.GeneralConfig.MRUImportPath = Path.GetDirectoryName(dlgOpen.FileNames[0]);
            UpdateRecentRecordings();
            ShowMediaBin();
        }

        private void UpdateRecentRecordings()
        {
            // Replaces the collection; the RecentRecordings setter raises
            // RecentRecordingsAvailable only when the reference actually changes.
            RecentRecordings = new ObservableCollection<string>(EditorInterop.GetRecentRecordings());
        }

        private ObservableCollection<FullPathAsFileName> _recentProjects;
        private ObservableCollection<string> _fullPathRecentProjects;
        private ObservableCollection<string> _recentRecordings;


        /// <summary>
        /// Metadata is stored before saving so that the canvas placement and callout style go into
        /// the file. Save As runs when asked for or when the project has never been saved, and the
        /// tip dialog appears only after a Save As that returns kOK.
        /// </summary>
        private void SaveProject(bool bSaveAs = false)
        {
            ToolManager.EndCurrentTool();
            AddProjectMetaData();

            if (bSaveAs || !EditorInterop.IsSavedProject())
            {
                if (EditorInterop.SaveProjectAs() == SaveProjectStatus.kOK)
                {
                    DoProjectTipDlg();
                }
            }
            else
            {
                EditorInterop.SaveProject();
            }

            // The recent list is refreshed whichever save path ran and whatever its result.
            UpdateRecentProjects();
        }

        /// <summary>
        /// The counterpart of ReadProjectMetadata. Positions are multiplied by the DPI scaling, so
        /// 1000 units at scaling 1.5 are stored as "1500". canvasDetached is true for fullscreen as
        /// well as for the undocked window.
        /// </summary>
        private void AddProjectMetaData()
        {
            EditorInterop.AddProjectMetaData(@"calloutStyle", ToolManager.CalloutManager.CurrentCalloutStyleItem.Style.ToString());
            double xScaling, yScaling;
            DPIHelper.GetDPI(out xScaling, out yScaling);
            //Save as device dependent
            EditorInterop.AddProjectMetaData(@"canvasDetached", (!ShowCanvasInMainWindow).ToString());
            EditorInterop.AddProjectMetaData(@"canvasPositionLeft", (DetachedCanvasLeft * xScaling).ToString());
            EditorInterop.AddProjectMetaData(@"canvasPositionTop", (DetachedCanvasTop * yScaling).ToString());
            EditorInterop.AddProjectMetaData(@"canvasPositionWidth", (DetachedCanvasWidth * xScaling).ToString());
            EditorInterop.AddProjectMetaData(@"canvasPositionHeight", (DetachedCanvasHeight * yScaling).ToString());
        }

        private ICommand _SaveProjectCommand;
        public ICommand SaveProjectCommand
        {
            get { return _SaveProjectCommand ?? (_SaveProjectCommand = new RelayCommand(delegate { SaveProject(); }, () => true)); }
        }

        /// <summary>
        /// Shows the save tip only while the config allows it. The dialog's "show again" answer is
        /// written back, so declining it hides the tip from then on.
        /// </summary>
        private void DoProjectTipDlg()
        {
            if (!Config.GeneralConfig.ShowProjectSaveTip)
                return;

            var contentView = new SaveProjectTipDlg(EditorInterop.GetUrlLauncherGate());

            ReusableDialog.ShowModal(contentView);

            Config.GeneralConfig.ShowProjectSaveTip = contentView.ShowTipAgain();
        }

        private ICommand _SaveProjectAsCommand;
        public ICommand SaveProjectAsCommand
        {
            get { return _SaveProjectAsCommand ?? (_SaveProjectAsCommand = new RelayCommand(delegate { SaveProject(true); }, () => true)); }
        }

        private ICommand _ImportZipCommand;
        public ICommand ImportZipCommand
        {
            get { return _ImportZipCommand ?? (_ImportZipCommand = new RelayCommand(() => ImportZip(), () => true)); }
        }

        /// <summary>
        /// Opens a zipped project through the normal OpenProject path, reports an import event
        /// through the engine's tracking gate, then resets editing mode, the default callout and
        /// the media bin.
        /// </summary>
        private void ImportZip()
        {
            ToolManager.EndCurrentTool();
            var strFileName = EditorInterop.GetImportZippedProjectPath();
            // An empty path means the user picked nothing, so nothing else runs.
            if (string.IsNullOrEmpty(strFileName))
                return;

            OpenProject(strFileName);
            // OpenProject returns no result, so this event and the resets below follow whatever
            // the open did.
            EditorInterop.GetTrackerbirdGate().SignalTrackerbirdEvent(TrackerbirdEventTypes.Import);
            DefaultEditingEnabled = true;
            ToolManager.CalloutManager.InitializeDefaultCallout();
            ShowMediaBin();
        }

        private ICommand _ExportAsZipCommand;
        public ICommand ExportAsZipCommand
        {
            get { return _ExportAsZipCommand ?? (_ExportAsZipCommand = new RelayCommand(() => ExportAsZip(), () => true)); }
        }

        private void ExportAsZip()
        {
            EditorInterop.ExportAsZip();
        }

        private ICommand _ExportForCollaborationCommand;
        public ICommand ExportForCollaborationCommand
        {
            get { return _ExportForCollaborationCommand ?? (_ExportForCollaborationCommand = new RelayCommand(() => ExportForCollaboration(), () => true)); }
        }

        private void ExportForCollaboration()
        {
            EditorInterop.ExportForCollaboration();
        }

        private ICommand _SignInCommand;
        public ICommand SignInCommand
        {
            get { return _SignInCommand ?? (_SignInCommand = new RelayCommand(SignIn, () => true)); }
        }

        /// <summary>
        /// Like most engine-dialog commands here, this ends the active tool before handing control
        /// to the engine.
        /// </summary>
        private void SignIn()
        {
            ToolManager.EndCurrentTool();
            EditorInterop.SignIn();
        }

        private ICommand _ShowConnectDialogCommand;
        public ICommand ShowConnectDialogCommand
        {
            get
            { return _ShowConnectDialogCommand ?? (_ShowConnectDialogCommand = new RelayCommand(ShowMobileConnectDialog, () => true)); }
        }

        private void ShowMobileConnectDialog()
        {
            ToolManager.EndCurrentTool();
            EditorInterop.ShowMobileConnectDialog();
        }

        private ICommand _OpenRecentProjectCommand;
        public ICommand OpenRecentProjectCommand
        {
            get { return _OpenRecentProjectCommand ?? (_OpenRecentProjectCommand = new RelayCommand<FullPathAsFileName>(OpenRecentProject, unused => true)); }
        }

        /// <summary>
        /// Opens the full path kept in the wrapper, not the file name the list displays.
        /// </summary>
        public void OpenRecentProject(FullPathAsFileName recentProject)
        {
            OpenProject(recentProject.FullPath());
        }

        private ICommand _OpenRecentRecordingCommand;
        public ICommand OpenRecentRecordingCommand
        {
            get { return _OpenRecentRecordingCommand ?? (_OpenRecentRecordingCommand = new RelayCommand<string>(OpenRecentRecording, unused => true)); }
        }

        /// <summary>
        /// UpdateRecentRecording reports whether the file still exists. A missing file shows a
        /// warning naming the path, refreshes the recordings list and stops.
        /// </summary>
        private void OpenRecentRecording(string recordingPath)
        {
            ToolManager.EndCurrentTool();

            bool fRecordingExists = EditorInterop.UpdateRecentRecording(recordingPath);
            if (!fRecordingExists)
            {
                MessageBox.Show(string.Format(Resources.IDS_Recording_Not_Exist, recordingPath), "", MessageBoxButton.OK, MessageBoxImage.Warning);
                UpdateRecentRecordings();
                return;
            }

            // The list is refreshed on the success path too, before the recording goes into the
            // media bin.
            UpdateRecentRecordings();

            EditorInterop.GetMediaBinGate().AddMediaToBin(new[] { recordingPath }, false);
            ShowMediaBin();
        }

        private ICommand _produceBatchCommand;
        public ICommand ProduceBatchCommand
        {
            get { return _produceBatchCommand ?? (_produceBatchCommand = new RelayCommand(ProduceBatch, () => true)); }
        }

        /// <summary>
        /// Production goes through ProductionHelper, which gets the engine and a callback that
        /// starts the batch. ProduceSelection passes true as the final argument where this passes
        /// false.
        /// </summary>
        private void ProduceBatch()
        {
            ToolManager.EndCurrentTool();

            ProductionHelper.Produce(EditorInterop, () => EditorInterop.ProduceBatch(), false);
        }

        private ICommand _exitMainWindowCommand;
        public ICommand ExitMainWindowCommand
        {
            get
            {
                return _exitMainWindowCommand ?? (_exitMainWindowCommand = new RelayCommand(ExitMainWindow, () => true));
            }
        }

        public void ExitMainWindow()
        {
            // The null-conditional covers a missing application object; MainWindow is then assumed
            // to exist.
            Application.Current?.MainWindow.Close();
        }

        private ICommand _uploadMediaToFtpCommand;
        public ICommand UploadMediaToFtpCommand
        {
            get
            {
                return _uploadMediaToFtpCommand ?? (_uploadMediaToFtpCommand = new RelayCommand(UploadMediaToFtp, () => true));
            }
        }

        private void UploadMediaToFtp()
        {
            ToolManager.EndCurrentTool();
            EditorInterop.UploadMediaToFtp();
        }

        #endregion

        #region Edit Menu Stuff

        private ICommand _jumpToTimelineEndCommand;
        private ICommand _jumpToTimelineBeginningCommand;

        /// <summary>
        /// The Shift state is read when the seek runs and passed to the engine with it.
        /// </summary>
        private void JumpToTimelineEnd()
        {
            var bShiftPressed = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            EditorInterop.SeekToEnd(bShiftPressed);
        }

        private void JumpToTimelineBeginning()
        {
            var bShiftPressed = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            EditorInterop.SeekToBeginning(bShiftPressed);
        }

        private ICommand _jumpToMarkerCommand;
        public ICommand JumpToMarkerCommand
        {
            get { return _jumpToMarkerCommand ?? (_jumpToMarkerCommand = new RelayCommand<bool>(JumpToMarker, CanJumpToMaker)); }
        }

        private ICommand _JumpToMarkerWithHotkeyCommand;
        public ICommand JumpToMarkerWithHotkeyCommand
        {
            get { return _JumpToMarkerWithHotkeyCommand ?? (_JumpToMarkerWithHotkeyCommand = new AudibleRelayCommand<bool>(JumpToMarker, CanJumpToMaker)); }
        }

        /// <summary>
        /// Called as CanExecute, so the Shift state is sampled each time command availability is
        /// evaluated, separately from the sample JumpToMarker takes when it runs.
        /// </summary>
        private bool CanJumpToMaker(bool forward)
        {
            var bShiftPressed = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            return EditorInterop.CanMoveToMarker(forward, bShiftPressed);
        }

        private void JumpToMarker(bool forward)
        {
            var bShiftPressed = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            EditorInterop.MoveToMarker(forward, bShiftPressed);
        }

        private ICommand _jumpToQuizCommand;
        public ICommand JumpToQuizCommand
        {
            get { return _jumpToQuizCommand ?? (_jumpToQuizCommand = new RelayCommand<bool>(JumpToQuiz, CanJumpToQuiz)); }
        }

        private ICommand _JumpToQuizWithHotkeyCommand;
        public ICommand JumpToQuizWithHotkeyCommand
        {
            get { return _JumpToQuizWithHotkeyCommand ?? (_JumpToQuizWithHotkeyCommand = new AudibleRelayCommand<bool>(JumpToQuiz, CanJumpToQuiz)); }
        }

        private void JumpToQuiz(bool forward)
        {
            var bShiftPressed = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            EditorInterop.MoveToQuiz(forward, bShiftPressed);
        }

        private bool CanJumpToQuiz(bool forward)
        {
            var bShiftPressed = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            return EditorInterop.CanMoveToQuiz(forward, bShiftPressed);
        }

        private ICommand _jumpToAnimationCommand;
        public ICommand JumpToAnimationCommand
        {
            // Unlike markers and quizzes, animation jumps send no Shift state, either to the
            // predicate or to the move.
            get { return _jumpToAnimationCommand ?? (_jumpToAnimationCommand = new RelayCommand<bool>(JumpToAnimation, forward => EditorInterop.CanMoveToAnimation(forward))); }
        }

        private void JumpToAnimation(bool forward)
        {
            EditorInterop.MoveToAnimation(forward);
        }

        #endregion

        #region View Menu Stuff

        private ICommand _ToggleMediaBinCommand;
        public ICommand ToggleMediaBinCommand
        {
            get
            {
                // The command parameter is ignored. The current tab index from ToolManager decides
                // which tab comes next.
                return _ToggleMediaBinCommand ?? (_ToggleMediaBinCommand =
                    new RelayCommand<LibraryMediaBinTabMode>(_ =>
                        ToggleMediaBinTab((LibraryMediaBinTabMode)ToolManager.CurrentLibraryMediaBinTabIndex),
                        unused => true));
            }
        }

        private ICommand _ShowMediaBinCommand;
        public ICommand ShowMediaBinCommand
        {
            get
            {
                return _ShowMediaBinCommand ?? (_ShowMediaBinCommand =
                    new RelayCommand<LibraryMediaBinTabMode>(ShowMediaBinAndSwitchTab, unused => true));
            }
        }

        /// <summary>
        /// The tool mode is switched before the tab, so the media-bin panel is showing when the tab
        /// is selected.
        /// </summary>
        private void ShowMediaBinAndSwitchTab(LibraryMediaBinTabMode tabMode)
        {
            ToolManager.ShowToolMode(ToolMode.kMediaBin);
            ToolManager.ShowLibraryMediaBinTab(tabMode);
        }

        private void ShowMediaBin()
        {
            ShowMediaBinAndSwitchTab(LibraryMediaBinTabMode.MediaBin);
        }

        /// <summary>
        /// Steps to the next position in an enum, wrapping around: with three names, index 2 gives
        /// 0. Enum.GetNames counts every name, aliases included, and the result is a position, so
        /// it maps back correctly only when the enum's values run 0 to n−1 without gaps.
        /// </summary>
        private int GetNextTabIndex(int currentTab, Type enumType)
        {
            IEnumerable<string> allTabs = Enum.GetNames(enumType);
            return (currentTab + 1) % allTabs.Count();
        }

        /// <summary>
        /// The first press opens the media-bin tool. Further presses while it is open cycle through
        /// its tabs.
        /// </summary>
        private void ToggleMediaBinTab(LibraryMediaBinTabMode tab)
        {
            // With no current tool, the null-conditional yields null, which does not equal
            // kMediaBin, so the tool is opened.
            if ((ToolManager.CurrentTool?.ToolMode == ToolMode.kMediaBin))
            {
                var nextTabIndex = GetNextTabIndex((int)tab, typeof(LibraryMediaBinTabMode));
                ToolManager.ShowLibraryMediaBinTab((LibraryMediaBinTabMode)nextTabIndex);
            }
            else
            {
                ToolManager.ShowToolMode(ToolMode.kMediaBin);
            }
        }


        private ICommand _ToggleAnimationsCommand;
        public ICommand ToggleAnimationsCommand
        {
            get
            {
                return _ToggleAnimationsCommand ?? (_ToggleAnimationsCommand =
                           new RelayCommand<AnimationTab>(_ => ToggleAnimationTab((AnimationTab)ToolManager.ToolPanelAnimationsManager.CurrentAnimationTab),
                               unused => true));
            }
        }

        private void ToggleAnimationTab(AnimationTab tab)
        {
            // The same open-then-cycle pattern as the media bin. The ?? makes a missing tool
            // compare as kNotSet.
            if ((ToolManager.CurrentTool?.ToolMode ?? ToolMode.kNotSet) == ToolMode.kAnimations)
            {
                var nextTabIndex = GetNextTabIndex((int)tab, typeof(AnimationTab));
                ToolManager.ToolPanelAnimationsManager.ShowAnimationTab((AnimationTab)nextTabIndex);
            }
            else
            {
                ToolManager.ShowToolMode(ToolMode.kAnimations);
            }
        }

        private ICommand _ToggleAnnotationsCommand;
        public ICommand ToggleAnnotationsCommand
        {
            get
            {
                return _ToggleAnnotationsCommand ?? (_ToggleAnnotationsCommand =
                           new RelayCommand<AnnotationTab>(_ => ToggleAnnotationTab((AnnotationTab)ToolManager.CalloutManager.CurrentAnnotationTabIndex),
                               unused => true));
            }
        }

        private void ToggleAnnotationTab(AnnotationTab tab)
        {
            // Open-then-cycle for annotations, using the tab index kept by CalloutManager.
            if ((ToolManager.CurrentTool?.ToolMode ?? ToolMode.kNotSet) == ToolMode.kAnnotations)
            {
                var nextTabIndex = GetNextTabIndex((int)tab, typeof(AnnotationTab));
                ToolManager.CalloutManager.ShowAnnotationTab((AnnotationTab)nextTabIndex);
            }
            else
            {
                ToolManager.ShowToolMode(ToolMode.kAnnotations);
            }
        }

        private ICommand _ToggleCursorEffectsCommand;
        public ICommand ToggleCursorEffectsCommand
        {
            get
            {
                return _ToggleCursorEffectsCommand ?? (_ToggleCursorEffectsCommand =
                           new RelayCommand<CursorTab>(_ => ToggleCursorEffectsTab((CursorTab)ToolManager.ToolPanelEffectsManager.CurrentCursorTab),
                               unused => true));
            }
        }

        private void ToggleCursorEffectsTab(CursorTab tab)
        {
            // Open-then-cycle for cursor effects, using the tab kept by the effects manager.
            if ((ToolManager.CurrentTool?.ToolMode ?? ToolMode.kNotSet) == ToolMode.kCursorEffects)
            {
                var nextTabIndex = GetNextTabIndex((int)tab, typeof(CursorTab));
                ToolManager.ToolPanelEffectsManager.ShowCursorTab((CursorTab)nextTabIndex);
            }
            else
            {
                ToolManager.ShowToolMode(ToolMode.kCursorEffects);
            }
        }

        private ICommand _ShowAnnotationCommand;
        public ICommand ShowAnnotationCommand
        {
            get
            {
                return _ShowAnnotationCommand ?? (_ShowAnnotationCommand =
                           new RelayCommand<AnnotationTab>(ShowAnnotation,
                               unused => true));
            }
        }

        /// <summary>
        /// Opens the annotations tool and then jumps straight to the requested tab, with no
        /// cycling.
        /// </summary>
        private void ShowAnnotation(AnnotationTab tab)
        {
            ToolManager.ShowToolMode(ToolMode.kAnnotations);
            ToolManager.CalloutManager.ShowAnnotationTab(tab);
        }

        private ICommand _ShowBehaviorsCommand;
        public ICommand ShowBehaviorsCommand
        {
            get
            {
                return _ShowBehaviorsCommand ?? (_ShowBehaviorsCommand = new RelayCommand(ShowBehaviors, () => true));
            }
        }

        private void ShowBehaviors()
        {
            ToolManager.ShowToolMode(ToolMode.kBehaviors);
        }

        private ICommand _switchToToolCommand;
        public ICommand SwitchToToolCommand
        {
            get { return _switchToToolCommand ?? (_switchToToolCommand = new RelayCommand<ToolMode>(SwitchToTool, unused => true)); }
        }

        private void SwitchToTool(ToolMode tool)
        {
            ToolManager.ShowToolMode(tool);
        }

        private ICommand _ShowCursorCommand;
        public ICommand ShowCursorCommand
        {
            get { return _ShowCursorCommand ?? (_ShowCursorCommand = new RelayCommand<CursorTab>(ShowCursorTab, unused => true)); }
        }

        private void ShowCursorTab(CursorTab tab)
        {
            ToolManager.ShowToolMode(ToolMode.kCursorEffects);
            ToolManager.ToolPanelEffectsManager.ShowCursorTab(tab);
        }

        private ICommand _showAnimationTabCommand;
        public ICommand ShowAnimationTabCommand
        {
            get
            {
                return _showAnimationTabCommand ?? (_showAnimationTabCommand = new RelayCommand<AnimationTab>(ShowAnimationTab, unused => true));
            }
        }

        private void ShowAnimationTab(AnimationTab tab)
        {
            ToolManager.ShowToolMode(ToolMode.kAnimations);
            ToolManager.ToolPanelAnimationsManager.ShowAnimationTab(tab);
        }

        private ICommand _OpenCloseToolsCommand;
        public ICommand OpenCloseToolsCommand
        {
            get { return _OpenCloseToolsCommand ?? (_OpenCloseToolsCommand = new RelayCommand(OpenCloseTools, () => true)); }
        }

        /// <summary>
        /// A null CurrentTool means the tool panel is closed. Toggling reopens the previously used
        /// tool, or closes the panel by clearing the current tool.
        /// </summary>
        private void OpenCloseTools()
        {
            if (ToolManager.CurrentTool == null)
                ToolManager.RestorePreviousTool();
            else
                ToolManager.CurrentTool = null;
        }

        private ICommand _OpenClosePropertiesCommand;
        public ICommand OpenClosePropertiesCommand
        {
            get { return _OpenClosePropertiesCommand ?? (_OpenClosePropertiesCommand = new RelayCommand(OpenCloseProperties, () => true)); }
        }

        private void OpenCloseProperties()
        {
            // The IsPanelOpen setter does the rest, including the analytics signal sent on
            // opening.
            IsPanelOpen = !IsPanelOpen;
        }

        private ICommand _canvasZoomInCommand;

        public ICommand CanvasZoomInCommand
        {
            get
            {
                return _canvasZoomInCommand ?? (_canvasZoomInCommand =
                           new RelayCommand(CanvasZoomIn, CanZoomCanvas));
            }
        }

        private void CanvasZoomIn()
        {
            EditorInterop.CanvasZoomIn();
        }

        private ICommand _canvasZoomOutCommand;

        public ICommand CanvasZoomOutCommand
        {
            get
            {
                return _canvasZoomOutCommand ?? (_canvasZoomOutCommand =
                           new RelayCommand(CanvasZoomOut, CanZoomCanvas));
            }
        }

        private void CanvasZoomOut()
        {
            EditorInterop.CanvasZoomOut();
        }

        private ICommand _canvasZoomToFitCommand;
        public ICommand CanvasZoomToFitCommand
        {
            get
            {
                return _canvasZoomToFitCommand ?? (_canvasZoomToFitCommand =
                           new RelayCommand(CanvasZoomToFit, CanZoomCanvas));
            }
        }

        private void CanvasZoomToFit()
        {
            EditorInterop.CanvasZoomToFit();
        }

        /// <summary>
        /// Each snapping flag is read from native config on every get, not cached. The setter
        /// writes through and notifies even when the value is unchanged.
        /// </summary>
        public bool TimelineSnappingMediaEdges
        {
            get { return (EditorInterop.GetNativeConfigBoolValue(NativeConfigType.TimelineSnappingMediaEdges)); }
            set
            {
                EditorInterop.SetNativeConfigBoolValue(NativeConfigType.TimelineSnappingMediaEdges, value);
                OnPropertyChanged("TimelineSnappingMediaEdges");
            }
        }

        public bool TimelineSnappingPlayhead
        {
            get { return (EditorInterop.GetNativeConfigBoolValue(NativeConfigType.TimelineSnappingPlayhead)); }
            set
            {
                EditorInterop.SetNativeConfigBoolValue(NativeConfigType.TimelineSnappingPlayhead, value);
                OnPropertyChanged("TimelineSnappingPlayhead");
            }
        }

        public bool TimelineSnappingAnimationEdges
        {
            get { return (EditorInterop.GetNativeConfigBoolValue(NativeConfigType.TimelineSnappingAnimationEdges)); }
            set
            {
                EditorInterop.SetNativeConfigBoolValue(NativeConfigType.TimelineSnappingAnimationEdges, value);
                OnPropertyChanged("TimelineSnappingAnimationEdges");
            }
        }

        public bool TimelineSnappingMarkers
        {
            get { return (EditorInterop.GetNativeConfigBoolValue(NativeConfigType.TimelineSnappingMarkers)); }
            set
            {
                EditorInterop.SetNativeConfigBoolValue(NativeConfigType.TimelineSnappingMarkers, value);
                OnPropertyChanged("TimelineSnappingMarkers");
            }
        }

        public bool TimelineSnappingQuizzes
        {
            get { return (EditorInterop.GetNativeConfigBoolValue(NativeConfigType.TimelineSnappingQuizzes)); }
            set
            {
                EditorInterop.SetNativeConfigBoolValue(NativeConfigType.TimelineSnappingQuizzes, value);
                OnPropertyChanged("TimelineSnappingQuizzes");
            }
        }

        /// <summary>
        /// Also flipped by ToggleCanvasSnappingCommand, which reads and writes this property.
        /// </summary>
        public bool CanvasSnapping
        {
            get { return (EditorInterop.GetNativeConfigBoolValue(NativeConfigType.CanvasSnapping)); }
            set
            {
                EditorInterop.SetNativeConfigBoolValue(NativeConfigType.CanvasSnapping, value);
                OnPropertyChanged("CanvasSnapping");
            }
        }

        private ICommand _ProduceSelectionCommand;
        public ICommand ProduceSelectionCommand
        {
            // Only available when the engine says a selection can be produced.
            get { return _ProduceSelectionCommand ?? (_ProduceSelectionCommand = new RelayCommand(() => ProduceSelection(), () => EditorInterop.CanProduceSelection())); }
        }

        private void ProduceSelection()
        {
            ToolManager.EndCurrentTool();

            ProductionHelper.Produce(EditorInterop, () => EditorInterop.ProduceSelection(), true);
        }

        private ICommand _ExportAudioCommand;
        private ICommand _ExportFrameCommand;

        private void ExportAudio()
        {
            ToolManager.EndCurrentTool();

            EditorInterop.ExportAudio();
        }

        private void ExportFrame()
        {
            ToolManager.EndCurrentTool();

            EditorInterop.ExportFrame();
        }

        /// <summary>
        /// Asked of the engine on every read. EnterKey and the purchase handler raise a change
        /// afterwards so that bindings read it again once the registration wizard closes.
        /// </summary>
        public bool ShowLicensedItems => EditorInterop.UsingRegisteredLicenseKey();

        /// <summary>
        /// True for an unlicensed copy that is in neither of the two special engine modes checked
        /// here.
        /// </summary>
        public bool ShowUnlicensedItems
        {
            get
            {
                return !ShowLicensedItems
                    && EditorInterop.IsLectoraMode() == false
                    && EditorInterop.IsSteamMode() == false;
            }
        }

        private ICommand _EnterKeyCommand;
        public ICommand EnterKeyCommand
        {
            get
            {
                return _EnterKeyCommand ?? (_EnterKeyCommand = new RelayCommand(EnterKey, () => true));
            }
        }

        private void EnterKey()
        {
            // The two flag combinations used by the key-entry and purchase commands;
            // CheckRegistration calls the wizard with both flags false.
            EditorInterop.ShowRegistrationWizard(true, false);
            OnPropertyChanged("ShowLicensedItems");
        }

        private ICommand _PurchaseCamtasiaCommand;
        public ICommand PurchaseCamtasiaCommand
        {
            get
            {
                return _PurchaseCamtasiaCommand ?? (_PurchaseCamtasiaCommand = new RelayCommand(PurchaseCamtasia, () => true));
            }
        }

        private void PurchaseCamtasia()
        {
            EditorInterop.ShowRegistrationWizard(false, true);
            OnPropertyChanged("ShowLicensedItems");
        }

        #endregion

        #region Welcome Window

        public IWelcomeWindowViewService WelcomeWindowViewService { get; set; } = null;
        /// <summary>
        /// Shows the welcome window as a modal dialog centred on the main window. The view service
        /// is assigned before UpdateTutorialsPageAvailable runs, because that method calls
        /// ReloadTutorials on it.
        /// </summary>
        public void ShowWelcomeWindow()
        {
            WelcomeWindowViewService = new WelcomeWindow()
            {
                ViewModel = this,
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            
            UpdateTutorialsPageAvailable();
            WelcomeWindowViewService.ShowDialog();
        }

        /// <summary>
        /// Closes the welcome window and then drops the reference so that a new one can be created
        /// later.
        /// </summary>
        private void WelcomeWindow_Closed(object sender, EventArgs e)
        {
            WelcomeWindowViewService.Close();
            WelcomeWindowViewService = null;
        }

        /// <summary>
        /// Written when the connection probe completes. It starts false, so tutorials count as
        /// unavailable until the first probe succeeds.
        /// </summary>
        private bool _AreTutorialsAvailable = false;
        public bool AreTutorialsAvailable
        {
            get { return _AreTutorialsAvailable; }
            set { _AreTutorialsAvailable = value; OnPropertyChanged("AreTutorialsAvailable"); }
        }

        private ICommand _WelcomeWindowNewProjectCommand;
        private ICommand _WelcomeWindowNewRecordingCommand;
        private ICommand _WelcomeWindowOpenProjectCommand;
        private ICommand _WelcomeWindowOpenRecentProjectCommand;
        private ICommand _UpdateTutorialsPageAvailableCommand;
        private IConnectionStrategy _ConnectionStrategy;

        /// <summary>
        /// Resolved through the URL launcher gate on every read.
        /// </summary>
        public string WelcomeWindowTutorialsUrl => UrlLauncherGate.GetRedirectUrl(UrlLauncherTarget.kTutorial);
        /// <summary>
        /// Builds a new single-page collection on every get, so each read returns a fresh instance.
        /// </summary>
        public ObservableCollection<Uri> TutorialsPages => new ObservableCollection<Uri>() { new Uri(UrlLauncherGate.GetRedirectUrl(UrlLauncherTarget.kTutorial)) };

        public ICommand WelcomeWindowNewProjectCommand
        {
            get
            {
                return _WelcomeWindowNewProjectCommand ?? (_WelcomeWindowNewProjectCommand = new RelayCommand(WelcomeWindowNewProject, () => true));
            }
        }

        private void WelcomeWindowNewProject()
        {
            // The welcome window's service takes NewProject as the action to run as it closes.
            WelcomeWindowViewService.DoActionAndClose(() => NewProject());
        }

        public ICommand WelcomeWindowNewRecordingCommand
        {
            get
            {
                return _WelcomeWindowNewRecordingCommand ?? (_WelcomeWindowNewRecordingCommand = new RelayCommand(WelcomeWindowNewRecording, () => true));
            }
        }

        private void WelcomeWindowNewRecording()
        {
            // The main window is minimized first so that it is out of the way when the recorder
            // starts.
            if (Application.Current.MainWindow != null)
            {
                Application.Current.MainWindow.WindowState = WindowState.Minimized;
            }

            WelcomeWindowViewService.DoActionAndClose(() => LaunchRecorder());
        }

        public ICommand WelcomeWindowOpenProjectCommand
        {
            get
            {
                return _WelcomeWindowOpenProjectCommand ?? (_WelcomeWindowOpenProjectCommand = new RelayCommand(WelcomeWindowOpenProject, () => true));
            }
        }

        private void WelcomeWindowOpenProject()
        {
            // The welcome window closes only when a file was actually chosen; cancelling the
            // picker leaves it open.
            if (OpenProject())
            {
                WelcomeWindowViewService.DoActionAndClose(null);
            }
        }

        public ICommand WelcomeWindowOpenRecentProjectCommand
        {
            get
            {
                return _WelcomeWindowOpenRecentProjectCommand ?? (_WelcomeWindowOpenRecentProjectCommand = new RelayCommand(WelcomeWindowOpenRecentProject, () => true));
            }
        }

        /// <summary>
        /// The view service knows which recent item is selected and opens it.
        /// </summary>
        private void WelcomeWindowOpenRecentProject()
        {
            WelcomeWindowViewService.OpenSelectedRecentProject();
        }

        /// <summary>
        /// Awaits the connection probe and publishes the result to AreTutorialsAvailable.
        /// </summary>
        public async Task UpdateTutorialAvailabilityAsync()
        {
            AreTutorialsAvailable = await _ConnectionStrategy.IsConnectionAvailableAsync();
        }

        public void UpdateTutorialsPageAvailable()
        {
            // The probe is started without waiting. ReloadTutorials on the next line may run
            // before it finishes and see the previous availability value.
            UpdateTutorialAvailabilityAsync().NonAwaited();
            WelcomeWindowViewService.ReloadTutorials();
        }

        public ICommand UpdateTutorialsPageAvailableCommand => _UpdateTutorialsPageAvailableCommand ?? (_UpdateTutorialsPageAvailableCommand = new RelayCommand(UpdateTutorialsPageAvailable, () => true));

        private ICommand _WelcomeWindowCloseCommand;

        public ICommand WelcomeWindowCloseCommand => _WelcomeWindowCloseCommand ?? (_WelcomeWindowCloseCommand = new RelayCommand(WelcomeWindowClose, () => true));

        private void WelcomeWindowClose()
        {
            WelcomeWindowViewService.Close();
        }



        #endregion


        #region Play Menu Stuff

        /// <summary>
        /// Native config stores durations in milliseconds while the preferences dialog works in
        /// seconds: 1500 becomes 1.5 on the way in, and 1.5 becomes 1500 on the way out.
        /// </summary>
        private const double _millisecondsPerSecond = 1000;

        private ICommand _StepBackwardCommand;
        public ICommand StepBackwardCommand
        {
            get
            {
                return _StepBackwardCommand ?? (_StepBackwardCommand = new RelayCommand(StepBackward, CanStepBackward));
            }
        }

        /// <summary>
        /// Stepping back needs the playhead inside the timeline range and past frame 0.
        /// </summary>
        private bool CanStepBackward()
        {
            return CanSeekPreview() && TimelineVM != null && TimelineVM.CurrentFrame > 0;
        }

        private bool CanSeekPreview()
        {
            // True when the current frame lies in the closed range from 0 to Duration.
            return TimelineVM.CurrentFrame >= 0 && TimelineVM.CurrentFrame <= TimelineVM.Duration;
        }

        private void StepBackward()
        {
            EditorInterop.StepBack();
        }

        private ICommand _StopPlaybackAndReturnCommand;
        public ICommand StopPlaybackAndReturnCommand
        {
            get
            {
                return _StopPlaybackAndReturnCommand ?? (_StopPlaybackAndReturnCommand = new RelayCommand(StopPreviewAndSeekToStartingPoint));
            }
        }

        private void StopPreviewAndSeekToStartingPoint()
        {
            // Ignored while playback controls are disabled.
            if (EnabledState.ArePlaybackControlsEnabled)
                ((IPlayerProvider)EditorInterop).PlayFromPreviousStartTime();
        }

        private ICommand _PlayPauseCommand;
        public ICommand PlayPauseCommand
        {
            get
            {
                return _PlayPauseCommand ?? (_PlayPauseCommand = new RelayCommand(PlayPause, () => ((IPlayerProvider)EditorInterop).CanPlayPause()));
            }
        }

        /// <summary>
        /// Chooses pause or play from the timeline's own playing flag, so the command toggles.
        /// Without a timeline it does nothing.
        /// </summary>
        private void PlayPause()
        {
            if (TimelineVM == null)
            {
                return;
            }

            if (TimelineVM.IsPlaying)
            {
                ((IPlayerProvider)EditorInterop).Pause();
            }
            else
            {
                ((IPlayerProvider)EditorInterop).Play();
            }
        }

        private ICommand _StepForwardCommand;
        public ICommand StepForwardCommand
        {
            get
            {
                return _StepForwardCommand ?? (_StepForwardCommand = new RelayCommand(StepForward, CanStepForward));
            }
        }

        private bool CanStepForward()
        {
            // With Duration 300, frame 299 can step forward but frame 300 cannot.
            return CanSeekPreview() && TimelineVM != null && TimelineVM.CurrentFrame < TimelineVM.Duration;
        }

        private void StepForward()
        {
            EditorInterop.StepForward();
        }

        private ICommand _PreviousMediaCommand;
        public ICommand PreviousMediaCommand
        {
            get
            {
                // The media jump commands reuse the step predicates: previous media needs a frame
                // after 0, and next media needs a frame before Duration.
                return _PreviousMediaCommand ?? (_PreviousMediaCommand = new RelayCommand(PreviousMedia, CanStepBackward));
            }
        }

        private void PreviousMedia()
        {
            EditorInterop.PreviousMedia(false);
        }

        private ICommand _NextMediaCommand;
        public ICommand NextMediaCommand
        {
            get
            {
                return _NextMediaCommand ?? (_NextMediaCommand = new RelayCommand(NextMedia, CanStepForward));
            }
        }

        private void NextMedia()
        {
            EditorInterop.NextMedia(false);
        }

        private ICommand _NextMediaShiftCommand;
        public ICommand NextMediaShiftCommand
        {
            get
            {
                // The Shift variants pass true where the plain commands pass false.
                return _NextMediaShiftCommand ?? (_NextMediaShiftCommand = new RelayCommand(() => EditorInterop.NextMedia(true), CanStepForward));
            }
        }

        private ICommand _PreviousMediaShiftCommand;
        public ICommand PreviousMediaShiftCommand
        {
            get
            {
                return _PreviousMediaShiftCommand ?? (_PreviousMediaShiftCommand = new RelayCommand(() => EditorInterop.PreviousMedia(true), CanStepBackward));
            }
        }

        #endregion

        #region Help Menu Stuff

        private ICommand _OpenGettingStartedProjectCommand;
        public ICommand OpenGettingStartedProjectCommand
        {
            get { return _OpenGettingStartedProjectCommand ?? (_OpenGettingStartedProjectCommand = new RelayCommand(OpenGettingStartedProject, () => true)); }
        }

        /// <summary>
        /// The starter project's path comes from the program info gate, and the file is opened
        /// through the normal OpenProject path.
        /// </summary>
        private void OpenGettingStartedProject()
        {
            OpenProject(ProgramInfoInterop.GetGettingStartedProjectPath());
        }

        private bool IsGettingStartedProjectOpened()
        {
            return EditorInterop.IsGettingStartedProjectLoaded();
        }

        private ICommand _ShowWelcomeWindowCommand;
        public ICommand ShowWelcomeWindowCommand
        {
            get
            { return _ShowWelcomeWindowCommand ?? (_ShowWelcomeWindowCommand = new RelayCommand(ShowWelcomeWindow, () => true)); }
        }

        private ICommand _TutorialsCommand;
        public ICommand TutorialsCommand
        {
            get { return _TutorialsCommand ?? (_TutorialsCommand = new RelayCommand(() => UrlLauncherGate.LaunchTutorials(), () => true)); }
        }

        private ICommand _TechSupportCommand;
        public ICommand TechSupportCommand
        {
            get { return _TechSupportCommand ?? (_TechSupportCommand = new RelayCommand(() => EditorInterop.OpenTechSupport(), () => true)); }
        }

        private ICommand _FeedbackCommand;
        public ICommand FeedbackCommand
        {
            get { return _FeedbackCommand ?? (_FeedbackCommand = new RelayCommand(() => UrlLauncherGate.LaunchFeedback(), () => true)); }
        }

        private ICommand _RegisterCommand;
        public ICommand RegisterCommand
        {
            get { return _RegisterCommand ?? (_RegisterCommand = new RelayCommand(() => UrlLauncherGate.LaunchRegister(), () => true)); }
        }

        private ICommand _KeyLookupCommand;
        public ICommand KeyLookupCommand
        {
            get { return _KeyLookupCommand ?? (_KeyLookupCommand = new RelayCommand(() => UrlLauncherGate.LaunchKeyLookup(), () => true)); }
        }

        private ICommand _ObsaDexHomeCommand;
        public ICommand ObsaDexHomeCommand
        {
            get { return _ObsaDexHomeCommand ?? (_ObsaDexHomeCommand = new RelayCommand(() => UrlLauncherGate.LaunchObsaDexHome(), () => true)); }
        }

        private ICommand _CamtasiaHomeCommand;
        public ICommand CamtasiaHomeCommand
        {
            get { return _CamtasiaHomeCommand ?? (_CamtasiaHomeCommand = new RelayCommand(() => UrlLauncherGate.LaunchCamtasiaHome(), () => true)); }
        }

        private ICommand _ObsaDexProductsCommand;
        public ICommand ObsaDexProductsCommand
        {
            get { return _ObsaDexProductsCommand ?? (_ObsaDexProductsCommand = new RelayCommand(() => UrlLauncherGate.LaunchObsaDexProducts(), () => true)); }
        }

        private ICommand _TellAFriendCommand;
        public ICommand TellAFriendCommand
        {
            get { return _TellAFriendCommand ?? (_TellAFriendCommand = new RelayCommand(() => UrlLauncherGate.LaunchTellAFriend(), () => true)); }
        }

        private ICommand _OpenAboutCommand;
        public ICommand OpenAboutCommand
        {
            get { return _OpenAboutCommand ?? (_OpenAboutCommand = new RelayCommand(() => OpenAbout(), () => true)); }
        }

        private ICommand _OpenEditingDimensionsCommand;
        public ICommand OpenEditingDimensionsCommand
        {
            get { return _OpenEditingDimensionsCommand ?? (_OpenEditingDimensionsCommand = new RelayCommand(() => EditorInterop.EditingDimensions(), () => true)); }
        }

        private ICommand _HotkeysCommand;
        public ICommand HotkeysCommand
        {
            get { return _HotkeysCommand ?? (_HotkeysCommand = new RelayCommand(() => UrlLauncherGate.LaunchHotkeys(), () => true)); }
        }

        private ICommand _ToggleCanvasSnappingCommand;
        public ICommand ToggleCanvasSnappingCommand
        {
            get { return _ToggleCanvasSnappingCommand ?? (_ToggleCanvasSnappingCommand = new RelayCommand(delegate { CanvasSnapping = !CanvasSnapping; }, () => true)); }
        }

        private ICommand _CheckForUpdatesCommand;
        public ICommand CheckForUpdatesCommand
        {
            // The menu command passes true, while the parameterless overload used elsewhere passes
            // false.
            get { return _CheckForUpdatesCommand ?? (_CheckForUpdatesCommand = new RelayCommand(delegate { CheckForUpdates(true); }, () => true)); }
        }

        public bool ExposeCheckForUpdatesCommand
        {
            // Hidden in either special engine mode, and otherwise shown only when the engine has
            // update checks enabled. ApplyPreferenceDlgSettings re-announces it after preferences
            // change.
            get { return !EditorInterop.IsLectoraMode() && !EditorInterop.IsSteamMode() && EditorInterop.IsCheckForUpdatesEnabled(); }
        }

        private void OpenAbout()
        {
            EditorInterop.OpenAbout();
        }

        #endregion

        #region Tools Menu Stuff

        /// <summary>
        /// The main window state from before the first recorder launch. Null means nothing is
        /// pending; BringWindowToFront consumes and clears it.
        /// </summary>
        public WindowState? PreRecordingWindowState { get; set; }

        private ICommand _launchRecorderCommand;
        public ICommand LaunchRecorderCommand
        {
            get { return _launchRecorderCommand ?? (_launchRecorderCommand = new RelayCommand(LaunchRecorder, () => true)); }
        }

        /// <summary>
        /// Prepares the editor and starts the external recorder. Later launches keep the first
        /// saved window state until BringWindowToFront clears it.
        /// </summary>
        public void LaunchRecorder()
        {
            if (!PreRecordingWindowState.HasValue)
            {
                PreRecordingWindowState = MainWindowState;
            }
            ToolManager.EndCurrentTool();
            Pause();
            // A separately hosted canvas is minimized along with any preview window.
            if (!ShowCanvasInMainWindow)
            {
                MinimizeDetachedCanvas();
            }
            if (PreviewManager.PreviewInstance.IsPreviewing)
            {
                PreviewManager.PreviewInstance.MinimizePreview();
            }
            // The main window is minimized only if the recorder actually started. If the starter
            // project was open, it is replaced with a new project.
            if (RecorderHelper.LaunchRecorder(EditorInterop.GetProgramInfoGate().GetRecorderPath()))
            {
                MainWindowState = WindowState.Minimized;

                if (IsGettingStartedProjectOpened())
                {
                    NewProject();
                }
            }
        }

        private ICommand _cleanupLibraryCommand;
        public ICommand CleanupLibraryCommand
        {
            get
            {
                return _cleanupLibraryCommand ?? (_cleanupLibraryCommand = new RelayCommand(CleanupLibrary, () => true));
            }
        }

        private void CleanupLibrary()
        {
            EditorInterop.CleanupLibrary();
        }

        private ICommand _openAutoSaveFolderCommand;

        public ICommand OpenAutoSaveFolderCommand => _openAutoSaveFolderCommand 
                                                     ?? (_openAutoSaveFolderCommand = new RelayCommand(OpenAutoSaveFolder, () => true));

        private void OpenAutoSaveFolder()
        {
            EditorInterop.OpenAutoSaveFolder();
        }

        /// <summary>
        /// The native tips value that means every tip is on. 0 means none, and any other value is a
        /// mix.
        /// </summary>
        private const int NATIVE_TIPS_ALL_ENABLED = int.MaxValue;

        /// <summary>
        /// Combines the native tips value with the general config setting into one tri-state
        /// answer. It returns true only when both say all and false only when both say none; any
        /// mix or disagreement gives null, for example native 0 with config All.
        /// </summary>
        private bool? GetShowAllTips()
        {
            var setShowAllTips = EditorInterop.GetNativeConfigIntValue(NativeConfigType.TipsEnabled);
            bool? shouldShowAllTips;

            if(setShowAllTips == NATIVE_TIPS_ALL_ENABLED)
            {
                shouldShowAllTips = true;
            }
            else if(setShowAllTips == 0)
            {
                shouldShowAllTips = false;
            }
            else
            {
                shouldShowAllTips = null;
            }

            var tipsEnabled = Config.GeneralConfig.GetTipsEnabled();

            if(shouldShowAllTips == null || tipsEnabled == TipsEnabled.Any)
            {
                return null;
            }

            if(shouldShowAllTips == true && tipsEnabled == TipsEnabled.All)
            {
                return true;
            }

            if(shouldShowAllTips == false && tipsEnabled == TipsEnabled.None)
            {
                return false;
            }

            return null;
        }

        /// <summary>
        /// Writes both stores so that GetShowAllTips afterwards returns the same answer:
        /// int.MaxValue with All, or 0 with None.
        /// </summary>
        private void SetShowAllTips(bool enabled)
        {
            EditorInterop.SetNativeConfigIntValue(NativeConfigType.TipsEnabled, enabled ? NATIVE_TIPS_ALL_ENABLED : 0);
            Config.GeneralConfig.SetAllTips(enabled);
        }

        /// <summary>
        /// Copies native config into six argument objects, shows the preferences dialog modally,
        /// and writes the values back only when the dialog returns true.
        /// </summary>
        private void LaunchPreferencesDialog()
        {
            var programChoices = new ProgramArgs
            {
                TransitionFullOverlap = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.TransitionOverlap),
                AutoApplySmartFocus = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.SmartFocusAutoApply),
                LockSmartFocusToMaxScale = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.SmartFocusLockToMax),
                MirrorWaveform = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.EnableMirroredWaveform),
                EnableAutoStitch = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.EnableAutoStitch),
                SendUsageData = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.SendUsageData),
                AutoSaveEnabled = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.EnableAutosave),
                AutoSaveDuration = EditorInterop.GetNativeConfigIntValue(NativeConfigType.AutosaveDuration),
                OpenAutoSaveFolderCommand = OpenAutoSaveFolderCommand
            };

            var timingChoices = new TimingArgs
            {
                TransitionDuration = EditorInterop.GetNativeConfigIntValue(NativeConfigType.TransitionDuration) / _millisecondsPerSecond,
                ImageDuration = EditorInterop.GetNativeConfigIntValue(NativeConfigType.ImageDuration) / _millisecondsPerSecond,
                CalloutDuration = EditorInterop.GetNativeConfigIntValue(NativeConfigType.CalloutDuration) / _millisecondsPerSecond,
                AnimationDuration = EditorInterop.GetNativeConfigIntValue(NativeConfigType.AnimationDuration) / _millisecondsPerSecond,
                ProductionPreviewDuration = EditorInterop.GetNativeConfigIntValue(NativeConfigType.ProductionPreviewDuration) / _millisecondsPerSecond,
                CaptionsDuration = EditorInterop.GetNativeConfigIntValue(NativeConfigType.CaptionsDuration) / _millisecondsPerSecond
            };

            var partnersChoices = new PartnersArgs
            {
                PowerPointPromptAfterRecording = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.PowerPointImportAfterRecording),
                PowerPointSlideNotesImportChoice = (PowerPointSlideNotesImportType)EditorInterop.GetNativeConfigIntValue(NativeConfigType.PowerPointNoteImportChoice),
                MobileSharingConnectionName = EditorInterop.GetNativeConfigStringValue(NativeConfigType.MobileSharingConnection),
                MobileSharingTempDirectory = EditorInterop.GetNativeConfigStringValue(NativeConfigType.MobileSharingTemporaryDirectory),
                GoogleDriveTempDirectory = EditorInterop.GetNativeConfigStringValue(NativeConfigType.GoogleDriveTemporaryDirectory),
            };

            var hotkeyChoices = new HotkeyArgs
            {
                CalloutGesture = EditorInterop.GetNativeConfigStringValue(NativeConfigType.CalloutKey),
                AnimationGesture = EditorInterop.GetNativeConfigStringValue(NativeConfigType.AnimationKey),
                CaptionGesture = EditorInterop.GetNativeConfigStringValue(NativeConfigType.CaptionKey),
                TransitionGesture = EditorInterop.GetNativeConfigStringValue(NativeConfigType.TransitionKey),
                MarkerGesture = EditorInterop.GetNativeConfigStringValue(NativeConfigType.MarkerKey),
                QuizGesture = EditorInterop.GetNativeConfigStringValue(NativeConfigType.QuizKey),
                SplitGesture = EditorInterop.GetNativeConfigStringValue(NativeConfigType.SplitMediaKey),
                ExtendFrameGesture = EditorInterop.GetNativeConfigStringValue(NativeConfigType.ExtendFrameKey)
            };

            var canvasChoices = new CanvasArgs
            {
                CanvasDefaultDimension = (ProjectDimensionType) EditorInterop.GetNativeConfigIntValue(NativeConfigType.CanvasSizeChoice),
                CanvasWidth = EditorInterop.GetNativeConfigIntValue(NativeConfigType.CanvasWidth),
                CanvasHeight = EditorInterop.GetNativeConfigIntValue(NativeConfigType.CanvasHeight)
            };

            var advancedChoices = new AdvancedArgs
            {
                AllowUpgradeCheck = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.EnableWebUpdateChecks),
                DaysBetweenCheck = EditorInterop.GetNativeConfigIntValue(NativeConfigType.DaysBetweenUpdateChecks),
                PromptToCheck = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.PromptToCheckForUpdates),
                UseGPUScaling = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.UseGPUScaling),
                UseGPUDecoding = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.UseGPUDecoding),
                CopyAssetsToLibrary = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.CopyAssetsToLibrary),
                CleanupLibraryCommand = CleanupLibraryCommand,
                TempDataStoreDirectory = EditorInterop.GetNativeConfigStringValue(NativeConfigType.TemporaryDataStoreDirectory),
                ShowAdvancedToolTips = Config.GeneralConfig.ShowAdvancedToolTips,
                ShowAllTips = GetShowAllTips()
            };

            // The dialog also gets the engine and the URL gate directly, for actions it performs
            // itself.
            var dlgPreferences = new PreferencesDialog(programChoices, timingChoices, partnersChoices, hotkeyChoices, canvasChoices, advancedChoices, EditorInterop, UrlLauncherGate);
            // A cancelled dialog returns here, so nothing from it is written.
            if (!ReusableDialog.ShowModal(dlgPreferences))
            {
                return;
            }

            var userChoices = dlgPreferences.ProgramChoices();
            // Debug.Assert checks only in debug builds. In release builds a null result would fail
            // on its first property read.
            Debug.Assert(userChoices != null);

            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.TransitionOverlap, userChoices.TransitionFullOverlap);
            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.SmartFocusAutoApply, userChoices.AutoApplySmartFocus);
            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.SmartFocusLockToMax, userChoices.LockSmartFocusToMaxScale);
            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.EnableMirroredWaveform, userChoices.MirrorWaveform);
            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.EnableAutoStitch, userChoices.EnableAutoStitch);
            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.SendUsageData, userChoices.SendUsageData);
            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.EnableAutosave, userChoices.AutoSaveEnabled);
            EditorInterop.SetNativeConfigIntValue(NativeConfigType.AutosaveDuration, userChoices.AutoSaveDuration);

            var timingChoice = dlgPreferences.TimingChoices();
            Debug.Assert(timingChoice != null);

            // The int cast truncates: 1.2345 seconds becomes 1234 milliseconds, not 1235.
            EditorInterop.SetNativeConfigIntValue(NativeConfigType.TransitionDuration, (int)(timingChoice.TransitionDuration * _millisecondsPerSecond));
            EditorInterop.SetNativeConfigIntValue(NativeConfigType.ImageDuration, (int)(timingChoice.ImageDuration * _millisecondsPerSecond));
            EditorInterop.SetNativeConfigIntValue(NativeConfigType.CalloutDuration, (int)(timingChoice.CalloutDuration * _millisecondsPerSecond));
            EditorInterop.SetNativeConfigIntValue(NativeConfigType.AnimationDuration, (int)(timingChoice.AnimationDuration * _millisecondsPerSecond));
            EditorInterop.SetNativeConfigIntValue(NativeConfigType.ProductionPreviewDuration, (int)(timingChoice.ProductionPreviewDuration * _millisecondsPerSecond));
            EditorInterop.SetNativeConfigIntValue(NativeConfigType.CaptionsDuration, (int)(timingChoice.CaptionsDuration * _millisecondsPerSecond));

            var partnersChoice = dlgPreferences.PartnersChoices();
            Debug.Assert(partnersChoice != null);

            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.PowerPointImportAfterRecording, partnersChoice.PowerPointPromptAfterRecording);
            // Enum choices round-trip through their integer values in native config.
            EditorInterop.SetNativeConfigIntValue(NativeConfigType.PowerPointNoteImportChoice, (int)partnersChoice.PowerPointSlideNotesImportChoice);
            EditorInterop.SetNativeConfigStringValue(NativeConfigType.MobileSharingConnection, partnersChoice.MobileSharingConnectionName);
            EditorInterop.SetNativeConfigStringValue(NativeConfigType.MobileSharingTemporaryDirectory, partnersChoice.MobileSharingTempDirectory);
            EditorInterop.SetNativeConfigStringValue(NativeConfigType.GoogleDriveTemporaryDirectory, partnersChoice.GoogleDriveTempDirectory);

            var hotkeyChoice = dlgPreferences.HotkeyChoices();
            Debug.Assert(hotkeyChoice != null);

            EditorInterop.SetNativeConfigStringValue(NativeConfigType.CalloutKey, hotkeyChoice.CalloutGesture);
            EditorInterop.SetNativeConfigStringValue(NativeConfigType.AnimationKey, hotkeyChoice.AnimationGesture);
            EditorInterop.SetNativeConfigStringValue(NativeConfigType.CaptionKey, hotkeyChoice.CaptionGesture);
            EditorInterop.SetNativeConfigStringValue(NativeConfigType.TransitionKey, hotkeyChoice.TransitionGesture);
            EditorInterop.SetNativeConfigStringValue(NativeConfigType.MarkerKey, hotkeyChoice.MarkerGesture);
            EditorInterop.SetNativeConfigStringValue(NativeConfigType.QuizKey, hotkeyChoice.QuizGesture);
            EditorInterop.SetNativeConfigStringValue(NativeConfigType.SplitMediaKey, hotkeyChoice.SplitGesture);
            EditorInterop.SetNativeConfigStringValue(NativeConfigType.ExtendFrameKey, hotkeyChoice.ExtendFrameGesture);

            var canvasChoice = dlgPreferences.CanvasChoices();
            Debug.Assert(canvasChoice != null);

            EditorInterop.SetNativeConfigIntValue(NativeConfigType.CanvasSizeChoice, (int) canvasChoice.CanvasDefaultDimension);
            EditorInterop.SetNativeConfigIntValue(NativeConfigType.CanvasWidth, canvasChoice.CanvasWidth);
            EditorInterop.SetNativeConfigIntValue(NativeConfigType.CanvasHeight, canvasChoice.CanvasHeight);

            var advancedChoice = dlgPreferences.AdvancedChoices();
            Debug.Assert(advancedChoice != null);

            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.EnableWebUpdateChecks, advancedChoice.AllowUpgradeCheck);
            EditorInterop.SetNativeConfigIntValue(NativeConfigType.DaysBetweenUpdateChecks, advancedChoice.DaysBetweenCheck);
            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.PromptToCheckForUpdates, advancedChoice.PromptToCheck);
            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.UseGPUScaling, advancedChoice.UseGPUScaling);
            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.UseGPUDecoding, advancedChoice.UseGPUDecoding);
            EditorInterop.SetNativeConfigBoolValue(NativeConfigType.CopyAssetsToLibrary, advancedChoice.CopyAssetsToLibrary);
            EditorInterop.SetNativeConfigStringValue(NativeConfigType.TemporaryDataStoreDirectory, advancedChoice.TempDataStoreDirectory);
            Config.GeneralConfig.ShowAdvancedToolTips = advancedChoice.ShowAdvancedToolTips;
            // A null ShowAllTips (mixed) leaves both tip stores exactly as they were.
            if (advancedChoice.ShowAllTips.HasValue)
            {
                SetShowAllTips(advancedChoice.ShowAllTips.Value);
            }

            // Native config is already updated at this point; this pushes the changes into the
            // live UI objects.
            ApplyPreferenceDlgSettings(userChoices);
        }

        /// <summary>
        /// Applies preference changes to running components: the waveform style on the timeline,
        /// hotkeys reloaded in two places, and the update-check menu visibility.
        /// </summary>
        public void ApplyPreferenceDlgSettings(ProgramArgs programChoices)
        {
            TimelineVM.DrawDoubleSidedWaveforms = programChoices.MirrorWaveform;
            HotkeyManager.UpdateHotkeys();
            ToolManager.ToolPanelAnimationsManager.UpdateHotkeys();
            OnPropertyChanged(nameof(ExposeCheckForUpdatesCommand));
        }

        private ICommand _LaunchPreferencesDialogCommand;
        public ICommand LaunchPreferencesDialogCommand
        {
            get { return _LaunchPreferencesDialogCommand ?? (_LaunchPreferencesDialogCommand = new RelayCommand(LaunchPreferencesDialog, () => true)); }
        }

        private ICommand _ToggleNarrationRecordingCommand;
        public ICommand ToggleNarrationRecordingCommand
        {
            get
            {
                return _ToggleNarrationRecordingCommand ?? (_ToggleNarrationRecordingCommand = new RelayCommand(ToggleNarrationRecording, () => true));
            }
        }

        /// <summary>
        /// Switches to the narration tool first if it isn't current, then toggles recording through
        /// its own command.
        /// </summary>
        private void ToggleNarrationRecording()
        {
            if (ToolManager.CurrentTool?.ToolMode != ToolMode.kNarration)
            {
                SwitchToTool(ToolMode.kNarration);
            }

            ToolManager.NarrationVM.ToggleIsRecordingCommand.Execute(null);
        }

        private ICommand _AddLastUsedTransitionCommand;
        public ICommand AddLastUsedTransitionCommand
        {
            get
            {
                return _AddLastUsedTransitionCommand ?? (_AddLastUsedTransitionCommand = new RelayCommand(AddLastUsedTransition));
            }
        }

        /// <summary>
        /// Does nothing when no transition has been applied yet.
        /// </summary>
        private void AddLastUsedTransition()
        {
            var transitionVM = ToolManager.TransitionManager.GetLastAppliedTransition();

            if (transitionVM != null)
            {
                // Reuses the transition's own command, passing its internal name as the command
                // parameter.
                transitionVM.AddTransitionToSelectedMediaCommand.Execute(transitionVM.InternalName);
            }
        }

        private ICommand _AddLastUsedCalloutCommand;
        public ICommand AddLastUsedCalloutCommand
        {
            get
            {
                return _AddLastUsedCalloutCommand ?? (_AddLastUsedCalloutCommand = new RelayCommand(() => EditorInterop.GetTimelineGate().AddLastUsedCalloutToTimeline()));
            }
        }
        #endregion

        #region IDragState Members

        // Representing drag states
        public bool CanDropFromExplorer => !IsInternalDrag && EnabledState.IsDragDropEnabled;

        /// <summary>
        /// The enabled state feeds CanDropFromExplorer, so its change is re-raised here.
        /// </summary>
        private void OnEnabledStateChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("CanDropFromExplorer");
        }

        /// <summary>
        /// True while any of the six internal drag kinds is active. Explorer drops are refused
        /// during such a drag.
        /// </summary>
        public bool IsInternalDrag => IsCalloutDragging || IsMediaDragging || IsAssetDragging
                                      || IsEffectDragging || IsTransitionDragging || IsAnimationDragging;

        private bool _IsCalloutDragging;
        /// <summary>
        /// Callout drags are reported to the engine as media drags. The finish call reads
        /// CalloutDropped, so a drop must set that flag before this one goes false.
        /// </summary>
        public bool IsCalloutDragging
        {
            get { return _IsCalloutDragging; }
            set
            {
                if (_IsCalloutDragging == value)
                    return;
                _IsCalloutDragging = value;
                if (_IsCalloutDragging)
                    EditorInterop.MediaDragStarted();
                else
                    EditorInterop.MediaDragFinished(CalloutDropped);
                OnPropertyChanged("IsCalloutDragging");
                OnPropertyChanged("CanDropFromExplorer");
                OnPropertyChanged("IsMediaDragDrop");
                // Raised after all property notifications, so event handlers already see the
                // updated derived values.
                OnIsCalloutDraggingChanged(EventArgs.Empty);
            }
        }

        private bool _CalloutDropped;
        /// <summary>
        /// Read once, by MediaDragFinished, when IsCalloutDragging becomes false.
        /// </summary>
        public bool CalloutDropped
        {
            get { return _CalloutDropped; }
            set
            {
                SetProperty(ref _CalloutDropped, value, nameof(CalloutDropped));
            }
        }

        public event EventHandler IsCalloutDraggingChanged;
        protected virtual void OnIsCalloutDraggingChanged(EventArgs e)
        {
            if (IsCalloutDraggingChanged != null)
                IsCalloutDraggingChanged(this, e);
        }

        private bool _IsMediaDragging;
        /// <summary>
        /// Mirrors IsCalloutDragging. MediaDropped must be set before the drag flag is cleared so
        /// that the engine receives the right outcome.
        /// </summary>
        public bool IsMediaDragging
        {
            get { return _IsMediaDragging; }
            set
            {
                if (_IsMediaDragging == value)
                    return;
                _IsMediaDragging = value;
                if (_IsMediaDragging)
                    EditorInterop.MediaDragStarted();
                else
                    EditorInterop.MediaDragFinished(MediaDropped);
                OnPropertyChanged("IsMediaDragging");
                OnPropertyChanged("CanDropFromExplorer");
                OnPropertyChanged("IsMediaDragDrop");
                OnIsMediaDraggingChanged(EventArgs.Empty);
            }
        }

        private bool _MediaDropped;
        public bool MediaDropped
        {
            get { return _MediaDropped; }
            set
            {
                SetProperty(ref _MediaDropped, value, nameof(MediaDropped));
            }
        }

        public event EventHandler IsMediaDraggingChanged;
        protected virtual void OnIsMediaDraggingChanged(EventArgs e)
        {
            if (IsMediaDraggingChanged != null)
                IsMediaDraggingChanged(this, e);
        }

        private bool _IsAssetDragging;
        /// <summary>
        /// Here the engine is notified before the field changes, whereas the callout and media
        /// setters store the field first.
        /// </summary>
        public bool IsAssetDragging
        {
            get { return _IsAssetDragging; }
            set
            {
                if (_IsAssetDragging == value)
                    return;

                if (value)
                {
                    EditorInterop.AssetDragStarted();
                }
                else
                {
                    // AssetDropped is read at this moment, so it must already reflect the drop.
                    EditorInterop.AssetDragFinished(AssetDropped);
                }
                
                _IsAssetDragging = value;
                OnPropertyChanged("IsAssetDragging");
                OnPropertyChanged("CanDropFromExplorer");
                OnPropertyChanged("IsMediaDragDrop");
                OnIsAssetDraggingChanged(EventArgs.Empty);
            }
        }

        private bool _AssetDropped;
        public bool AssetDropped
        {
            get { return _AssetDropped; }
            set
            {
                SetProperty(ref _AssetDropped, value, nameof(AssetDropped));
            }
        }

        public event EventHandler IsAssetDraggingChanged;
        protected virtual void OnIsAssetDraggingChanged(EventArgs e)
        {
            if (IsAssetDraggingChanged != null)
                IsAssetDraggingChanged(this, e);
        }

        private bool _IsExplorerDragOverWindow;
        /// <summary>
        /// The change event fires only when SetProperty reports an actual change.
        /// </summary>
        public bool IsExplorerDragOverWindow
        {
            get { return _IsExplorerDragOverWindow; }
            set
            {
                if (SetProperty(ref _IsExplorerDragOverWindow, value, nameof(IsExplorerDragOverWindow)))
                {
                    OnIsExplorerDragOverWindowChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler IsExplorerDragOverWindowChanged;
        protected virtual void OnIsExplorerDragOverWindowChanged(EventArgs e)
        {
            if (IsExplorerDragOverWindowChanged != null)
                IsExplorerDragOverWindowChanged(this, e);
        }

        private bool _IsTransitionDragging;
        /// <summary>
        /// Transition drags make no engine call. Only CanDropFromExplorer is re-raised.
        /// </summary>
        public bool IsTransitionDragging
        {
            get { return _IsTransitionDragging; }
            set
            {
                if (SetProperty(ref _IsTransitionDragging, value, nameof(IsTransitionDragging)))
                {
                    OnPropertyChanged("CanDropFromExplorer");
                }
            }
        }

        private bool _IsAnimationDragging;
        /// <summary>
        /// Reports animation drags to the engine. Animations are not part of IsMediaDragDrop, so
        /// that property is not re-raised here.
        /// </summary>
        public bool IsAnimationDragging
        {
            get { return _IsAnimationDragging; }
            set
            {
                if (_IsAnimationDragging == value)
                    return;

                _IsAnimationDragging = value;
                if (_IsAnimationDragging)
                    EditorInterop.AnimationDragStarted();
                else
                    EditorInterop.AnimationDragFinished(AnimationDropped);
                OnPropertyChanged("IsAnimationDragging");
                OnPropertyChanged("CanDropFromExplorer");
                OnIsAnimationDraggingChanged(EventArgs.Empty);
            }
        }

        private bool _AnimationDropped;
        public bool AnimationDropped
        {
            get { return _AnimationDropped; }
            set
            {
                SetProperty(ref _AnimationDropped, value, nameof(AnimationDropped));
            }
        }

        public event EventHandler IsAnimationDraggingChanged;
        protected virtual void OnIsAnimationDraggingChanged(EventArgs e)
        {
            if (IsAnimationDraggingChanged != null)
                IsAnimationDraggingChanged(this, e);
        }

        private bool _IsEffectDragging;
        /// <summary>
        /// The engine receives DragEffectType when the drag starts, so that value must be set
        /// before this flag goes true.
        /// </summary>
        public bool IsEffectDragging
        {
            get { return _IsEffectDragging; }
            set
            {
                if (_IsEffectDragging == value)
                    return;

                _IsEffectDragging = value;
                if (_IsEffectDragging)
                    EditorInterop.EffectDragStarted(DragEffectType);
                else
                    EditorInterop.EffectDragFinished(EffectDropped);
                OnPropertyChanged("IsEffectDragging");
                OnPropertyChanged("CanDropFromExplorer");
                OnIsEffectDraggingChanged(EventArgs.Empty);
            }
        }

        private bool _EffectDropped;
        public bool EffectDropped
        {
            get { return _EffectDropped; }
            set
            {
                SetProperty(ref _EffectDropped, value, nameof(EffectDropped));
            }
        }

        /// <summary>
        /// True only for media, callout and asset drags, a subset of IsInternalDrag.
        /// </summary>
        public bool IsMediaDragDrop => (IsMediaDragging || IsCalloutDragging || IsAssetDragging);

        public event EventHandler IsEffectDraggingChanged;
        protected virtual void OnIsEffectDraggingChanged(EventArgs e)
        {
            if (IsEffectDraggingChanged != null)
                IsEffectDraggingChanged(this, e);
        }

        private EffectType _DragEffectType;
        public EffectType DragEffectType
        {
            get { return _DragEffectType; }
            set
            {
                SetProperty(ref _DragEffectType, value, nameof(DragEffectType));
            }
        }

        private CannedAnimationType _DragCannedAnimationType;
        public CannedAnimationType DragCannedAnimationType
        {
            get { return _DragCannedAnimationType; }
            set
            {
                SetProperty(ref _DragCannedAnimationType, value, nameof(DragCannedAnimationType));
            }
        }

        #endregion

        #region ITimelineContainer Members

        /// <summary>
        /// The two audio-editing handlers copy the flag between the timeline and the properties
        /// panel in each direction.
        /// </summary>
        private void TimelineAudioEditingChanged(object sender, EventArgs e)
        {
            PropertiesVM.AudioEditingMode = TimelineVM.IsAudioEditing;
        }

        private void PropertiesAudioEditingChanged(object sender, EventArgs e)
        {
            TimelineVM.IsAudioEditing = PropertiesVM.AudioEditingMode;
        }

        public void ChangeMediaViewOnAddingEffect(EffectType effectType)
        {
            PropertiesVM.ChangeMediaViewOnAddingEffect(effectType);
        }

        /// <summary>
        /// Opens the properties panel before switching the quiz tab, so focus lands on a visible
        /// control.
        /// </summary>
        public void SwitchQuizTabAndSetFocus(QuizTabType quizTabType)
        {
            IsPanelOpen = true;
            PropertiesVM.SwitchQuizTabAndSetFocus(quizTabType);
        }

        public void SetFocusOnMarkerName()
        {
            IsPanelOpen = true;
            PropertiesVM.SetFocusOnMarkerName();
        }

        public void FocusLastQuestionInQuiz()
        {
            PropertiesVM.FocusLastQuestionInQuiz();
        }

        public bool IsEditAllAnimationsEnabled()
        {
            return PropertiesVM.EditAllAnimations;
        }

        public void ToggleProperties()
        {
            IsPanelOpen = !IsPanelOpen;
        }

        #endregion

        #region Properties

        private ICommand _TogglePropertiesCommand;
        public ICommand TogglePropertiesCommand
        {
            get { return _TogglePropertiesCommand ?? (_TogglePropertiesCommand = new RelayCommand(ToggleProperties, () => true)); }
        }

        //Determines whether the expandable properties panel is expanded or collapsed
        bool _isPanelOpen;
        /// <summary>
        /// Whether the expandable properties panel is open. Opening it sends an analytics signal,
        /// and its value is saved to config in CleanUp.
        /// </summary>
        public bool IsPanelOpen
        {
            get { return _isPanelOpen; }
            set
            {
                if (_isPanelOpen == value)
                    return;
                _isPanelOpen = value;
                // The signal method returns when the panel is closed, so only openings are
                // reported.
                SignalTrackerbirdForOpeningTabViaPropertiesButton();
                OnPropertyChanged("IsPanelOpen");
            }
        }

        /// <summary>
        /// Restored from config in Initialize and written back in CleanUp.
        /// </summary>
        GridLength _ToolPanelWidth;
        public GridLength ToolPanelWidth
        {
            get { return _ToolPanelWidth; }
            set { SetProperty(ref _ToolPanelWidth, value, nameof(ToolPanelWidth)); }
        }

        GridLength _TimelineHeight;
        public GridLength TimelineHeight
        {
            get { return _TimelineHeight; }
            set { SetProperty(ref _TimelineHeight, value, nameof(TimelineHeight)); }
        }

        public void TriggerUpdateActiveAnimations()
        {
            TimelineVM.TriggerUpdateActiveAnimations();
        }

        private void IsPropertiesOpenHandler(object sender, IsPropertiesOpenEventArgs args)
        {
            // The engine asks through event arguments and reads the answer from them after the
            // handler returns.
            args.IsShowingProperties = IsPanelOpen;
        }

        private void IdentitySignInStateChangedHandler(object sender, IdentitySignInStateChangedEventArgs args)
        {
            IsSignedIn = args.IsSignedIn;
            SignedInAs = args.SignedInAs;
        }

        /// <summary>
        /// The engine signals a menu change; the recent lists are rebuilt and the media bin is
        /// shown.
        /// </summary>
        private void MenuItemChangeHandler(object sender, MenuItemChangedEventArgs arg)
        {
            UpdateRecentProjects();
            UpdateRecentRecordings();
            ShowMediaBin();
        }

        private void ExplorerDroppedHandler(object sender, EventArgs arg)
        {
            BringWindowToFront();
        }

        /// <summary>
        /// Only the captions feature has a bound property here. Other feature names are ignored.
        /// </summary>
        private void FeatureUpdateHandler(object sender, FeatureUpdateEventArgs args)
        {
            if (args.FeatureName.Equals(FeatureName.Captions.ToString()))
            {
                OnPropertyChanged("IsCaptionsFeatureEnabled");
            }
        }

        private void IncompatibleFeaturesFoundOnExportingHandler(object sender, IncompatibleFeaturesFoundEventArgs args)
        {
            // The OK result is written back into the arguments so that the engine can decide
            // whether to carry on with the export.
            args.IsOKClicked = ReusableDialog.ShowModal(new IncompatibleFeaturesDlg(args, EditorInterop.GetUrlLauncherGate()));
        }

        private void IncompatibleFeaturesFoundOnOpeningHandler(object sender, IncompatibleFeaturesFoundEventArgs args)
        {
            ReusableDialog.ShowModal(new IncompatibleFeaturesDlg(args, EditorInterop.GetUrlLauncherGate()));
        }

        private ReusableDialog _NoiseRemovalProgressDlg;
        /// <summary>
        /// Drives the noise-profile progress dialog. kStart shows it modally and blocks inside this
        /// handler; kProgress and kStop arrive while it is open and are posted to the dispatcher. A
        /// false dialog result, as from a user cancel, stops the generation.
        /// </summary>
        private void NoiseRemovalProgressUpdateHandler(object sender, ProgressUpdateEventArgs e)
        {
            if (e.UpdateType == ProgressUpdateType.kStart)
            {
                _NoiseRemovalProgressDlg = new ReusableDialog(new ProgressDialogContent(Resources.IDS_Effect_Audio_NoiseRemoval, Resources.IDS_NoiseRemoval_GeneratingProfile))
                {
                    Owner = Application.Current.MainWindow
                };

                var dialogResult = _NoiseRemovalProgressDlg.ShowDialog();
                if (dialogResult == false)
                {
                    EditorInterop.CancelNoiseProfileGeneration();
                }

                // The field is cleared after the dialog closes, so progress posts that arrive late
                // find null and are skipped.
                _NoiseRemovalProgressDlg = null;
                ForceLostFocusBehavior.SetFocusToWindow(Application.Current.MainWindow);
            }
            else if(e.UpdateType == ProgressUpdateType.kProgress)
            {
                // Posted with BeginInvoke because the dialog can only be touched on the UI thread.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (_NoiseRemovalProgressDlg != null)
                    {
                        ((ProgressDialogViewModel)_NoiseRemovalProgressDlg.ViewModel).Progress = e.Progress;
                    }
                }));
            }
            else if (e.UpdateType == ProgressUpdateType.kStop)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (_NoiseRemovalProgressDlg != null)
                    {
                        // Setting DialogResult closes a modal WPF window. It is set only when no
                        // result exists yet, so a cancel the user already chose is not
                        // overwritten.
                        if (!_NoiseRemovalProgressDlg.DialogResult.HasValue)
                        {
                            _NoiseRemovalProgressDlg.DialogResult = true;
                        }
                    }
                }));
            }
        }

        private void IsEditAllAnimationsEnabledHandler(object sender, IsEditAllAnimationsEnabledEventArgs e)
        {
            // Answers the engine's query through the event arguments.
            e.Result = PropertiesVM.EditAllAnimations;
        }

        private void TogglePropertiesHandler(object sender, EventArgs e)
        {
            ToggleProperties();
        }

        private void ProjectFileNameChangedHandler(object sender, ProjectFileNameChangedEventArgs args)
        {
            // The recovery flag is set before the file name.
            TimelineVM.IsRecoveryFile = args.IsRecoveryFile;
            TimelineVM.ProjectFileName = args.ProjectFileName;
        }

        private void ShowMessageBoxHandler(object sender, ShowMessageBoxEventArgs e)
        {

            // The engine's message type is mapped to a standard icon, and the message is shown in
            // the shared dialog, owned by the main window and visible in the taskbar.
            MessageBoxImage messageBoxImage = MessageBoxTypeHelper.MessageBoxImageFromType(e.MessageType);
            Window messageBoxDialog = new ReusableDialog(new MessageBoxContent(UrlLauncherGate, e.Message, messageBoxImage, e.ShowSupportLink))
            {
                Owner = Application.Current.MainWindow,
                ShowInTaskbar = true
            };
            messageBoxDialog.ShowDialog();
        }

        private void ShowContextMenuHander(object sender, ShowContextMenuEventArgs e)
        {
            // Opens the context menu by setting IsOpen. Menu choices other than these two show
            // nothing.
            switch(e.MenuChoice)
            {
                case ContextMenuType.kPlayerView:
                    var showPlayerViewMenu =  new UI.PlayerViewContextMenu(this)
                    {
                        IsOpen = true
                    };
                    break;
                case ContextMenuType.kMedia:
                    var showMediaMenu = new UI.MediaContextMenu(this)
                    {
                        IsOpen = true
                    };
                    break;
            }
        }

        /// <summary>
        /// The engine's project gate asks for a load, which goes through the normal guarded
        /// OpenProject.
        /// </summary>
        private void ProjectLoadRequestHandler(object sender, ProjectLoadRequestEventArgs e)
        {
            OpenProject(e.ProjectFullPathToLoad);
        }

        private void ShowQuizPreviewWndHandler(object sender, ShowQuizPreviewWndEventArgs e)
        {
            QuizPreview.ShowQuizPreview(e.strURL);
        }

        /// <summary>
        /// Shows the editing-dimensions dialog and writes the results back into the engine's
        /// arguments. AcceptedChanges is true only when DialogResult is true; a null or false
        /// result gives false.
        /// </summary>
        private void ShowEditingDimensionsDlgHandler(object sender, EditingDimensionsDlgArgs args)
        {
            var dlgDimensions = new EditingDimensionsDlg(
                EditorInterop.GetEditingDimensionsDlgGate(),
                EditorInterop.GetUrlLauncherGate(),
                args.MaintainAspectRatio,
                args.IsTimelineEmpty
            );
            var dlg = new ReusableDialog(dlgDimensions)
            {
                Owner = Application.Current.MainWindow
            };
            dlg.ShowDialog();

            args.MaintainAspectRatio = dlgDimensions.GetMaintainAspectRatio();
            args.AcceptedChanges = dlg.DialogResult.HasValue && dlg.DialogResult.Value;
        }

        #endregion

        /// <summary>
        /// The constructor only stores dependencies. The tool manager stays lazy until Initialize
        /// reads Value; everything else waits for Initialize as well.
        /// </summary>
        public MainWindowViewModel(IEditorInterop editorInterop, TimelineViewModel timelineVM, PropertiesPanelViewModel propertiesPanelVM, IFeatureManager featureManager, CommandLineParser cmdLineParser, IEnabledState enabledState, HotkeyManager hotkeyManager, IDispatcherService dispatcherService, Lazy<IToolManager> toolManager)
        {
            _containerToolManager = toolManager;
            EditorInterop = editorInterop;
            TimelineVM = timelineVM;
            PropertiesVM = propertiesPanelVM;
            FeatureManager = featureManager;
            StartUpCommands = cmdLineParser;
            EnabledState = enabledState;
            HotkeyManager = hotkeyManager;
            DispatcherService = dispatcherService;
        }

        /// <summary>
        /// Must run once before use. Config is created before anything that reads it, ToolManager
        /// is resolved before the timeline and properties panels are wired, and engine events are
        /// subscribed last. Dispose removes those subscriptions.
        /// </summary>
        public void Initialize()
        {
            ProgramInfoInterop = EditorInterop.GetProgramInfoGate();
            UrlLauncherGate = EditorInterop.GetUrlLauncherGate();
            FeatureManager.AddFeature(FeatureName.Captions.ToString(), true);
            Config = new EditorConfig(ProgramInfoInterop);

            SplashScreenHelper.ShowText(SplashMessage.LoadingToolManager);
            // The container's tool manager, built on this view model and initialized by ToolsInitializer.
            ToolManager = (ToolManager)_containerToolManager.Value;
            SplashScreenHelper.ShowText(SplashMessage.InitializingToolManager);

            TimelineVM.SetToolManager(ToolManager);
            TimelineVM.SetDragState(this);
            TimelineVM.SetPropertiesState(this);
            TimelineVM.SetMainWindowCommandProvider(this);
            PropertiesVM.SetPropertiesState(this);
            PropertiesVM.Config = Config;
            TimelineVM.Config = Config;

            // Config was assigned a few lines above, so the null-conditionals here never take
            // their fallback.
            IsPanelOpen = Config?.GeneralConfig.ShowPropertiesPanel ?? false;
            // The marker flag comes first and the quiz flag second, so the timeline resumes
            // whichever editing state CleanUp saved.
            TimelineVM.SetIsParameterEditing(
                Config?.GeneralConfig.ShowEditingState.Equals(ParameterEditingType.Marker) ?? false,
                Config?.GeneralConfig.ShowEditingState.Equals(ParameterEditingType.Quiz) ?? false);
            ToolPanelWidth = Config.GeneralConfig.ToolPanelWidth;
            TimelineHeight = Config.GeneralConfig.TimelineHeight;

            TimelineVM.TransitionManager = ToolManager.TransitionManager;
            PropertiesVM.CalloutManager = ToolManager.CalloutManager;
            PropertiesVM.CalloutManager.InitializeDefaultCallout();

            SplashScreenHelper.ShowText(SplashMessage.LoadingShareManager);
            ShareManager = new ShareManager(EditorInterop, ToolManager, EnabledState);

            RecentProjects = new ObservableCollection<FullPathAsFileName>();
            RecentRecordings = new ObservableCollection<string>();
            // The change handler is attached to this first collection. Later replacements announce
            // themselves through their own setters.
            RecentProjects.CollectionChanged += OnRecentProjectsChanged;
            UpdateRecentProjects();
            UpdateRecentRecordings();

            SplashScreenHelper.ShowText(SplashMessage.LoadingSettings);
            LoadSettings();

            SplashScreenHelper.ShowText(SplashMessage.PreparingConnections);
            // Each subscription here has a matching removal in Dispose.
            FeatureManager.UpdateFeature += FeatureUpdateHandler;
            EditorInterop.IsPropertiesOpen += IsPropertiesOpenHandler;
            EditorInterop.IdentitySignInStateChanged += IdentitySignInStateChangedHandler;
            EditorInterop.MenuItemChangeUpdate += MenuItemChangeHandler;
            EditorInterop.ZoomToFit += ZoomToFitHandler;
            EditorInterop.PopupClose += PopupCloseHandler;
            EditorInterop.ForceLostFocus += ForceLostFocusHandler;
            EditorInterop.NoiseRemovalProgressUpdate += NoiseRemovalProgressUpdateHandler;
            EditorInterop.IsEditAllAnimationsEnabled += IsEditAllAnimationsEnabledHandler;
            EditorInterop.ProjectFileNameChanged += ProjectFileNameChangedHandler;
            EditorInterop.ToggleProperties += TogglePropertiesHandler;
            EditorInterop.ExplorerDropped += ExplorerDroppedHandler;
            EditorInterop.ShowMessageBox += ShowMessageBoxHandler;
            EditorInterop.ShowContextMenu += ShowContextMenuHander;
            EditorInterop.CanvasZoomUpdated += CanvasZoomUpdateHandler;
            EditorInterop.ShowQuizPreviewWnd += ShowQuizPreviewWndHandler;

            var editingDimensionsGate = EditorInterop.GetEditingDimensionsDlgGate();
            if (editingDimensionsGate != null)
            {
                editingDimensionsGate.ShowEditingDimensionsDlg += ShowEditingDimensionsDlgHandler;
            }

            TimelineVM.IsAudioEditingChanged += TimelineAudioEditingChanged;
            PropertiesVM.AudioEditingModeChanged += PropertiesAudioEditingChanged;

            ProjectCompatibilityInterop = EditorInterop.GetProjectCompatibilityGate();
            if (ProjectCompatibilityInterop != null)
            {
                ProjectCompatibilityInterop.IncompatibleFeaturesFoundOnExporting += IncompatibleFeaturesFoundOnExportingHandler;
                ProjectCompatibilityInterop.IncompatibleFeaturesFoundOnOpening += IncompatibleFeaturesFoundOnOpeningHandler;
            }

            ShowWelcomeWindowOnLaunch = EditorInterop.GetNativeConfigBoolValue(NativeConfigType.ShowWelcomeWindowOnLaunch);
            // A connection strategy that probes a fixed address; UpdateTutorialAvailabilityAsync
            // uses it.
            _ConnectionStrategy = new WebClientConnectionStrategy(NeverTranslateNS.NeverTranslateClass.NeverTranslate("https://www.vendor.example"));
            EnabledState.EnabledStateChanged += OnEnabledStateChanged;

            ToolManager.LibraryVM?.LoadLibrary();

            // Passes the modal-loading preference to the engine's project gate.
            // OpenProject(string) reads the same config flag to choose its load path.
            EditorInterop.GetProjectGate()?.SetLoadProjectsModally(Config?.GeneralConfig.LoadProjectsModally ?? false);
            EditorInterop.GetProjectGate().ProjectLoadRequest += ProjectLoadRequestHandler;

            // A default directory given on the command line is stored in native config.
            if (!string.IsNullOrWhiteSpace(StartUpCommands.m_strLectoraDefaultDir))
            {
                EditorInterop.SetNativeConfigStringValue(NativeConfigType.LectoraDefaultDirectory, StartUpCommands.m_strLectoraDefaultDir);
            }
        }

        /// <summary>
        /// Runs once the editor window is shown: the panels learn that start-up is over.
        /// </summary>
        public void DoStartupTasksAfterEditorWndInit()
        {
            ToolManager.StartupComplete();
        }

        public TimelineViewModel GetTimelineViewModel()
        {
            return TimelineVM;
        }

        /// <summary>
        /// Item changes in RecentProjects raise the same three notifications as replacing the
        /// collection.
        /// </summary>
        private void OnRecentProjectsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyRecentProjectsChanged();
        }

        private void NotifyRecentProjectsChanged()
        {
            OnPropertyChanged("RecentProjects");
            OnPropertyChanged("FullPathRecentProjects");
            OnPropertyChanged("RecentProjectsAvailable");
        }

        private void ZoomToFitHandler(object sender, EventArgs e)
        {
            if (TimelineVM != null && TimelineVM.ZoomToFitCommand != null)
            {
                // Deferred through the current thread's dispatcher at Render priority instead of
                // running inline inside the engine's event.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() => { TimelineVM.ZoomToFitCommand.Execute(null); }));
            }
        }

        private void PopupCloseHandler(object sender, EventArgs e)
        {
            PopupStaysOpenOnClickBehavior.ClosePopupsIfNecessary(false);
        }

        /// <summary>
        /// When focus is forced away from the canvas, it goes to whichever window currently hosts
        /// the canvas. For any other handle it goes to the main window.
        /// </summary>
        private void ForceLostFocusHandler(object sender, ForceLostFocusEventArgs e)
        {
            if (e.Hwnd == GetCanvasObject())
            {
                if (UndockedCanvasWindowActive)
                {
                    ForceLostFocusBehavior.SetFocusToWindow(_UndockCanvasWindow);
                }
                else if (FullscreenActive)
                {
                    ForceLostFocusBehavior.SetFocusToWindow(_FullscreenWindow);
                }
                else
                { 
                    ForceLostFocusBehavior.SetFocusToWindow(Application.Current.MainWindow);
                }
            }
            else
            {
                ForceLostFocusBehavior.SetFocusToWindow(Application.Current.MainWindow);
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Also reached from the finalizer with false. Both paths unsubscribe the same handlers.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        ~MainWindowViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Removes the handlers attached in Initialize. The engine's subscriptions are skipped when
        /// EditorInterop is null, and each gate is fetched again and checked for null.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (EditorInterop != null)
            {
                FeatureManager.UpdateFeature -= FeatureUpdateHandler;
                EditorInterop.IsPropertiesOpen -= IsPropertiesOpenHandler;
                EditorInterop.IdentitySignInStateChanged -= IdentitySignInStateChangedHandler;
                EditorInterop.MenuItemChangeUpdate -= MenuItemChangeHandler;
                EditorInterop.ZoomToFit -= ZoomToFitHandler;
                EditorInterop.PopupClose -= PopupCloseHandler;
                EditorInterop.ForceLostFocus -= ForceLostFocusHandler;
                EditorInterop.NoiseRemovalProgressUpdate -= NoiseRemovalProgressUpdateHandler;
                EditorInterop.IsEditAllAnimationsEnabled -= IsEditAllAnimationsEnabledHandler;
                EditorInterop.ProjectFileNameChanged -= ProjectFileNameChangedHandler;
                EditorInterop.ExplorerDropped -= ExplorerDroppedHandler;
                EditorInterop.CanvasZoomUpdated -= CanvasZoomUpdateHandler;
                EditorInterop.ToggleProperties -= TogglePropertiesHandler;
                EditorInterop.ShowMessageBox -= ShowMessageBoxHandler;
                EditorInterop.ShowContextMenu -= ShowContextMenuHander;
                EditorInterop.ShowQuizPreviewWnd -= ShowQuizPreviewWndHandler;
                var projectGate = EditorInterop.GetProjectGate();
                if (projectGate != null)
                {
                    projectGate.ProjectLoadRequest -= ProjectLoadRequestHandler;
                }

                var editingDimensionsGate = EditorInterop.GetEditingDimensionsDlgGate();
                if (editingDimensionsGate != null)
                {
                    editingDimensionsGate.ShowEditingDimensionsDlg -= ShowEditingDimensionsDlgHandler;
                }
            }

            if (ProjectCompatibilityInterop != null)
            {
                ProjectCompatibilityInterop.IncompatibleFeaturesFoundOnExporting -= IncompatibleFeaturesFoundOnExportingHandler;
                ProjectCompatibilityInterop.IncompatibleFeaturesFoundOnOpening -= IncompatibleFeaturesFoundOnOpeningHandler;
            }

            if (TimelineVM != null)
            {
                TimelineVM.IsAudioEditingChanged -= TimelineAudioEditingChanged;
            }

            if (PropertiesVM != null)
            {
                PropertiesVM.AudioEditingModeChanged -= PropertiesAudioEditingChanged;
            }

            if (EnabledState != null)
            {
                EnabledState.EnabledStateChanged -= OnEnabledStateChanged;
            }
        }
        #endregion

        #region IMainWindowViewModel Members
        public IEditorInterop EditorInterop { get; set; }
        
        public IProgramInfoInterop ProgramInfoInterop { get; set; }

        public IUrlLauncherGate UrlLauncherGate { get; set; }

        public IProjectCompatibilityGate ProjectCompatibilityInterop { get; set; }
        
        public IFeatureManager FeatureManager { get; set; }
        public CommandLineParser StartUpCommands { get; set; }

        public bool MainWindowHwndSet { get; set; }

        public ShareManager ShareManager { get; private set; }
        
        /// <summary>
        /// Resolved once in Initialize and cached in ToolManager.
        /// </summary>
        private readonly Lazy<IToolManager> _containerToolManager;
        public ToolManager ToolManager { get; private set; }

        public IEnabledState EnabledState { get; private set; }

        public HotkeyManager HotkeyManager { get; private set; }
     
        public IDispatcherService DispatcherService { get; }

        private TimelineViewModel _TimelineVM;
        public TimelineViewModel TimelineVM
        {
            get { return _TimelineVM; }
            set { SetProperty(ref _TimelineVM, value, "TimelineVM"); }
        }

        private PropertiesPanelViewModel _PropertiesVM;
        public PropertiesPanelViewModel PropertiesVM
        {
            get { return _PropertiesVM; }
            set { SetProperty(ref _PropertiesVM, value, "PropertiesVM"); }
        }

        /// <summary>
        /// Null until Initialize has set ToolManager.
        /// </summary>
        public MediaBinViewModel MediaBinVM => ToolManager?.MediaBinVM;

        public LibraryViewModelBase LibraryVM => ToolManager?.LibraryVM;

        /// <summary>
        /// Notifies only when the reference changes, and then raises all three recent-project
        /// properties.
        /// </summary>
        public ObservableCollection<FullPathAsFileName> RecentProjects
        {
            get { return _recentProjects; }
            private set
            {
                if (_recentProjects == value) 
                    return;
                _recentProjects = value;
                NotifyRecentProjectsChanged();
            }
        }

        public ObservableCollection<string> FullPathRecentProjects
        {
            get { return _fullPathRecentProjects; }
            private set
            {
                if (_fullPathRecentProjects == value)
                    return;
                _fullPathRecentProjects = value;
                NotifyRecentProjectsChanged();
            }
        }

        /// <summary>
        /// True when the display list exists and has at least one entry.
        /// </summary>
        public bool RecentProjectsAvailable => (_recentProjects != null && _recentProjects.Any());

        public ObservableCollection<string> RecentRecordings
        {
            get { return _recentRecordings; }
            set
            {
                if (SetProperty(ref _recentRecordings, value, "RecentRecordings"))
                {
                    OnPropertyChanged("RecentRecordingsAvailable");
                }
            }
        }

        public bool RecentRecordingsAvailable => RecentRecordings != null && RecentRecordings.Any();

        /// <summary>
        /// Raises no change notification, so it should be set once, before bindings read from it.
        /// </summary>
        private EditorConfig _Config;
        public EditorConfig Config
        {
            get { return _Config; }
            set
            {
                if (_Config == value)
                    return;
                _Config = value;
            }
        }

        private bool _isMobileConnectEnabled;
        public bool IsMobileConnectEnabled
        {
            get { return _isMobileConnectEnabled; }
            set
            {
                SetProperty(ref _isMobileConnectEnabled, value, "IsMobileConnectEnabled");
            }
        }

        public bool IsOneDriveAvailable => EditorInterop.IsOneDriveAvailable();

        private bool _isSignedIn;
        public bool IsSignedIn
        {
            get { return _isSignedIn; }
            set { SetProperty(ref _isSignedIn, value, "IsSignedIn"); }
        }

        private string _signedInAs;

        public string SignedInAs
        {
            get { return _signedInAs; }
            set { SetProperty(ref _signedInAs, value, "SignedInAs"); }
        }

        public MediaTypes RecentRecordingType => MediaTypes.kTreatAsAudioVideo;

        public bool IsCaptionsFeatureEnabled => FeatureManager.IsFeatureEnabled(FeatureName.Captions.ToString());

        /// <summary>
        /// The window bounds live in Config.WindowPositionConfig, so Config.Save in CleanUp saves
        /// them. Like Height, Top, Left and MainWindowState, this needs Config to exist.
        /// </summary>
        public double Width
        {
            get { return Config.WindowPositionConfig.Width; }
            set
            {
                if (Config.WindowPositionConfig.Width == value)
                    return;
                Config.WindowPositionConfig.Width = value;
                OnPropertyChanged("Width");
            }
        }

        public double Height
        {
            get { return Config.WindowPositionConfig.Height; }
            set
            {
                if (Config.WindowPositionConfig.Height == value)
                    return;
                Config.WindowPositionConfig.Height = value;
                OnPropertyChanged("Height");
            }
        }

        public double Top
        {
            get { return Config.WindowPositionConfig.Top; }
            set
            {
                if (Config.WindowPositionConfig.Top == value)
                    return;
                Config.WindowPositionConfig.Top = value;
                OnPropertyChanged("Top");
            }
        }

        public double Left
        {
            get { return Config.WindowPositionConfig.Left; }
            set
            {
                if (Config.WindowPositionConfig.Left == value)
                    return;
                Config.WindowPositionConfig.Left = value;
                OnPropertyChanged("Left");
            }
        }

        /// <summary>
        /// Also changed by LaunchRecorder and BringWindowToFront.
        /// </summary>
        public WindowState MainWindowState
        {
            get { return Config.WindowPositionConfig.WndState; }
            set
            {
                if (Config.WindowPositionConfig.WndState == value)
                    return;
                Config.WindowPositionConfig.WndState = value;
                OnPropertyChanged("MainWindowState");
            }
        }

        private bool _showWelcomeWindowOnLaunch;
        /// <summary>
        /// Writes through to native config on change, so the welcome-window choice persists without
        /// a separate save.
        /// </summary>
        public bool ShowWelcomeWindowOnLaunch
        {
            get { return _showWelcomeWindowOnLaunch; }
            set
            {
                if (_showWelcomeWindowOnLaunch == value)
                    return;
                _showWelcomeWindowOnLaunch = value;
                EditorInterop.SetNativeConfigBoolValue(NativeConfigType.ShowWelcomeWindowOnLaunch, value);
                OnPropertyChanged("ShowWelcomeWindowOnLaunch");
            }
        }
        #endregion
        #region IMainWindowEventProcessor

        public bool IsEditingText()
        {
            return EditorInterop.IsEditingText();
        }
        #endregion

        public bool RecoverUnsavedProject { get; internal set; }

        /// <summary>
        /// Stores the canvas metadata before the engine's close check, so a save made during that
        /// check includes it. Only if closing proceeds is the canvas brought back and the preview
        /// window closed.
        /// </summary>
        public bool CanClose()
        {
            ToolManager.EndCurrentTool();
            AddProjectMetaData();
            if (EditorInterop.CanClose())
            {
                if (!ShowCanvasInMainWindow)
                {
                    AttachCanvasAndCloseWindow();
                }
                PreviewManager.PreviewInstance.ClosePreviewWindow();
                return true;
            }

            return false;
        }

        private bool IsTimelineEmpty()
        {
            // Empty means that no track holds any media. A timeline with tracks but no media
            // counts as empty.
            return !TimelineVM.Tracks.Any(track => track.MediaList.Any());
        }

        /// <summary>
        /// Places the file on the timeline only if it is empty, then zooms the timeline to fit.
        /// </summary>
        private void AddMediaToEmptyTimeline(string fileName)
        {
            if (!IsTimelineEmpty())
                return;

            var fileNames = new List<string>();
            fileNames.Add(fileName);
            EditorInterop.SeekToEnd(false);
            EditorInterop.GetMediaBinGate().AddMediaToTimeline(fileNames);
            TimelineVM.ZoomToFitCommand.Execute(null);
        }

        private void AddMediaToBin(string fileName, bool fromRecorder = false)
        {
            EditorInterop.GetMediaBinGate().AddMediaToBin(new[] { fileName }, fromRecorder);
            ShowMediaBin();
        }

        /// <summary>
        /// Converts device-independent bounds to device pixels and accepts them only if both
        /// opposite corners lie within the same monitor. Rectangle.Contains excludes the right and
        /// bottom edges, so at scaling 1 on a 1920-pixel monitor, Left 0 with Width 1920 puts the
        /// right corner at 1920 and fails.
        /// </summary>
        private bool CheckPositionWithinMonitor(double left, double top, double width, double height)
        {
            double xScaling, yScaling;
            DPIHelper.GetDPI(out xScaling, out yScaling);

            var validCanvasLocation = false;
            var right = left + width;
            var bottom = top + height;

            foreach (var screen in System.Windows.Forms.Screen.AllScreens)
            {
                var monitor = screen.Bounds;
                // At scaling 1.5, Left 100 and Top 100 map to pixel (150, 150).
                if (monitor.Contains((int)(left * xScaling), (int)(top * yScaling))
                    && monitor.Contains((int)(right * xScaling), (int)(bottom * yScaling)))
                {
                    validCanvasLocation = true;
                }
            }
            return validCanvasLocation;
        }

        public void CheckForDefaultWindowPosition()
        {
            //If last known position was off-screen, reset to fill work area
            if (!CheckPositionWithinMonitor(Left, Top, Width, Height))
            {
                // Only the origin is moved and the window is maximized. The stored Width and
                // Height stay as they were.
                Top = SystemParameters.WorkArea.Top;
                Left = SystemParameters.WorkArea.Left;
                MainWindowState = WindowState.Maximized;
            }
            
        }

        /// <summary>
        /// Divides the stored bounds by the DPI scaling: a width of 1920 at 1.25 becomes 1536. Each
        /// call divides again, so it must run once per loaded set of bounds.
        /// </summary>
        public void AdjustMainWindowForDPI()
        {
            double xScaling, yScaling;
            DPIHelper.GetDPI(out xScaling, out yScaling);
            //Adjust Dimensions
            Width = Width / xScaling;
            Height = Height / yScaling;

            //Adjust Position
            Top = Top / yScaling;
            Left = Left / xScaling;
        }

        public void LoadSettings()
        {
            // Copies the mobile connection flag from config. SaveSettings writes it back.
            IsMobileConnectEnabled = Config.GeneralConfig.MobileAppServerEnabled;
        }

        public void SaveSettings()
        {
            Config.GeneralConfig.MobileAppServerEnabled = IsMobileConnectEnabled;
        }

        /// <summary>
        /// Detaches the panels from this window, lets the engine and tool manager clean up, then
        /// records panel, editing-state and layout settings and saves the config.
        /// </summary>
        public void CleanUp()
        {
            //Allow projects to be cleared so the memory can be cleaned up
            TimelineVM.ResetMainWindowInterfaces();
            PropertiesVM.ResetMainWindowInterfaces();

            //Save state of expanded properties panel to config
            EditorInterop.CleanUp();
            ToolManager.CleanUp();
            Config.GeneralConfig.ShowPropertiesPanel = IsPanelOpen;
            // Marker editing takes priority over quiz editing when both flags are set.
            Config.GeneralConfig.ShowEditingState = TimelineVM.IsMarkerEditing ? ParameterEditingType.Marker :
                                                    TimelineVM.IsQuizEditing ? ParameterEditingType.Quiz :
                                                    ParameterEditingType.Default;
            Config.GeneralConfig.ToolPanelWidth = ToolPanelWidth;
            Config.GeneralConfig.TimelineHeight = TimelineHeight;
            SaveSettings();
            Config.Save();
        }

        public void SetEditorWnd(IntPtr mainWindowHandle)
        {
            EditorInterop.SetEditorWnd(mainWindowHandle);
            // The flag records that the engine has been given the main window handle.
            MainWindowHwndSet = true;
        }

        public bool ShouldPlayGettingStartedProject()
        {
            // The starter project plays only if it hasn't played before and no existing file was
            // passed on the command line.
            return !EditorInterop.HasGettingStartedProjectPlayed() && !IsFilePassedOnCommandLine();
        }

        /// <summary>
        /// True only when a file name was given and that file exists.
        /// </summary>
        private bool IsFilePassedOnCommandLine()
        {
            if (StartUpCommands == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(StartUpCommands.m_strFileName))
            {
                return false;
            }

            if (!File.Exists(StartUpCommands.m_strFileName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true for a registered copy. Otherwise it returns false in one special engine
        /// mode or when the wizard returns false, and true when the wizard returns true.
        /// </summary>
        public bool CheckRegistration()
        {
            if (!EditorInterop.CheckRegistration())
            {
                if (EditorInterop.IsLectoraMode())
                    return false;

                // Unlicensed - offer to buy or ask if they want to try.
                if (!EditorInterop.ShowRegistrationWizard(false, false))
                    return false;

                OnPropertyChanged("ShowLicensedItems");
            }

            return true;
        }

        public void CheckForUpdates()
        {
            EditorInterop.CheckForUpdates(false);
        }

        public void CheckForUpdates(bool alwaysShow)
        {
            EditorInterop.CheckForUpdates(alwaysShow);
        }

        /// <summary>
        /// Forwards the host handle and size unchanged. AttachCanvas uses the sizes stored by the
        /// setters below instead.
        /// </summary>
        public void CreateCanvasObject(IntPtr hwndHost, int width, int height)
        {
            EditorInterop.CreateCanvasObject(hwndHost, width, height);
        }

        /// <summary>
        /// The main window's canvas host and its size, recorded by the two setters below and read
        /// by AttachCanvas.
        /// </summary>
        private IntPtr _MainWindowCanvasHost;
        private int _MainWindowCanvasHostWidth;
        private int _MainWindowCanvasHostHeight;

        public void SetMainWindowCanvasHost(IntPtr hwndHostMainWindow)
        {
            _MainWindowCanvasHost = hwndHostMainWindow;
        }

        public void SetMainWindowCanvasHostSize(int width, int height)
        {
            _MainWindowCanvasHostWidth = width;
            _MainWindowCanvasHostHeight = height;
        }

        public IntPtr GetCanvasObject()
        {
            // Returns IntPtr.Zero when there is no engine, so ForceLostFocusHandler's comparison
            // then matches only a zero handle.
            return EditorInterop?.GetCanvasObject() ?? IntPtr.Zero;
        }

        public void ResizeCanvasObject(int newWidth, int newHeight)
        {
            EditorInterop?.ResizeCanvasObject(newWidth, newHeight);
        }

        public void DropProjectOrZipFromExplorer(string filePath)
        {
            EditorInterop.DropProjectOrZipFromExplorer(filePath);
        }

        public void DropMediaFilesFromExplorer(string[] files)
        {
            TimelineVM.DropMediaFilesFromExplorer(files);
        }

        public void DropFromExplorerToLibrary(List<string> filePath, string destinationName)
        {
            EditorInterop.DropFromExplorerToLibrary(filePath, destinationName);
        }

        /// <summary>
        /// Restores the window state saved before a recording, unless it was Minimized, and
        /// otherwise un-minimizes. It then clears the saved state, activates the main window and
        /// restores a separately hosted canvas.
        /// </summary>
        public void BringWindowToFront()
        {
            if (PreRecordingWindowState != null && PreRecordingWindowState != WindowState.Minimized)
            {
                MainWindowState = PreRecordingWindowState.Value;
            }
            else if (MainWindowState == WindowState.Minimized)
            {
                    MainWindowState = WindowState.Normal;
            }

            PreRecordingWindowState = null;

            if (Application.Current?.MainWindow != null)
            {
                Application.Current.MainWindow.ShowInTaskbar = true;
                Application.Current.MainWindow.Activate();
            }

            if (!ShowCanvasInMainWindow)
            {
                RestoreDetachedCanvas();
            }
        }

        public void Pause()
        {
            if (TimelineVM == null)
            {
                return;
            }

            // Pauses only while playing, so a stopped timeline is left alone.
            if (TimelineVM.IsPlaying)
            {
                ((IPlayerProvider)EditorInterop).Pause();
            }
        }

        /// <summary>
        /// Sends the properties panel's opening signal, but only when the panel is open.
        /// </summary>
        public void SignalTrackerbirdForOpeningTabViaPropertiesButton()
        {
            if (!IsPanelOpen)
                return;
            PropertiesVM.SignalTrackerbirdForOpeningTabViaPropertiesButton();
        }

        /// <summary>
        /// Routes a file from the command line: a project extension opens the project, a .libzip
        /// file imports assets, and any other file counts as a recording. The window is brought to
        /// the front first, even when no file was given.
        /// </summary>
        public void ExecuteCommands(CommandLineParser commands)
        {
            BringWindowToFront();

            if (string.IsNullOrEmpty(commands.m_strFileName))
            {
                // Nothing to do
                return;
            }

            if (!File.Exists(commands.m_strFileName))
            {
                MessageBox.Show(
                    string.Format(Resources.IDS_Recording_File_Missing, commands.m_strFileName),
                    Resources.IDS_Title_Camtasia,
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                return;
            }

            if (OpenProjectHelper.HasValidProjectExtension(commands.m_strFileName))
            {
                OpenProject(commands.m_strFileName);
            }
            else if (HasValidLibzipExtension(commands.m_strFileName))
            {
                EditorInterop.GetAssetLibraryGate().ImportAssetsFromLibzip(commands.m_strFileName);
            }
            else
            {
                // Records the file as a recent recording. The existence result is ignored, since
                // File.Exists was already checked above.
                EditorInterop.UpdateRecentRecording(commands.m_strFileName);
                UpdateRecentRecordings();

                if (commands.m_bFromRecorder || commands.m_bPowerPointImport)
                {
                    // An import that did not come from the recorder gets flag "h" when produce was
                    // requested and flag "e" otherwise. That replaces any flag given on the
                    // command line.
                    if (commands.m_bPowerPointImport)
                    {
                        if (commands.m_bProduce)
                        {
                            commands.m_strFlag = NeverTranslateNS.NeverTranslateClass.NeverTranslate("h");
                        }
                        else
                        {
                            commands.m_strFlag = NeverTranslateNS.NeverTranslateClass.NeverTranslate("e");
                        }
                    }

                    // Flag "e" adds the file to the bin, and a recorder file also goes onto an
                    // empty timeline. Flag "h" produces it directly, and "b" only adds it to the
                    // bin; any other flag does nothing.
                    if (commands.m_strFlag == NeverTranslateNS.NeverTranslateClass.NeverTranslate("e"))
                    {
                        AddMediaToBin(commands.m_strFileName, commands.m_bFromRecorder);

                        if (commands.m_bFromRecorder)
                        {
                            AddMediaToEmptyTimeline(commands.m_strFileName);
                        }
                    }
                    else if (commands.m_strFlag == NeverTranslateNS.NeverTranslateClass.NeverTranslate("h"))
                    {
                        ProductionHelper.Produce(EditorInterop, () => EditorInterop.ProduceFile(commands.m_strFileName), false);
                    }
                    else if (commands.m_strFlag == NeverTranslateNS.NeverTranslateClass.NeverTranslate("b"))
                    {
                        AddMediaToBin(commands.m_strFileName);
                    }
                }
                else
                {
                    // Without recorder or import flags, the file goes into the bin and, if the
                    // timeline is empty, onto it.
                    AddMediaToBin(commands.m_strFileName);
                    AddMediaToEmptyTimeline(commands.m_strFileName);
                }
            }
        }
    }
}
