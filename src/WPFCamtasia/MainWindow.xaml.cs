using System;
using System.Linq;
using NeverTranslateNS;
using WPFCamtasia.DataTypes;
using WPFCommonFiles.DataTypes;
namespace WPFCamtasia
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Effects;
    using WPFCamtasia.CloudActions;
    using WPFCamtasia.Extensions;
    using WPFCamtasia.ShareUI;
    using WPFCamtasia.ToolPanel;
    using WPFCamtasia.UI;
    using WPFCamtasia.ViewModel;
    using WPFCommonControls.AttachedBehaviors;
    using WPFCommonFiles;
    using WPFCommonFiles.AttachedBehaviors;
    using WPFCommonFiles.Extensibility;
    using WPFCommonFiles.Extensibility.Contexts;
    using WPFCommonFiles.Helpers;
    using WPFCommonFiles.Interfaces;
    using WPFCommonFiles.Services;
    using WPFCamtasia.CommandLine;
    using WPFFeatureSwitching;
    using ObsaDex.ExtensibilityFramework.Composition;
    using WPFCommonViewModel.ViewModel;
    using WPFElementsRes.Properties;
    using WPFPropertiesPanel.PropertiesPanelUI;
    using WPFTimeline.TimelineUI;
    using Services;
    using WPFTimeline.ViewModel.ViewModelBase;

    /// <summary>
    /// MainWindow is the main display frame for the Camtasia UI,
    /// which hosts the Preview, Properties, and Timeline regions.
    /// </summary>
    public partial class MainWindow : IMainWindow
    {
        public MainWindow(
            IEditorInterop editorInterop,
            Timeline timelineUI,
            PropertiesPanel propertiesUI,
            IFeatureManager featureManager,
            CommandLineParser startupArgs,
            IEnabledState enabledState,
            HotkeyManager hotkeyManager,
            IDispatcherService dispatcherService,
            IMainWindowViewModel viewModel,
            IFeatureSwitchInteropManager featureSwitchInteropManager)
            : this(editorInterop, timelineUI, propertiesUI, featureManager, startupArgs, enabledState, hotkeyManager, dispatcherService, CamtasiaContextList.Instance, viewModel, featureSwitchInteropManager) 
        {}

        /// <summary>
        /// Order matters here: the view model is stored as DataContext before CreateJumpLists reads
        /// ViewModel.EditorInterop, and before InitializeComponent builds the bindings.
        /// </summary>
        public MainWindow(
            IEditorInterop editorInterop,
            Timeline timelineUI,
            PropertiesPanel propertiesUI,
            IFeatureManager featureManager,
            CommandLineParser startupArgs,
            IEnabledState enabledState,
            HotkeyManager hotkeyManager,
            IDispatcherService dispatcherService,
            IContextContainer contextContainer,
            IMainWindowViewModel viewModel,
            IFeatureSwitchInteropManager featureSwitchInteropManager)
        {
            // These setters raise no change notification, so the panels must be assigned before
            // InitializeComponent for the ElementName bindings to see them.
            TimelineUI = timelineUI;
            PropertiesUI = propertiesUI;
            ToolContainerUI = new ToolPanelContainer();
            SplashScreenHelper.ShowText(SplashMessage.LoadingMainWindowViewModel);
            // The container's view model, which the starter has already initialized.
            this.ViewModel = (MainWindowViewModel)viewModel;
            SplashScreenHelper.ShowText(SplashMessage.PreparingMainWindow);

            Closing += OnClosing;

            Deactivated += OnDeactivated;
            ContentRendered += OnContentRendered;
            InputManager.Current.PreProcessInput += OnPreProcessInput;
            CreateJumpLists();

            InitializeComponent();

            // Int32.MaxValue milliseconds keeps tooltips open for as long as the pointer stays
            // over them.
            ToolTipService.SetShowDuration(this, Int32.MaxValue);

            this.ViewModel.ProjectLoadStarted += ViewModelOnLoadProjectDialogShowing;
            this.ViewModel.ProjectLoadComplete += ViewModelOnLoadProjectDialogClosed;
            CamtasiaContextContainer = contextContainer;
            CamtasiaContextContainer.Add(ViewModel);
            CamtasiaContextContainer.Add(editorInterop);
            CamtasiaContextContainer.Add(new FeatureSwitchAppContext(featureSwitchInteropManager));
        }

        /// <summary>
        /// While the project-load dialog is up, the window is hidden and minimized. The Closed
        /// handler below shows it again, maximized.
        /// </summary>
        private void ViewModelOnLoadProjectDialogShowing(object sender, EventArgs eventArgs)
        {
            Visibility = Visibility.Hidden;
            WindowState = WindowState.Minimized;
        }

        private void ViewModelOnLoadProjectDialogClosed(object sender, EventArgs eventArgs)
        {
            Visibility = Visibility.Visible;
            Activate();
            WindowState = WindowState.Maximized;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            (PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource).AddHook(wndHook);
        }
        /// <summary>
        /// WM_SHOWWINDOW with wParam zero means the native window is being hidden. WPF Visibility
        /// is kept in step, using Collapsed for hidden. The message is never marked handled, so
        /// default processing still runs.
        /// </summary>
        private IntPtr wndHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            const int WM_SHOWWINDOW = 0x00000018;
            switch (msg)
            {
                case WM_SHOWWINDOW:
                    Visibility = (int)wParam == 0 ? Visibility.Collapsed : Visibility.Visible;
                    break;
            }
            return IntPtr.Zero;
        }

        private void OnApplicationUndo(object sender, ExecutedRoutedEventArgs e)
        {

            // Focus moves to the window first, so the element that holds focus gets its lost-focus
            // handling before the timeline undo runs.
            ForceLostFocusBehavior.SetFocusToWindow(this);

            TimelineUI.ViewModel.UndoCommand.Execute(e.Parameter);
        }

        /// <summary>
        /// Adds taskbar tasks. "Record screen" starts the recorder with --minimizeeditor. The
        /// PowerPoint task is added only when a path is found, with any quotes removed from it.
        /// </summary>
        private void CreateJumpLists()
        {
            var list = new System.Windows.Shell.JumpList();
            var recorderPath = ViewModel.EditorInterop.GetProgramInfoGate().GetRecorderPath();
            list.JumpItems.Add(new System.Windows.Shell.JumpTask
            {
                ApplicationPath = recorderPath,
                IconResourcePath = recorderPath,
                Arguments = NeverTranslateClass.NeverTranslate("--minimizeeditor"),
                Title = WPFElementsRes.Properties.Resources.IDS_Jumplist_RecordScreen_Title,
                Description = WPFElementsRes.Properties.Resources.IDS_Jumplist_RecordScreen_Description
            });

            var powerPointPath = ViewModel.EditorInterop.GetProgramInfoGate().GetPowerPointPath().Replace(NeverTranslateClass.NeverTranslate("\""), string.Empty);
            if (!string.IsNullOrEmpty(powerPointPath))
            {
                list.JumpItems.Add(new System.Windows.Shell.JumpTask
                {
                    ApplicationPath = powerPointPath,
                    IconResourcePath = powerPointPath,
                    Title = WPFElementsRes.Properties.Resources.IDS_Jumplist_RecordPowerPoint_Title,
                    Description = WPFElementsRes.Properties.Resources.IDS_Jumplist_RecordPowerPoint_Description
                });
            }

            list.Apply();
        }

        #region Constants
        /// <summary>
        /// Lower bounds, in device-independent units, that the splitter handlers below keep for the
        /// canvas and timeline rows.
        /// </summary>
        private const double CanvasMinHeight = 250.0;
        private const double TimelineMinHeight = 195.0;
        #endregion

        #region Child Controls

        /// <summary>
        /// UI Control for the Timeline
        /// </summary>
        public Timeline TimelineUI
        {
            get
            {
                return _TimelineUI;
            }
            set
            {
                if (_TimelineUI == value)
                    return;
                _TimelineUI = value;
            }
        }
        private Timeline _TimelineUI;

        /// <summary>
        /// UI Control for the Tool Panel and tool container
        /// </summary>
        public ToolPanelContainer ToolContainerUI
        {
            get
            {
                return _ToolContainerUI;
            }
            set
            {
                if (_ToolContainerUI == value)
                    return;
                _ToolContainerUI = value;
            }
        }
        private ToolPanelContainer _ToolContainerUI;

        /// <summary>
        /// UI Control for the Properties panel
        /// </summary>
        public PropertiesPanel PropertiesUI
        {
            get
            {
                return _PropertiesUI;
            }
            set
            {
                if (_PropertiesUI == value)
                    return;
                _PropertiesUI = value;
            }
        }
        private PropertiesPanel _PropertiesUI;

        #endregion

        #region Properties
        /// <summary>
        /// ViewModel for the MainWindow
        /// </summary>
        public MainWindowViewModel ViewModel
        {
            get
            {
                // Yields null if DataContext is replaced with anything other than a
                // MainWindowViewModel.
                return DataContext as MainWindowViewModel;
            }
            set
            {
                DataContext = value;
            }
        }

        public IContextContainer CamtasiaContextContainer { get; set; }

        #endregion

        #region Events

        #region Window Events

        private void OnDeactivated(object sender, EventArgs e)
        {
            PopupStaysOpenOnClickBehavior.ClosePopupsIfNecessary(true);
        }

        /// <summary>
        /// Returns false for null, which is what the caller passes when the input is text
        /// composition rather than a key event.
        /// </summary>
        private static bool IsArrowKey(KeyEventArgs e)
        {
            if (e?.Key == Key.Left || 
                e?.Key == Key.Right ||
                e?.Key == Key.Up ||
                e?.Key == Key.Down)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hooked on InputManager.Current, so it sees input for the whole application, not only
        /// this window. It is removed in OnClosing. While text is being edited, all key and text
        /// input is cancelled before routing. A left mouse press closes open popups.
        /// </summary>
        private void OnPreProcessInput(object sender, PreProcessInputEventArgs e)
        {
            var inputEventArgs = e.StagingItem.Input;
            if (inputEventArgs is TextCompositionEventArgs || inputEventArgs is KeyEventArgs)
            {
                if (ViewModel.IsEditingText())
                {
                    e.Cancel();
                }
                else if (IsArrowKey(inputEventArgs as KeyEventArgs))
                {
                    // Because arrow keys are used for both timeline panning and menu navigation
                    var focusScopeIsHigherThanCanvas = UI.FocusController.HasHigherFocusScopeThanCanvas(FocusManager.GetFocusedElement(this));
                    // Arrow keys go to the player view only when no menu is active, timeline media
                    // is selected, and focus is not in a scope above the canvas. Otherwise they
                    // reach menus and other controls as usual.
                    if (InputManager.Current.IsInMenuMode == false &&
                        ViewModel.TimelineVM.MediaProvider.SelectedMedia().Any() &&
                        !focusScopeIsHigherThanCanvas)
                    {
                        ViewModel.EditorInterop.FocusPlayerView();
                        e.Cancel();
                    }
                }
            }

            if (inputEventArgs is MouseButtonEventArgs && (inputEventArgs as MouseButtonEventArgs).LeftButton == MouseButtonState.Pressed)
            {
                PopupStaysOpenOnClickBehavior.ClosePopupsIfNecessary(false);
            }
        }

        /// <summary>
        /// Files dragged in from the desktop are over the window from when they enter it until they
        /// are dropped or leave it; the panels then show where they can be dropped.
        /// </summary>
        private void OnPreviewDragEnter(object sender, DragEventArgs e)
        {
            ViewModel.IsExplorerDragOverWindow = e.Data.GetDataPresent(DataFormats.FileDrop);
        }

        /// <summary>
        /// Leaving one element of the window for another is no leaving of the window.
        /// </summary>
        private void OnPreviewDragLeave(object sender, DragEventArgs e)
        {
            var position = e.GetPosition(this);
            if (position.X < 0 || position.Y < 0 || position.X >= ActualWidth || position.Y >= ActualHeight)
                ViewModel.IsExplorerDragOverWindow = false;
        }

        /// <summary>
        /// The drop targets check the drag when the drop reaches them, so the drag ends after.
        /// </summary>
        private void OnPreviewDrop(object sender, DragEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() => ViewModel.IsExplorerDragOverWindow = false));
        }

        /// <summary>
        /// Runs once the window has been laid out. The starter then calls SetEditorWnd and
        /// AdjustWindowPropertiesOnFirstShow, and runs the start-up tasks that need the editor window.
        /// </summary>
        private void OnContentRendered(object sender, EventArgs e)
        {
            SplashScreenHelper.Hide();
        }

        /// <summary>
        /// SetEditorWnd needs a valid window handle, so it runs once the window has been shown.
        /// </summary>
        public void SetEditorWnd()
        {
            // We have to start up native UI overlay after the window is fully
            // initialized. It requires some size information.
            System.Windows.Interop.WindowInteropHelper wndHelper = new System.Windows.Interop.WindowInteropHelper(this);

            ViewModel.SetEditorWnd(wndHelper.Handle);
            // The canvas is first created in the canvas border; the view model keeps this host to
            // attach the canvas there again after it was detached.
            ViewModel.SetMainWindowCanvasHost(CanvasHostHelper.CreateIn(CanvasBorder, ViewModel));
        }

        /// <summary>
        /// The host size is kept for the next attach; the canvas follows the border only while it
        /// is shown in the main window.
        /// </summary>
        private void CanvasBorder_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ViewModel.SetMainWindowCanvasHostSize((int)Math.Ceiling(CanvasBorder.ActualWidth), (int)Math.Ceiling(CanvasBorder.ActualHeight));
            if (CanvasBorder.Child != null && ViewModel.ShowCanvasInMainWindow)
            {
                CanvasHostHelper.Resize(CanvasBorder, ViewModel);
            }
        }

        /// <summary>
        /// SetMinWidth needs the title controls' ActualWidth, so this runs once the window has been
        /// laid out; the view model's start-up tasks end here.
        /// </summary>
        public void AdjustWindowPropertiesOnFirstShow()
        {
            SetMinWidth();
            ViewModel.AdjustMainWindowForDPI();
            ViewModel.CheckForDefaultWindowPosition();
            ResizeCanvasAterStartupTasks();
            ViewModel.DoStartupTasksAfterEditorWndInit();
        }

        /// <summary>
        /// At the end of startup tasks, a video larger than the main window canvas may have been opened.
        /// Resizes the canvas object and the canvas host to the current size of the canvas border.
        /// </summary>
        private void ResizeCanvasAterStartupTasks()
        {
            // Rounded up so the canvas is never smaller than its border, e.g. 812.4 becomes 813.
            int newCanvasWidth = (int)Math.Ceiling(CanvasBorder.ActualWidth);
            int newCanvasHeight = (int)Math.Ceiling(CanvasBorder.ActualHeight);
            ViewModel.ResizeCanvasObject(newCanvasWidth, newCanvasHeight);
            ViewModel.SetMainWindowCanvasHostSize(newCanvasWidth, newCanvasHeight);
        }

        /// <summary>
        /// If CanClose refuses, the close is cancelled and the input hook stays attached. Otherwise
        /// the application-wide hook is detached before cleanup.
        /// </summary>
        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ViewModel.CanClose())
            {
                e.Cancel = true;
                return;
            }

            InputManager.Current.PreProcessInput -= OnPreProcessInput;

            // The height the timeline row has now, in pixels, is the one the next start restores.
            ViewModel.TimelineHeight = new GridLength(TimelineRow.ActualHeight);
            ViewModel.CleanUp();
        }

        #endregion

        #region Grid Splitters
        private Point startPos;
        private double startCanvasHeight;
        private double startTimelineHeight;

        /// <summary>
        /// Records the drag origin and both row heights. The move handler measures against these
        /// values, not against the previous mouse event.
        /// </summary>
        private void GridSplitter_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
                return;
            startPos = e.GetPosition(this);
            startCanvasHeight = CanvasRow.ActualHeight;
            startTimelineHeight = TimelineRow.ActualHeight;
        }

        /// <summary>
        /// Blocks any move that would push either row below its minimum. Example: canvas 400 at
        /// mouse down, dragged up 160, gives 240 &lt; 250, so the move is swallowed. Such a move is
        /// rejected outright, not clamped to the limit.
        /// </summary>
        private void GridSplitter_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
                return;
            var positionChange = e.GetPosition(this) - startPos;
            var newCanvasHeight = startCanvasHeight + positionChange.Y;
            var newTimelineHeight = startTimelineHeight - positionChange.Y;
            if (newCanvasHeight < CanvasMinHeight || newTimelineHeight < TimelineMinHeight)
                e.Handled = true;
        }

        /// <summary>
        /// Up shrinks the canvas and Down shrinks the timeline, each by KeyboardIncrement. The key
        /// is swallowed when that would go below the minimum. If the sender is not a GridSplitter,
        /// the increment is 0.
        /// </summary>
        private void GridSplitter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var splitter = sender as System.Windows.Controls.GridSplitter;
            double increment = (splitter != null) ? splitter.KeyboardIncrement : 0;
            if ((e.Key == Key.Up && (CanvasRow.ActualHeight - increment) < CanvasMinHeight ||
                (e.Key == Key.Down && TimelineRow.ActualHeight - increment < TimelineMinHeight)))
                e.Handled = true;
        }

        #endregion

        #region Title Bar
        /// <summary>
        /// Width used by the controls to the left of the project title, with the menu width counted
        /// twice.
        /// </summary>
        private double GetTitleBarControlWidth()
        {
            return MainMenuElement.ActualWidth * 2
                + WindowTitle.ActualWidth
                + RecoveryTitle.ActualWidth;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            // Clamped at zero because MaxWidth cannot be negative.
            ProjectTitle.MaxWidth = (ActualWidth - GetTitleBarControlWidth()) >= 0
                                        ? ActualWidth - GetTitleBarControlWidth()
                                        : 0;
            // When maximized, the window is pinned to the working area of the screen it is on.
            if (WindowState == WindowState.Maximized)
            {
                var scr = System.Windows.Forms.Screen.FromHandle(new System.Windows.Interop.WindowInteropHelper(this).Handle);

                Left = scr.WorkingArea.Left;
                Top = scr.WorkingArea.Top;
            }
        }

        private void SetMinWidth()
        {
            var minWidth = GetTitleBarControlWidth();
            // Only ever raises MinWidth, so a larger value set elsewhere is kept.
            this.MinWidth = (this.MinWidth > minWidth) ? this.MinWidth : minWidth;
        }
        #endregion
        #endregion
    }
}
