/*
 * Presents the media library as a two-level tree of AssetViewModel items and passes user actions
 * on to the asset library gate. Commands and Can* properties act on SelectedItems, which is
 * rebuilt by walking the tree on every read. Requests to add, rename, move or remove go to the
 * gate rather than editing the tree. The tree changes when the gate raises UpdateAsset:
 * AssetUpdatedHandler then adds, removes, renames, marks copied or queues a move, and re-sorts.
 * Queued moves wait in _movedAssetEventCache until the drag state reports that dragging has ended.
 * Dispose detaches the event handlers the constructor attaches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using WPFCamtasia.Library;
using WPFCommonFiles;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.ViewModel;
using WPFCommonViewModel.Command;
using WPFElementsRes.Properties;

namespace WPFCamtasia.ViewModel
{
    public partial class LibraryViewModel : LibraryViewModelBase, WPFCamtasia.Library.ILibraryViewModel
    {
        /// <summary>
        /// May be null; the constructor, LoadLibrary and Dispose check for that, but the command
        /// handlers call it directly.
        /// </summary>
        readonly IAssetLibraryGate _assetLibraryGate;
        readonly IUrlLauncherGate _urlLauncherGate;
        readonly ITimeline _timelineGate;
        /// <summary>
        /// Holds AssetMove events from the gate while a drag is in progress. IsAssetDraggingChanged
        /// replays them in arrival order once dragging stops, then empties the list.
        /// </summary>
        List<LibraryAssetEventArgs> _movedAssetEventCache;
        /// <summary>
        /// Collects the names of items that MoveSelectedAssetsToFolder refused because the
        /// destination already had an item with that name. Each name is added on its own line in
        /// quotes. IsAssetDraggingChanged shows it once at the end of a drag and then resets it to
        /// null.
        /// </summary>
        string _movedAssetErrorMessageCache;
        /// <summary>
        /// Backing fields for the command properties below. Each command is created on first read
        /// and reused after that.
        /// </summary>
        ICommand _ImportMediaToFolderCommand;
        ICommand _CreateNewFolderCommand;
        ICommand _DownloadMoreAssetsCommand;
        ICommand _SelectAllItemsCommand;
        ICommand _AddSelectedItemsToTimelineCommand;
        ICommand _PreviewSelectedItemCommand;
        ICommand _RemoveSelectedItemsCommand;
        ICommand _RenameSelectedItemCommand;
        ICommand _ShowDetailsDialogCommand;
        ICommand _ExportSelectedItemsCommand;
        ICommand _ImportLibzipCommand;
        ICommand _ExportLibraryCommand;
        ICommand _AddTimelineSelectionToLibraryCommand;

        /// <summary>
        /// Takes the library, URL and timeline gates from the editor interop. It attaches handlers
        /// to the drag state and, when there is a library gate, to its UpdateAsset event. Those
        /// subscriptions keep this object reachable from its sources until Dispose removes them.
        /// </summary>
        public LibraryViewModel(IEditorInterop editorInterop, IDragState dragState, ToolManager toolManager, EditorConfig config) :
            base(editorInterop, dragState, toolManager)
        {
            _assetLibraryGate = editorInterop.GetAssetLibraryGate();
            _urlLauncherGate = editorInterop.GetUrlLauncherGate();
            _timelineGate = editorInterop.GetTimelineGate();
            _movedAssetEventCache = new List<LibraryAssetEventArgs>();

            Config = config;

            LibraryMultiSelectRectangleManager = new MultiSelectRectangleManagerBase();
            _dragState.IsAssetDraggingChanged += IsAssetDraggingChanged;
            _dragState.IsExplorerDragOverWindowChanged += IsExplorerDragOverWindowChanged;
            if (_assetLibraryGate != null)
            {
                _assetLibraryGate.UpdateAsset += AssetUpdatedHandler;
            }
        }

        /// <summary>
        /// Runs the same unsubscription as Dispose; the disposing flag is not read.
        /// </summary>
        ~LibraryViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Only starts the load. Items arrive later as Add events through AssetUpdatedHandler.
        /// </summary>
        public override void LoadLibrary()
        {
            if (_assetLibraryGate != null)
            {
                _assetLibraryGate.BeginLoadLibrary();
            }
        }

        public EditorConfig Config { get; private set; }
        public MultiSelectRectangleManagerBase LibraryMultiSelectRectangleManager { get; private set; }

        /// <summary>
        /// These Can* values are recomputed from SelectedItems on each read. Bindings learn of
        /// changes only through NotifySelectionChanged, which raises PropertyChanged for each of
        /// them by name.
        /// </summary>
        public bool CanAddSelectedItemsToTimeline
        {
            // True when at least one selected item is media rather than a folder; folder contents
            // are not looked at.
            get { return SelectedItems.Any(item => !item.IsFolder); }
        }

        public override bool CanPreviewSelectedItem
        {
            get { return SelectedItems.Count == 1 && !SelectedItems.First().IsFolder; }
        }

        public bool CanRemoveSelectedItems
        {
            get { return SelectedItems.Any(); }
        }

        public bool CanRenameSelectedItem
        {
            // IsSingleItemSelected comes from the base class; this property only re-exposes it for
            // binding and for the rename command's CanExecute.
            get { return IsSingleItemSelected; }
        }

        public bool CanShowDetailsDialog
        {
            get { return SelectedItems.Count == 1 && !SelectedItems.First().IsFolder; }
        }
        
        /// <summary>
        /// The library-wide actions below are offered only when nothing is selected. Import to a
        /// folder needs exactly one folder selected.
        /// </summary>
        public bool CanCreateNewFolder { get { return !SelectedItems.Any(); } }
        public bool CanImportToLibrary { get { return !SelectedItems.Any(); } }
        public bool CanImportToFolder { get { return SelectedItems.Count == 1 && SelectedItems.First().IsFolder; } }
        public bool CanExportEntireLibrary { get { return !SelectedItems.Any(); } }
        public bool CanImportLibzip { get { return !SelectedItems.Any(); } }
        /// <summary>
        /// Passes the first selected item, which may be null or a media item. ImportMediaToFolder
        /// falls back to the library root in both cases.
        /// </summary>
        public ICommand ImportMediaToFolderCommand { get { return _ImportMediaToFolderCommand ?? (_ImportMediaToFolderCommand = new RelayCommand(() => ImportMediaToFolder(SelectedItems.FirstOrDefault()), () => true)); } }
        public ICommand CreateNewFolderCommand { get { return _CreateNewFolderCommand ?? (_CreateNewFolderCommand = new RelayCommand(CreateNewFolder, () => true)); } }
        public ICommand DownloadMoreAssetsCommand { get { return _DownloadMoreAssetsCommand ?? (_DownloadMoreAssetsCommand = new RelayCommand(DownloadMoreAssets, () => true)); } }
        public ICommand SelectAllItemsCommand { get { return _SelectAllItemsCommand ?? (_SelectAllItemsCommand = new RelayCommand(SelectAllItems, () => true)); } }
        public ICommand AddSelectedItemsToTimelineCommand { get { return _AddSelectedItemsToTimelineCommand ?? (_AddSelectedItemsToTimelineCommand = new RelayCommand(AddSelectedToTimeline, () => true)); } }
        public ICommand PreviewSelectedItemCommand { get { return _PreviewSelectedItemCommand ?? (_PreviewSelectedItemCommand = new RelayCommand(PreviewSelectedItem, () => true)); } }
        public ICommand RemoveSelectedItemsCommand { get { return _RemoveSelectedItemsCommand ?? (_RemoveSelectedItemsCommand = new RelayCommand(RemoveSelectedItems, () => true)); } }
        /// <summary>
        /// Rename and the two export commands carry real CanExecute checks; the other commands
        /// report they can always run.
        /// </summary>
        public ICommand RenameSelectedItemCommand { get { return _RenameSelectedItemCommand ?? (_RenameSelectedItemCommand = new RelayCommand(RenameSelectedItem, () => CanRenameSelectedItem)); } }
        public ICommand ShowDetailsDialogCommand { get { return _ShowDetailsDialogCommand ?? (_ShowDetailsDialogCommand = new RelayCommand(ShowDetailsDialog, () => true)); } }
        public ICommand ExportSelectedItemsCommand { get { return _ExportSelectedItemsCommand ?? (_ExportSelectedItemsCommand = new RelayCommand(ExportSelectedItems, CanExportItems)); } }
        public ICommand ImportLibzipCommand { get { return _ImportLibzipCommand ?? (_ImportLibzipCommand = new RelayCommand(ImportLibzip, () => true)); } }
        public ICommand ExportLibraryCommand { get { return _ExportLibraryCommand ?? (_ExportLibraryCommand = new RelayCommand(ExportLibrary, CanExportItems)); } }

        public ICommand AddTimelineSelectionToLibraryCommand
        {
            get
            {
                // With no timeline gate, CanExecute is false and Execute does nothing, because of
                // the null-conditional calls.
                return _AddTimelineSelectionToLibraryCommand ?? (_AddTimelineSelectionToLibraryCommand = new RelayCommand(() => _timelineGate?.AddSelectionToLibrary(), () => _timelineGate?.CanAddSelectionToLibrary() ?? false));
            }
        }

        /// <summary>
        /// Selects every top-level item and the direct children of each one it selects. Setting
        /// IsSelected on a child also makes that child show up in SelectedItems.
        /// </summary>
        void SelectAllItems()
        {
            foreach (AssetViewModel childModel in Items)
            {
                if (!childModel.IsSelected)
                {
                    childModel.IsSelected = true;
                    foreach (AssetViewModel descendant in childModel.Children)
                    {
                        if (!descendant.IsSelected)
                        {
                            descendant.IsSelected = true;
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// The drag state changed, so IsAssetDragDrop is re-raised for bindings. When dragging is
        /// no longer active, cached moves are applied in order and any collected name conflicts are
        /// shown in one message box.
        /// </summary>
        public void IsAssetDraggingChanged(object sender, System.EventArgs e)
        {
            OnPropertyChanged("IsAssetDragDrop");
            if (!IsAssetDragDrop)
            {
                foreach (LibraryAssetEventArgs movedAsset in _movedAssetEventCache)
                {
                    MoveAssetToNewFolder(movedAsset);
                }
                // Cleared after replay so the same move is never applied twice on a later drag
                // end.
                _movedAssetEventCache.Clear();
                if (!String.IsNullOrEmpty(_movedAssetErrorMessageCache))
                {
                    MessageBox.Show(string.Format(Resources.IDS_Asset_Move_Name_Already_Exists,
                                                        _movedAssetErrorMessageCache));
                    _movedAssetErrorMessageCache = null;
                }
            }
        }

        /// <summary>
        /// Only re-raises IsAssetDragDrop so bindings read it again.
        /// </summary>
        public void IsExplorerDragOverWindowChanged(object sender, System.EventArgs e)
        {
            OnPropertyChanged("IsAssetDragDrop");
        }

        /// <summary>
        /// Dispatches one gate notification by its update type. Each branch is a separate if, yet
        /// only the branch matching UpdateType runs. AssetMove is only queued here, and the tree is
        /// re-sorted after every event, including ones that changed nothing.
        /// </summary>
        void AssetUpdatedHandler(object sender, LibraryAssetEventArgs args)
        {
            if (args.UpdateType == BinItemUpdateType.Add)
            {
                AddAssetToTree(args);
            }
            if (args.UpdateType == BinItemUpdateType.Remove)
            {
                RemoveAssetFromTree(args);
            }
            if (args.UpdateType == BinItemUpdateType.Rename)
            {
                RenameAssetInTree(args);
            }
            if (args.UpdateType == BinItemUpdateType.AssetMove)
            {
                _movedAssetEventCache.Add(args);
            }
            if (args.UpdateType == BinItemUpdateType.UpdateCopyToLibrary)
            {
                ConvertAssetToCopied(args);
            }
            SortTree(Items);
        }

        void RenameSelectedItem()
        {
            // The command's CanExecute requires a single selection; FirstOrDefault still guards
            // against an empty selection.
            AssetViewModel selectedAssetVm = SelectedItems.FirstOrDefault();
            if (selectedAssetVm != null)
            {
                selectedAssetVm.IsRenaming = true;
            }
        }

        public override void PreviewSelectedItem()
        {
            // Takes the first non-folder item, so a selection that holds folders can still preview
            // its first media item.
            AssetViewModel selectedAssetVm = SelectedItems.FirstOrDefault(item => !item.IsFolder);
            if (selectedAssetVm != null)
            {
                // The second argument tells the preview window whether the item is audio.
                PreviewManager.PreviewInstance.ShowPreviewWindow(selectedAssetVm.ItemPath,
                    selectedAssetVm.ItemType == BinItemTypes.Audio, true);
            }
        }

        public void ExportSelectedItems()
        {
            // Exports the selected media plus the contents of every selected folder, deduplicated
            // by GetSelectedItemPathsAndFolderContents.
            _assetLibraryGate.ExportAssetsToLibzip(GetSelectedItemPathsAndFolderContents());
        }

        /// <summary>
        /// Looks two levels deep, which covers the whole tree because folders only hold items
        /// directly. Example: one selected folder holding a single video returns true; one selected
        /// empty folder returns false.
        /// </summary>
        public bool SelectedItemsContainMedia()
        {
            // Look at selection
            if (SelectedItems.Any(item => !item.IsFolder))
            {
                return true;
            }
            // Look one level deeper if only folders are selected
            foreach (AssetViewModel selectedItem in SelectedItems.Where(item => item.IsFolder))
            {
                if (selectedItem.Children.Any(childItem => !childItem.IsFolder))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// With nothing selected, only top-level media counts, so a library whose media all sits
        /// inside folders reports false.
        /// </summary>
        public bool CanExportItems()
        {
            // For items, make sure at least one media to export
            // For empty selection, check the backround assets instead
            if (!SelectedItems.Any())
            {
                return Items.Any(item => !item.IsFolder);
            }
            
            return SelectedItemsContainMedia();
        }

        /// <summary>
        /// Gathers top-level media paths, then unions in each folder's child paths, so a path is
        /// sent only once. Example: top-level {a, b} with folder F holding {b, c} exports {a, b,
        /// c}.
        /// </summary>
        public void ExportLibrary()
        {
            var folders = Items.Where(item => item.IsFolder).ToList();
            var topLevelAssets = Items.Where(item => !item.IsFolder).Select(item => item.ItemPath).ToList();
            topLevelAssets = folders.Aggregate(topLevelAssets, (current, folder) => current.Union(folder.Children.Select(child => child.ItemPath)).ToList());
            _assetLibraryGate.ExportAssetsToLibzip(topLevelAssets);
        }

        public void ImportLibzip()
        {
            _assetLibraryGate.ImportAssetsFromLibzip("");
        }

        /// <summary>
        /// Builds a view model from the event's fields and places it in the tree. Folders and items
        /// whose parent folder is not found go to the top level. Otherwise the item becomes a child
        /// of that folder, with Parent set so later moves and removals can detach it. A folder is
        /// therefore never a child, which keeps the tree at two levels.
        /// </summary>
        void AddAssetToTree(LibraryAssetEventArgs args)
        {
            var assetViewModel = new AssetViewModel(this, _dragState)
                {
                    ItemPath = args.Path,
                    ItemName = args.DisplayName,
                    ItemProperties = args.Properties,
                    IsOnline = args.IsOnline,
                    IsCopied = args.IsCopied,
                    IsExpanded = false,
                    StrDuration = args.StrDuration,
                    ItemType = (BinItemTypes) args.ItemType,
                    IsFolder = args.IsFolder,
                    IsSelected = args.IsSelected,
                    StrDimensions = args.StrDimensions,
                    StrSize = args.StrSize
                };
            var parentFolderVm = FindLibraryFolderByName(args.ParentFolder);
            if (parentFolderVm == null || assetViewModel.IsFolder)
            {
                Items.Add(assetViewModel);
            }
            else
            {
                assetViewModel.Parent = parentFolderVm;
                parentFolderVm.Children.Add(assetViewModel);
                // Before startup completes, bulk loading leaves folders collapsed.
                if (_startupComplete)
                {
                    // Auto-expand newly added assets
                    parentFolderVm.IsExpanded = true;
                }
            }
            if (args.StartRenaming)
            {
                // Only top-level items are checked, so an item inside a folder that is still being
                // renamed is left alone. The new item's own path is excluded by comparing
                // ItemPath.
                foreach (AssetViewModel editingVm in Items.Where(item => item.IsRenaming && item.ItemPath != assetViewModel.ItemPath))
                {
                    editingVm.IsRenaming = false;
                }
                assetViewModel.IsRenaming = true;
            }
            // After startup, a new item brings the library tab into view and refreshes the
            // selection-based properties, since the new item may arrive selected.
            if (_startupComplete)
            {
                _toolManager.ShowToolMode(ToolMode.ModeLibrary);
                _toolManager.ShowLibraryMediaBinTab(LibraryMediaBinTabMode.Library);
                NotifySelectionChanged();
            }
        }

        public override void NotifySelectionChanged()
        {
            OnPropertyChanged("CanAddSelectedItemsToTimeline");
            OnPropertyChanged("CanPreviewSelectedItem");
            OnPropertyChanged("CanRenameSelectedItem");
            OnPropertyChanged("CanRemoveSelectedItems");
            OnPropertyChanged("CanCreateNewFolder");
            OnPropertyChanged("CanImportToLibrary");
            OnPropertyChanged("CanImportToFolder");
            OnPropertyChanged("CanShowDetailsDialog");
            OnPropertyChanged("CanExportEntireLibrary");
            OnPropertyChanged("CanImportLibzip");
            OnPropertyChanged("ShouldShowDownloadMoreAssets");

        }


        /// <summary>
        /// Folders are matched by display name and media by path. Each helper removes only the
        /// first match it finds, searching depth-first.
        /// </summary>
        void RemoveAssetFromTree(LibraryAssetEventArgs args)
        {
            if (args.IsFolder)
            {
                RemoveLibraryFolderByNameRecursive(Items, args.DisplayName);
            }
            else
            {
                RemoveLibraryAssetByPathRecursive(Items, args.Path);
            }
        }

        void RenameAssetInTree(LibraryAssetEventArgs args)
        {
            // A folder is found by its old display name among top-level folders; media is found by
            // its path anywhere in the tree. When nothing matches, the event is ignored.
            var assetVM = args.IsFolder ? FindLibraryFolderByName(args.OldDisplayName) : FindLibraryAssetByNameRecursive(Items, args.Path);
            if (assetVM != null)
            {
                assetVM.ItemName = args.DisplayName;
                SortTree(Items);
            }
        }

        /// <summary>
        /// An unmatched path is ignored. Only the IsCopied flag changes, not the item's path.
        /// </summary>
        void ConvertAssetToCopied(LibraryAssetEventArgs args)
        {
            var assetVM = FindLibraryAssetByNameRecursive(Items, args.Path);
            if (assetVM != null)
            {
                assetVM.IsCopied = true;
            }
        }

        void DownloadMoreAssets()
        {
            _urlLauncherGate.LaunchDownloadMoreAssets();
        }

        public bool ShouldShowDownloadMoreAssets
        {
            get { return !SelectedItems.Any(); }
        }

        /// <summary>
        /// Sorts each level in place and then recurses into each item's Children. Order comes from
        /// Sort on the collection, an extension whose comparison lives with AssetViewModel.
        /// </summary>
        void SortTree(ObservableCollection<AssetViewModel> items)
        {
            items.Sort();
            foreach (AssetViewModel assetViewModel in items)
            {
                SortTree(assetViewModel.Children);
            }
        }

        /// <summary>
        /// Applies one cached move. The asset is detached from its current parent (or from the top
        /// level) and attached to the folder named in the event. An empty folder name means the
        /// library root. Example: ParentFolder "Clips" with no such folder returns early and leaves
        /// the asset where it is. ParentFolder empty makes folderVM null, so the asset moves to the
        /// top level.
        /// </summary>
        void MoveAssetToNewFolder(LibraryAssetEventArgs args)
        {
            var assetVM = FindLibraryAssetByNameRecursive(Items, args.Path);
            var folderVM = FindLibraryFolderByName(args.ParentFolder);
            if (assetVM != null && (!String.IsNullOrEmpty(args.ParentFolder) && folderVM == null))
            {
                // Destination folder doesn't exist anymore
                return;
            }
            // An event for a path that is no longer in the tree does nothing.
            if (assetVM != null)
            {
                if (assetVM.Parent == null)
                {
                    Items.Remove(assetVM);
                }
                else
                {
                    assetVM.Parent.Children.Remove(assetVM);
                }
                // Parent must track the containing collection; removal and GetSiblingList both
                // read it.
                assetVM.Parent = folderVM;
                if (folderVM == null)
                {
                    Items.Add(assetVM);
                }
                else
                {
                    folderVM.Children.Add(assetVM);
                    folderVM.IsExpanded = true;
                }
                SortTree(Items);
            }
        }

        public override void AddSelectedToTimeline()
        {
            // Folders are skipped and their contents are not added, unlike export and remove.
            _assetLibraryGate.AddAssetsToTimeline(SelectedItems.Where(item => !item.IsFolder).Select(item => item.ItemPath).ToList());
        }

        /// <summary>
        /// Called when inline editing ends with new text. A valid name is sent to the gate, and the
        /// label changes only when the gate's Rename event arrives. An invalid name puts the item
        /// back into rename mode so the user can edit again.
        /// </summary>
        public override void RequestRenameSelection(BinItemViewModel itemToRename, string newText)
        {
            var assetVM = itemToRename as AssetViewModel;
            if (assetVM == null)
            {
                return;
            }
            if (IsNewNameValid(assetVM, newText))
            {
                _assetLibraryGate.RenameAsset(assetVM.ItemPath, assetVM.ItemName, newText, assetVM.IsFolder);
            }
            else
            {
                assetVM.IsRenaming = true;
            }
        }

        /// <summary>
        /// Shows a message box and returns false on the first rule broken. Only media names are
        /// checked for characters from the resource list. Both kinds are checked for a
        /// case-insensitive clash with a sibling of the same kind. Example: renaming asset "Intro"
        /// to "INTRO" passes because the item itself is excluded; renaming another sibling to
        /// "intro" fails.
        /// </summary>
        public bool IsNewNameValid(AssetViewModel itemToRename, string newText)
        {
            // Asset names must not contain invalid file name characters
            if (!itemToRename.IsFolder)
            {
                string invalidCharacters = Resources.IDS_Invalid_Filename_Characters;
                if (newText.IndexOfAny(invalidCharacters.ToCharArray()) >= 0)
                {
                    MessageBox.Show(String.Format(Resources.IDS_Name_Not_Allowed, invalidCharacters));
                    return false;
                }
            }

            if (GetSiblingList(itemToRename).Any(item => item.ItemName.Equals(newText, StringComparison.OrdinalIgnoreCase) && !item.Equals(itemToRename)))
            {
                MessageBox.Show(string.Format(itemToRename.IsFolder ? Resources.IDS_Folder_Name_Already_Exists : Resources.IDS_Asset_Name_Already_Exists, newText));
                return false;
            }
            return true;
        }

        


        public override void ExtractSelectedCamrecContents()
        {
        }

        /// <summary>
        /// Asks for confirmation first. It then sends the selected folder names and the paths of
        /// selected media and of every selected folder's children, deduplicated with Union. The
        /// preview window is closed before removal, and selection is cleared afterwards.
        /// </summary>
        public override void RemoveSelectedItems()
        {
            if (SelectedItems.Count == 0)
            {
                return;
            }

            if (MessageBox.Show(Resources.IDS_Remove_Item_From_Library, Resources.IDS_Title_Camtasia,
                                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                List<AssetViewModel> folders = SelectedItems.Where(item => item.IsFolder).ToList();
                List<string> folderNames = folders.Select(item => item.ItemName).ToList();
                List<string> folderFilePaths = SelectedItems.Where(item => !item.IsFolder).Select(item => item.ItemPath).ToList();
                folderFilePaths = folders.Aggregate(folderFilePaths,
                                                    (current, folder) =>
                                                    current.Union(folder.Children.Select(child => child.ItemPath)).ToList());

                PreviewManager.PreviewInstance.ClosePreviewWindow();
                _assetLibraryGate.RemoveAssetsFromLibrary(folderFilePaths, folderNames);
                ClearSelectedItems(null);
            }
        }

        public override List<string> GetSelectedItemFilePathsForDragAndDrop()
        {
            return GetSelectedItemPathsAndFolderContents();
        }

        /// <summary>
        /// Selected media paths come first, followed by each selected folder's child paths in
        /// folder order. Union drops paths already listed, for example a child that is also
        /// selected on its own.
        /// </summary>
        public List<string> GetSelectedItemPathsAndFolderContents()
        {
            var folders = SelectedItems.Where(item => item.IsFolder).ToList();

            var topLevelAssets = SelectedItems.Where(item => !item.IsFolder).Select(item => item.ItemPath).ToList();

            topLevelAssets = folders.Aggregate(topLevelAssets,
                                               (current, folder) =>
                                               current.Union(folder.Children.Select(child => child.ItemPath)).ToList());
            return topLevelAssets;
        }

        /// <summary>
        /// Appends selected items level by level: first those at this level, then, for each folder,
        /// its selected children. A selected folder and its selected children are therefore both
        /// listed.
        /// </summary>
        public void GetSelectedItemsRecursive(ObservableCollection<AssetViewModel> items, List<AssetViewModel> listOfItems)
        {
            listOfItems.AddRange(items.Where(i => i.IsSelected));
            foreach (AssetViewModel item in items.Where(item => item.IsFolder))
            {
                GetSelectedItemsRecursive(item.Children, listOfItems);
            }
        }

        /// <summary>
        /// Built fresh on every read by walking the whole tree. Callers that read it several times
        /// in a row walk the tree several times; the read-only copy does not follow later selection
        /// changes.
        /// </summary>
        public override ReadOnlyCollection<AssetViewModel> SelectedItems
        {
            get
            {
                var selectedItems = new List<AssetViewModel>();
                GetSelectedItemsRecursive(Items, selectedItems);
                return selectedItems.AsReadOnly();
            }
        }

        /// <summary>
        /// Any argument that is not a folder, including null, sends the files to the library root.
        /// After a confirmed dialog, the directory of the first chosen file becomes the next
        /// starting folder.
        /// </summary>
        public void ImportMediaToFolder(AssetViewModel destinationFolder)
        {
            var openFileDialog = new OpenFileDialog
                {
                    InitialDirectory = Config.GeneralConfig.MRUImportPath,
                    Multiselect = true,
                    Filter = Resources.IDS_Import_Filter_Extended,
                    FilterIndex = 0
                };

            bool? dialogResult = openFileDialog.ShowDialog();
            if (dialogResult == true && dialogResult.HasValue)
            {
                _assetLibraryGate.AddMediaToFolder(openFileDialog.FileNames.ToList(), destinationFolder != null && destinationFolder.IsFolder ? destinationFolder.ItemName : "");
                Config.GeneralConfig.MRUImportPath = Path.GetDirectoryName(openFileDialog.FileNames[0]);
            }
        }

        /// <summary>
        /// The folder appears in the tree only when the gate raises the matching Add event, as a
        /// top-level folder.
        /// </summary>
        public void CreateNewFolder()
        {
            string newFolderName = GetUniqueNewFolderName();
            var assetVM = new AssetViewModel(this, _dragState)
            {
                ItemName = newFolderName,
                ItemPath = "",
                IsFolder = true
            };
            _assetLibraryGate.CreateFolder(newFolderName);
        }

        public override void DropSelectedOntoItem(BinItemViewModel item)
        {
            MoveSelectedAssetsToFolder(item as AssetViewModel);
        }

        /// <summary>
        /// Sends the selected item paths that can move to the gate in one call. Items already in
        /// the destination are skipped. Items whose name already exists there, compared
        /// case-insensitively, are recorded in _movedAssetErrorMessageCache and not sent. A null
        /// destination means the library root; there only top-level media names count as clashes.
        /// The tree changes later, through cached AssetMove events applied when the drag ends.
        /// </summary>
        public void MoveSelectedAssetsToFolder(AssetViewModel destination)
        {
            string destinationStr = destination != null ? destination.ItemName : "";
            List<string> destinationItems = destination != null
                                                ? destination.Children.Select(item => item.ItemName).ToList()
                                                : Items.Where(item => !item.IsFolder).Select(item => item.ItemName).ToList();
            var filesToMove = new List<string>();
            // Reset to empty on each move request, so only this request's conflicts are shown.
            _movedAssetErrorMessageCache = "";
            foreach (AssetViewModel selectedVM in SelectedItems)
            {
                // Skip any already in the destination
                if (destination == null && selectedVM.Parent == null
                    || (destination != null && destination.Equals(selectedVM.Parent)))
                {
                    continue;
                }
                if (destinationItems.Contains(selectedVM.ItemName, StringComparer.OrdinalIgnoreCase))
                {
                    _movedAssetErrorMessageCache += NeverTranslateNS.NeverTranslateClass.NeverTranslate("\n '") + selectedVM.ItemName + NeverTranslateNS.NeverTranslateClass.NeverTranslate("'");
                    continue;
                }
                filesToMove.Add(selectedVM.ItemPath);
            }
            
            if (filesToMove.Count > 0)
            {
                _assetLibraryGate.MoveAssetsToFolder(filesToMove, destinationStr);
            }
        }

        public void RenameAsset(AssetViewModel assetVM, string newDisplayName)
        {
            _assetLibraryGate.RenameAsset(assetVM.ItemPath, assetVM.ItemName, newDisplayName, assetVM.IsFolder);
        }

        /// <summary>
        /// Siblings are items of the same kind (folder or media) at the same level, including the
        /// item itself. IsNewNameValid excludes the item when it checks.
        /// </summary>
        public List<AssetViewModel> GetSiblingList(AssetViewModel assetViewModel)
        {
            if (assetViewModel.Parent == null)
            {
                return Items.Where(item => item.IsFolder == assetViewModel.IsFolder).ToList();
            }
            return assetViewModel.Parent.Children.Where(item => item.IsFolder == assetViewModel.IsFolder).ToList();
        }

        /// <summary>
        /// Searches only the top level, which is enough because AddAssetToTree always puts folders
        /// there. The match ignores case, and a null or empty name gives null, which callers read
        /// as the library root.
        /// </summary>
        public AssetViewModel FindLibraryFolderByName(string folderName)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                return null;
            }
            return Items.FirstOrDefault(item => item.IsFolder && item.ItemName.Equals(folderName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Depth-first search for media by path, ignoring case. Folders are never returned, but
        /// their children are searched, and the first match wins.
        /// </summary>
        public static AssetViewModel FindLibraryAssetByNameRecursive(ObservableCollection<AssetViewModel> assetViewModels,
                                                                     string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }
            foreach (AssetViewModel assetViewModel in assetViewModels)
            {
                if (!assetViewModel.IsFolder && assetViewModel.ItemPath.Equals(filePath, StringComparison.OrdinalIgnoreCase))
                {
                    return assetViewModel;
                }
                if (assetViewModel.IsFolder)
                {
                    AssetViewModel found = FindLibraryAssetByNameRecursive(assetViewModel.Children, filePath);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public static bool RemoveLibraryAssetByPathRecursive(ObservableCollection<AssetViewModel> items, string assetPath)
        {
            foreach (AssetViewModel assetViewModel in items)
            {
                if (!assetViewModel.IsFolder && assetViewModel.ItemPath.Equals(assetPath, StringComparison.OrdinalIgnoreCase))
                {
                    // The method returns right after Remove, so the foreach enumerator is never
                    // advanced over the modified collection.
                    items.Remove(assetViewModel);
                    return true;
                }
            }

            // With no match at this level, each item's Children are tried in order; Any stops at
            // the first subtree that removed something.
            return items.Any(assetViewModel => RemoveLibraryAssetByPathRecursive(assetViewModel.Children, assetPath));
        }

        /// <summary>
        /// Same shape as the path-based remover, but it matches folders by display name and ignores
        /// case.
        /// </summary>
        public static bool RemoveLibraryFolderByNameRecursive(ObservableCollection<AssetViewModel> items, string displayName)
        {
            foreach (AssetViewModel assetViewModel in items)
            {
                if (assetViewModel.IsFolder && assetViewModel.ItemName.Equals(displayName, StringComparison.OrdinalIgnoreCase))
                {
                    items.Remove(assetViewModel);
                    return true;
                }
            }

            return items.Any(assetViewModel => RemoveLibraryFolderByNameRecursive(assetViewModel.Children, displayName));
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            _dragState.IsAssetDraggingChanged -= IsAssetDraggingChanged;
            _dragState.IsExplorerDragOverWindowChanged -= IsExplorerDragOverWindowChanged;
            if (_assetLibraryGate != null)
            {
                _assetLibraryGate.UpdateAsset -= AssetUpdatedHandler;
            }
        }

        /// <summary>
        /// Tries the base name first, then appends a counter until no top-level folder has that
        /// name. Example: with the base name and "base (1)" already present, it returns "base (2)".
        /// </summary>
        string GetUniqueNewFolderName()
        {
            string baseName = Resources.IDS_Asset_New_Folder;
            string folderName = baseName;
            int i = 1;
            while (FindLibraryFolderByName(folderName) != null)
            {
                folderName = baseName +
                             String.Format(NeverTranslateNS.NeverTranslateClass.NeverTranslate(" ({0})"), i);
                i++;
            }
            return folderName;
        }
    }
}
