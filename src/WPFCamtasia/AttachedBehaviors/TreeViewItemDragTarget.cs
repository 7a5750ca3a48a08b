using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using NeverTranslateNS;
using WPFCamtasia.Library;
using WPFCommonControls;
using WPFCommonControls.AttachedBehaviors;
using WPFCommonControls.ExtensionMethods;
using WPFCommonControls.Library;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.Helpers;

namespace WPFCamtasia.AttachedBehaviors
{
    /// <summary>
    /// This class handles drag targeting (when the user drags over a target)
    /// when the drag originated outside of the application from the operating system.
    /// 
    /// This code was factored out from the AssetFolderDropBehavior class
    /// in order to make code easier to maintain and more intelligible
    /// as well as keeping the AssetFolderDropBehavior class "on contract,"
    /// meaning that the drop behavior based on TreeViewItems and
    /// the drop behavior based on the "root" grids do very different things
    /// and would not readily fit in the same class without a lot of work. 
    /// </summary>
    class TreeViewItemDragTarget
    {
        /// <summary>
        /// Hooks all four drag events on the row for as long as this object exists; each row gets
        /// its own instance, created by AssetFolderDropBehavior.
        /// </summary>
        public TreeViewItemDragTarget(TreeViewItem item)
        {
            _attachedTreeViewItem = item;

            //Register for drag events
            _attachedTreeViewItem.DragLeave += DragLeave;
            _attachedTreeViewItem.DragEnter += DragEnter;
            _attachedTreeViewItem.DragOver  += DragOver;
            _attachedTreeViewItem.Drop      += Drop;
        }

        /// <summary>
        /// Requires the row's DataContext to be an AssetViewModel; otherwise AssetVM is null here.
        /// </summary>
        public ISelectionState SelectionState { get { return AssetVM.SelectionState; } }

        #region Protected Properties

        /// <summary>
        /// Read on every access, so it follows the row's current DataContext. Null when no row is
        /// attached or the DataContext is another type.
        /// </summary>
        protected AssetViewModel AssetVM
        {
            get
            {
                if (_attachedTreeViewItem == null)
                    return null;

                return _attachedTreeViewItem.DataContext as AssetViewModel;
            }
        }
        #endregion //Protected Properties

        #region Protected Methods

        /// <summary>
        /// Raised on every mouse move over the row. It repeats the highlight and re-asserts
        /// handling; the path list it tests is built once in DragEnter.
        /// </summary>
        protected void DragOver(object sender, DragEventArgs e)
        {
            if (!AssetFolderDropBehavior.IsValidDrag(e, _attachedTreeViewItem))
                return;

            // For an asset this highlights the containing folder's row, not the asset (see
            // SetFolderVisualState).
            SetFolderVisualState(NeverTranslateClass.NeverTranslate("MySelected"));

            //It is valid to drag onto the folder if we are dragging from the library
            //OR we have any valid files in the _ValidMediaFromExplorer.
            //Earlier in the DragEnter method we have already verified that
            //the current set of dragged paths has at least 1 valid media file
            //by the valid extension test, so the list comparison is only making sure there at least 1
            //item in the list.  Since this code is in the DragOver it might get executed
            //multiple times so it needs to be asserting the drag validity the same 
            //whether it is called once or a thousand times.
            if (AssetFolderDropBehavior.IsValidLibraryDrag(e) ||
                _ValidMediaFromExplorer.Any())
                e.Handled = true;
        }

        /// <summary>
        /// A leave while the pointer still lies inside the folder's bounds is treated as spurious
        /// and rechecked later. Only a leave that is really outside tears the hover state down.
        /// </summary>
        protected void DragLeave(object sender, DragEventArgs e)
        {
            //There is a bug SOMEWHERE in the Win32 framework event pipeline causing the Visual bounds check
            //here to report false during a click and slowly rotating gesture.  
            //Attempt at code to wait long enough that Visual bounds test is valid
            //before assuming that we can ignore this DragLeave event.
            if (IsDragInsideFolderBounds())
            {
                // Only folders get the deferred recheck; an asset inside a folder that still
                // contains the pointer just ignores the leave. While a timer exists, later leaves
                // are dropped and the first cached args are replayed.
                if (AssetVM.IsFolder &&
                    _deferredDragLeaveTimer == null)     // Ensures only 1 timer alive at a time.
                {
                    // Kept so the timer tick can replay this leave with its original args.
                    _dragEventArgsCache = e;
                    _deferredDragLeaveTimer = new DispatcherTimer();
                    // Rechecks every 250 ms until the pointer is outside or KillTimers runs.
                    _deferredDragLeaveTimer.Interval = TimeSpan.FromMilliseconds(_dragLeaveDeferInterval);
                    _deferredDragLeaveTimer.Tick += DeferredDragLeaveTimerTick;
                    _deferredDragLeaveTimer.Start();
                }

                return;
            }

            // From here the pointer is truly outside. The cached list is cleared so a later Drop
            // on this row cannot use stale paths.
            AssetVM.IsExplorerDragOverAsset = false;
            _ValidMediaFromExplorer.Clear();

            // Cancels a pending folder-open, so a folder left within 1500 ms never expands. Also
            // stops the deferred-leave timer that may be the caller.
            KillTimers();

            SetFolderVisualState(NeverTranslateClass.NeverTranslate("MyUnSelected"));

            //Close the folder if we opened it
            //now that the drag has ended (the mouse has left the folder)
            if (_dragFolderOpened)
            {
                // Collapses only a folder this drag expanded; folders the user had open stay open.
                _dragFolderOpened = false;
                _attachedTreeViewItem.IsExpanded = false;
            }
        }

        /// <summary>
        /// The filtered path list is rebuilt on each enter; DragOver and Drop only read it.
        /// </summary>
        protected void DragEnter(object sender, DragEventArgs e)
        {
            if (!AssetFolderDropBehavior.IsValidDrag(e, _attachedTreeViewItem))
                return;

            // Expands the hovered folder after _folderOpenDelay (1500 ms); an already pending
            // timer is kept, not restarted.
            if (AssetVM.IsFolder &&
                _folderOpenTimer == null)
            {
                //Create a timer which will expand the folder after x milliseconds
                _folderOpenTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(_folderOpenDelay) };
                _folderOpenTimer.Tick += FolderOpenTimerTick;
                _folderOpenTimer.Start();
            }

            //Dump file paths that _ARENT ok to drag to library
            if (e.Data.GetData(DataFormats.FileDrop) is string[] paths)
            {
                AssetVM.IsExplorerDragOverAsset = true;
                // Cleared before refilling so paths from an earlier enter don't accumulate.
                // Example: three files of which one has a media extension leaves one path.
                _ValidMediaFromExplorer.Clear();

                foreach (var path in paths)
                    if (path.IsValidLibzipExtension() || path.IsValidMediaFileExtension())
                        _ValidMediaFromExplorer.Add(path);
            }

            //Make sure we don't accept an explorer drag unless certain validity test pass.
            if (AssetFolderDropBehavior.IsValidLibraryDrag(e) ||
                _ValidMediaFromExplorer.Any())
            {
                // Copy is the only effect offered, for library and explorer drags alike.
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles both library payloads and explorer files. Library drags take precedence when
        /// both checks pass.
        /// </summary>
        protected void Drop(object sender, DragEventArgs e)
        {
            if (!AssetFolderDropBehavior.IsValidDrag(e, _attachedTreeViewItem))
                return;

            AssetVM.IsExplorerDragOverAsset = false;

            // A drop ends the hover, so the pending folder-open and the deferred leave are stopped
            // here.
            KillTimers();

            SetFolderVisualState(NeverTranslateClass.NeverTranslate("MyUnSelected"));

            if (AssetFolderDropBehavior.IsValidLibraryDrag(e))
            {
                //The first entry is the library format marker, the rest are the dragged item paths
                var parts = (e.Data.GetData(DataFormats.StringFormat) as string).Split('*');
                if (parts.Length < 2)
                    return;

                foreach (var path in parts.Skip(1))
                {
                    //Dropping an asset onto itself does nothing
                    if (!AssetVM.IsFolder && AssetVM.ItemPath.Equals(path))
                    {
                        e.Handled = true;
                        return;
                    }
                }

                // An asset passes its parent folder. A top-level asset passes null, the same
                // target the root drop uses.
                AssetVM.SelectionState.DropSelectedOntoItem(AssetVM.IsFolder ? AssetVM : AssetVM.Parent);
                e.Handled = true; //The parent rows and the root must not move the items again
            }
            else if (_ValidMediaFromExplorer.Any())
            {
                // A null view model makes both import calls below do nothing.
                var mainWindowVm = _attachedTreeViewItem.FindVisualAncestor<MainWindow>().DataContext as MainWindowViewModel;

                var mediaPaths = new List<string>();
                foreach (var path in _ValidMediaFromExplorer)
                {
                    // Archives are handed over one call per file; media files go in a single batch
                    // call.
                    if (path.IsValidLibzipExtension())
                        mainWindowVm?.DropProjectOrZipFromExplorer(path);
                    else
                        mediaPaths.Add(path);
                }

                if (mediaPaths.Any())
                {
                    var targetFolder = AssetVM.IsFolder ? AssetVM : AssetVM.Parent;
                    mainWindowVm?.DropFromExplorerToLibrary(mediaPaths,
                        targetFolder == null ? string.Empty : targetFolder.ItemName);
                }

                // Cleared so this list cannot carry over into the next drag.
                _ValidMediaFromExplorer.Clear();
                e.Handled = true; //Dont run our event twice (slows down performance)
            }
        }

        /// <summary>
        /// One-shot: the timer is torn down before expanding. The null check drops a tick that
        /// arrives after KillTimers.
        /// </summary>
        protected void FolderOpenTimerTick(object sender, EventArgs e)
        {
            if (_folderOpenTimer == null)
                return;

            // Kill the timer
            _folderOpenTimer.Tick -= FolderOpenTimerTick;
            _folderOpenTimer.Stop();
            _folderOpenTimer = null;

            //Open the folder
            if (!_attachedTreeViewItem.IsExpanded)
            {
                _attachedTreeViewItem.IsExpanded = true;
                // Set only when this drag did the expanding, so DragLeave won't collapse a folder
                // the user opened.
                _dragFolderOpened = true;
            }
        }

        /// <summary>
        /// Can be called any number of times. Tick is unhooked before each timer is dropped so a
        /// stopped timer cannot call back.
        /// </summary>
        private void KillTimers()
        {
            if (_folderOpenTimer != null)
            {
                _folderOpenTimer.Tick -= FolderOpenTimerTick;
                _folderOpenTimer.Stop();
                _folderOpenTimer = null;
            }

            if (_deferredDragLeaveTimer != null)
            {
                _deferredDragLeaveTimer.Tick -= DeferredDragLeaveTimerTick;
                _deferredDragLeaveTimer.Stop();
                _deferredDragLeaveTimer = null;
            }
        }

        /// <summary>
        /// Keeps ticking while the pointer is inside. The first tick that finds it outside replays
        /// the cached leave, which runs KillTimers and so stops this timer.
        /// </summary>
        protected void DeferredDragLeaveTimerTick(object sender, EventArgs e)
        {
            if (_dragEventArgsCache != null &&
                !IsDragInsideFolderBounds() )
            {
                    DragLeave(sender, _dragEventArgsCache);
                    _dragEventArgsCache = null;
            }
        }

        /// <summary>
        /// Returns true if the drag event starts and ends in the bounds of that folder.
        /// This is done to catch targetting glitches while dragging over the folder,
        /// which go away if the mouse takes a slightly different trajectory.
        /// Targetting glitches can be mitigated by maximizing the height of the target folders,
        /// but can't go away completely without using impossibly narrow folders.
        /// Instead the drag remains in effect as long as the mouse is in the bounds of the folder.
        /// </summary>
        public bool IsDragInsideFolderBounds()
        {
            // A hidden row never counts as containing the pointer, so its leave is processed at
            // once.
            if (!_attachedTreeViewItem.IsVisible)
                return false;

            // Descendant bounds include an expanded folder's child rows, so hovering a child still
            // counts as inside the folder.
            if (AssetVM.IsFolder)
                return VisualTreeHelper.GetDescendantBounds(_attachedTreeViewItem).Contains(
                    _attachedTreeViewItem.GetRelativeMousePosition());

            // An asset counts as inside while the pointer is within its parent folder's row. A
            // top-level asset always returns false.
            if (AssetVM.Parent != null)
            {
                // Locates the TreeViewItem that contains this row, i.e. the parent folder's row.
                var parentTVIContainer = VisualTreeHelper.GetParent(_attachedTreeViewItem).
                    FindVisualAncestor<TreeViewItem>();
                if (parentTVIContainer != null)
                    return VisualTreeHelper.GetDescendantBounds(parentTVIContainer).Contains(
                        parentTVIContainer.GetRelativeMousePosition());
            }

            return false;
        }
        /// <summary> Sets the visual state of the asset folder that was dragged onto</summary>
        /// <param name="stateName">The desired state of the asset folder.</param>
        private void SetFolderVisualState(string stateName)
        {
            if (AssetVM.IsFolder)
            {
                VisualStateManager.GoToState(_attachedTreeViewItem, stateName,
                                            VisualStateGlobalSettings.IsAnimationEnabled);
            }
            else if (AssetVM.Parent != null)
            {
                var parentTVIContainer = VisualTreeHelper.GetParent(_attachedTreeViewItem).
                    FindVisualAncestor<TreeViewItem>();
                if (parentTVIContainer != null)
                {
                    VisualStateManager.GoToState(parentTVIContainer, stateName,
                                                 VisualStateGlobalSettings.IsAnimationEnabled);
                }
            }
        }
        #endregion //Protected Methods

        #region FIELDS

        protected TreeViewItem _attachedTreeViewItem;
        private Boolean _dragFolderOpened;
        private DispatcherTimer _folderOpenTimer;
        private DispatcherTimer _deferredDragLeaveTimer;
        private DragEventArgs _dragEventArgsCache;

        /// <summary>
        /// A folder must be hovered for 1500 ms before it expands; deferred leaves are rechecked
        /// every 250 ms.
        /// </summary>
        private readonly int _folderOpenDelay      = 1500; //in milliseconds
        private readonly int _dragLeaveDeferInterval = 250; // in ms (time for the Win32 pipeline to chill out)

        /// <summary>NOTE: FileDrop paths dragged from the explorer that are applicable to Camtasia Studio.</summary>
        private List<string> _ValidMediaFromExplorer = new List<string>();

        #endregion //FIELDS
    }

    /// <summary>
    /// This class handles drag targeting (when the user drags over a target)
    /// when the drag originated outside of the application from the operating system,
    /// specifically for the Library's "empty space" root,
    /// which is a separate and distinct drag target from all of its children which are
    /// folders and assets.  Consequently, the code is separated into this file,
    /// conceptually separate from the TreeViewItemDragTarget class where the child Treeview
    /// items for folders and assets need unique drag targeting behaviors.
    /// </summary>
    class RootTreeViewDragTarget
    {
        /// <summary>
        /// Explorer paths with a library archive or media extension, filled in DragEnter. Library
        /// drags never use it.
        /// </summary>
        private List<string> _ValidMediaFromExplorer = new List<string>();

        /// <summary> Attached FrameworkElement (should always be the main library empty space) </summary>
        private readonly FrameworkElement _attachedRootElement;
        
        /// <summary>
        /// Only for the library's empty space; folder and asset rows are handled by
        /// TreeViewItemDragTarget.
        /// </summary>
        public RootTreeViewDragTarget(FrameworkElement item)
        {
            _attachedRootElement = item;

            //Register for drag events
            _attachedRootElement.Drop      += Drop;
            _attachedRootElement.DragOver  += DragOver;
            _attachedRootElement.DragEnter += DragEnter;
            _attachedRootElement.DragLeave += DragLeave;
        }

        #region Protected Properties

        /// <summary>
        /// Null when no element is attached or its DataContext is not a LibraryViewModelBase.
        /// </summary>
        protected LibraryViewModelBase LibraryVM
        {
            get
            {
                if (_attachedRootElement == null)
                    return null;

                return _attachedRootElement.DataContext as LibraryViewModelBase;
            }
        }
        #endregion //Protected Properties

        #region Event Handling

        /// <summary>
        /// No bounds deferral here, unlike folder rows; every leave resets the state.
        /// </summary>
        private void DragLeave(object sender, DragEventArgs e)
        {
            LibraryVM.IsExplorerDragOverLibrary = false;
            _ValidMediaFromExplorer.Clear();
        }

        public void Drop(object sender, DragEventArgs e)
        {
            // Reset on every drop, including ones that are not accepted below.
            LibraryVM.IsExplorerDragOverLibrary = false;

            if (AssetFolderDropBehavior.IsValidLibraryDrag(e))
            {
                // The root's DataContext must implement ISelectionState; otherwise the drop is
                // ignored and left unhandled.
                var selectionState = _attachedRootElement.DataContext as ISelectionState;
                if (selectionState == null)
                    return;

                // A null target means the library root.
                selectionState.DropSelectedOntoItem(null);
                e.Handled = true; //Dont run our event twice (slows down performance)
            }
            else if (_ValidMediaFromExplorer.Any())
            {
                var mainWindowVm = _attachedRootElement.FindVisualAncestor<MainWindow>().DataContext as MainWindowViewModel;

                var mediaPaths = new List<string>();
                foreach (var path in _ValidMediaFromExplorer)
                {
                    if (path.IsValidLibzipExtension())
                        mainWindowVm?.DropProjectOrZipFromExplorer(path);
                    else
                        mediaPaths.Add(path);
                }

                if (mediaPaths.Any())
                    mainWindowVm?.DropFromExplorerToLibrary(mediaPaths, string.Empty);

                _ValidMediaFromExplorer.Clear(); //here to avoid having to ensure its empty in Dragleave
                e.Handled = true; //Dont run our event twice (slows down performance)
            }
        }

        /// <summary>
        /// Runs on every mouse move; it only re-asserts what DragEnter decided.
        /// </summary>
        protected void DragOver(object sender, DragEventArgs e)
        {
            if (!AssetFolderDropBehavior.IsValidDrag(e, _attachedRootElement))
                return;

            //It is valid to drag onto the library if we are dragging from the library
            //OR we have any valid files in the _ValidMediaFromExplorer.
            //Earlier in the DragEnter method we have already verified that
            //the current set of dragged paths has at least 1 valid media file
            //by the valid extension test.
            //Since this code is in the DragOver it might get executed
            //multiple times so it needs to be asserting the drag validity the same 
            //whether it is called once or a thousand times.
            if (AssetFolderDropBehavior.IsValidLibraryDrag(e) ||
                _ValidMediaFromExplorer.Any())
                e.Handled = true;
        }

        /// <summary>
        /// Filters the explorer paths once per enter and accepts the drag with Copy if anything
        /// usable remains.
        /// </summary>
        protected void DragEnter(object sender, DragEventArgs e)
        {
            if (!AssetFolderDropBehavior.IsValidDrag(e, _attachedRootElement))
                return;

            //Dump file paths that _ARENT ok to drag to library
            if (e.Data.GetData(DataFormats.FileDrop) is string[] paths)
            {
                LibraryVM.IsExplorerDragOverLibrary = true;
                _ValidMediaFromExplorer.Clear();

                foreach (var path in paths)
                    if (path.IsValidLibzipExtension() || path.IsValidMediaFileExtension())
                        _ValidMediaFromExplorer.Add(path);
            }

            //Make sure we don't accept an explorer drag unless certain validity test pass.
            if (AssetFolderDropBehavior.IsValidLibraryDrag(e) ||
                _ValidMediaFromExplorer.Any())
            {
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
            }
        }
        #endregion //Event Handling
    }
}
