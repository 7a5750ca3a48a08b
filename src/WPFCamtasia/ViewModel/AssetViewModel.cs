using WPFCommonFiles.CustomControls;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel.Command;
using WPFElementsRes.Properties;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// View model for asset items - still images, audio, video, etc.
    /// </summary>
    public class AssetViewModel : BinItemViewModel, IDisposable
    {
        // Must inform the UI explicity about a change so the bin updates when assets are dragged to the timeline
        protected readonly IDragState _dragState;
        /// <summary>
        /// Set only while ShowDetailsDialog runs, so an IsCopied change reaches the open details
        /// dialog and nothing else.
        /// </summary>
        private MediaPropertiesViewModel _assetPropertiesViewModel;

        public AssetViewModel(ISelectionState selectionState, IDragState dragState) : base(selectionState)
        {
            Children = new ObservableCollection<AssetViewModel>();
            _dragState = dragState;
            // These subscriptions tie the item's lifetime to the drag state; Dispose removes them,
            // so each item must be disposed when it leaves the bin.
            _dragState.IsAssetDraggingChanged += IsAssetDraggingChanged;
            _dragState.IsExplorerDragOverWindowChanged += IsExplorerDragOverWindowChanged;
        }

        #region Properties

        private bool _matchedSearch = true;
        public bool MatchedSearch
        {
            get { return _matchedSearch; }
            set { SetProperty(ref _matchedSearch, value); }
        }

        private ObservableCollection<AssetViewModel> _children;
        public ObservableCollection<AssetViewModel> Children { get { return _children; } set { SetProperty( ref _children, value ); } }

        public override bool DisplayDimensions => false;

        private AssetViewModel _parent;
        public AssetViewModel Parent { get { return _parent; } set { SetProperty(ref _parent, value); } }

        private bool _isFolder = false;
        public bool IsFolder
        {
            get { return _isFolder; }
            set
            {
                if (SetProperty(ref _isFolder, value))
                {
                    // ShouldShowSize is derived from IsFolder, so its binding must be told
                    // explicitly; folders never show a size.
                    OnPropertyChanged(nameof(ShouldShowSize));
                }
            }
        }

        public override bool ShouldShowSize => !IsFolder;

        private bool _isCopied;
        public bool IsCopied
        {
            get { return _isCopied; }
            set
            {
                if (SetProperty(ref _isCopied, value))
                {
                    OnPropertyChanged(nameof(DynamicItemProperties));
                    // when a convert button is clicked in the details dialog,
                    // the dynamic properties need to alert the Dialog that it needs to be updated
                    if (_assetPropertiesViewModel != null)
                    {
                        // Rebuilds the same text the dialog was opened with, so the copied or
                        // linked line follows the new state.
                        _assetPropertiesViewModel.ItemProperties = ItemProperties + DynamicItemProperties; 
                    }
                }
            }
        }

        // Get the dynamic string need for the media item properties dialog;
        // Needs to be dynamic because the state can change to copy or link
        public override string DynamicItemProperties
        {
            get
            {
                return IsCopied ? Resources.IDS_Asset_Copied_To_Library : Resources.IDS_Asset_Linked_To_Library;
            }
        }

        private bool _isExpanded;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { SetProperty(ref _isExpanded, value); }
        }
       
        private bool _IsExplorerDragOverAsset;
        public bool IsExplorerDragOverAsset
        {
            get { return _IsExplorerDragOverAsset; }
            set 
            {
                if (SetProperty(ref _IsExplorerDragOverAsset, value))
                {
                    // IsAssetDragDrop is derived from this value, so a change here must be
                    // announced as well.
                    OnPropertyChanged(nameof(IsAssetDragDrop));
                }
            }
        }

        public bool IsAssetDragDrop
        {
            get
            {
                // True when any of three drag sources is active: an asset drag, an Explorer drag
                // over the window, or an Explorer drag over this asset.
                return _dragState != null && (_dragState.IsAssetDragging || _dragState.IsExplorerDragOverWindow || IsExplorerDragOverAsset);
            }
        }

        // internal command to cause this asset to Preview it's content
        private ICommand _PreviewSelectedItemCommand;
        public ICommand PreviewSelectedItemsCommand
        {
            get
            {
                // Created on first access and reused, so bindings always see the same command
                // instance.
                return _PreviewSelectedItemCommand ?? (_PreviewSelectedItemCommand = new RelayCommand(() =>
                {
                    // selection state has the list of things to preview
                    SelectionState.PreviewSelectedItem();
                }, () =>
                {
                    return SelectionState.CanPreviewSelectedItem;
                }));
            }
        }
        #endregion

        // show the dialog
        public void ShowDetailsDialog(MediaPropertiesViewModel.ConvertLinkedAssetToCopied convertLinkedAssetToCopied)
        {
            // build a view model
            _assetPropertiesViewModel = new MediaPropertiesViewModel(ItemName, ItemProperties + DynamicItemProperties, ItemPath, IsCopied, convertLinkedAssetToCopied);
            // send it to the dialog
            WPFCommonFiles.Dialogs.ReusableDialog.ShowModal(new ToolPanel.MediaPropertiesDialog(_assetPropertiesViewModel));
            // discard it
            _assetPropertiesViewModel = null;
        }

        public override void RequestRename(string newText)
        {
            // no change
            if (String.IsNullOrEmpty(newText) || newText.Equals(ItemName))
            {
                return;
            }

            // selection state process the rename
            SelectionState.RequestRenameSelection(this, newText);
        }

        /// <summary>
        /// Overrides the base refusal: renaming is offered only when exactly one item is selected.
        /// </summary>
        public override bool CanRename()
        {
            // Canonically, Camtasia prohibited bulk rename operations
            return SelectionState.IsSingleItemSelected;
        }

        public void Dispose()
        {
            // Must mirror the handlers added in the constructor; a missing one keeps this item
            // reachable from the drag state.
            _dragState.IsAssetDraggingChanged -= IsAssetDraggingChanged;
            _dragState.IsExplorerDragOverWindowChanged -= IsExplorerDragOverWindowChanged;
        }

        private void IsAssetDraggingChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(IsAssetDragDrop));
        }

        private void IsExplorerDragOverWindowChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(IsAssetDragDrop));
        }
    }
}
