using WPFCommonFiles.CustomControls;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.ViewModel;
using WPFCommonViewModel.ViewModel;
using WPFElementsRes.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace WPFCamtasia.ViewModel
{
    // This is the base class for the Clips and Assets bins; it works off of a generic data type
    // derived from BinItemViewModel.  It contains the common interfaces for acting on the bin's
    // content and the server for the several selection and query capabilities of the GUI (IsFirstSelectedMedia, SortedMediaBin, etc.)
    public abstract class BinViewModelBase<ItemsType> : ViewModelBase, ISelectionState where ItemsType : BinItemViewModel
    {
        // Editor interfaces
        protected IEditorInterop _editorInterop;
        
        // Long running drag and drop status
        protected IDragState _dragState;
        
        // Manager for the central tooling for the main C# model in Camtasia for the selected capture, behaviors, etc.
        protected ToolManager _toolManager;

        // Indicates if setup is complete; item visibility is handled differently after setup
        protected bool _startupComplete = false;

        // Data holding; drives the display
        private readonly ObservableCollection<ItemsType> _items;

        // Server functions for item handling
        public abstract void AddSelectedToTimeline();
        public abstract void ExtractSelectedCamrecContents();
        public abstract void RemoveSelectedItems();
        /// <summary>
        /// Called by items whenever their selection or online state changes, and by
        /// ClearSelectedItems.
        /// </summary>
        public abstract void NotifySelectionChanged();

        public abstract bool CanPreviewSelectedItem { get; }
        public abstract void PreviewSelectedItem();
        public abstract void DropSelectedOntoItem(BinItemViewModel item);
        /// <summary>
        /// Items route renames here because the underlying file has to change first; see
        /// BinItemViewModel.RequestRename.
        /// </summary>
        public abstract void RequestRenameSelection(BinItemViewModel itemToRename, string newText);

        // Gets the file paths needed for drag and drop operations to the OS
        public abstract List<string> GetSelectedItemFilePathsForDragAndDrop();

        #region Constructor
        // Dependency injected constructor
        protected BinViewModelBase(IEditorInterop editorInterop, IDragState dragState, ToolManager toolManager)
        {
            _startupComplete = false;
            _editorInterop = editorInterop;
            _dragState = dragState;
            _toolManager = toolManager;
            // Created once and never replaced; Items always exposes this same collection.
            _items = new ObservableCollection<ItemsType>();
        }
        #endregion


        #region ISelectionStateinterface
        // This interface is the basis for selection, cross-bin operations, etc
        public ObservableCollection<ItemsType> Items => _items;

        // Items interface used for selection means of extending from BinItemViewModel any item that
        // is drawn in the clips/assets/library bins and treating it that way
        virtual public ReadOnlyCollection<ItemsType> SelectedItems => Items.Where(i => i.IsSelected).ToList().AsReadOnly();

        // Utility method for determining how many items are selected
        public bool IsSingleItemSelected => SelectedItems.Count == 1;

        // Event handling of item click; this clears clicks from other items
        public void ClearSelectedItems(BinItemViewModel itemToSkip)
        {
            // SelectedItems is a fresh copy on every read, so clearing IsSelected inside this loop
            // does not change the sequence being walked. Each cleared item notifies the selection
            // state itself; the call below also covers the case where nothing was cleared.
            foreach (var item in SelectedItems.Where(item => item != itemToSkip))
            {
                item.IsSelected = false;
            }

            NotifySelectionChanged();
        }

        // Media items add to the timeline the first dragged so it needs to be tested specially
        public bool IsFirstSelectedMedia(BinItemViewModel itemToCheck)
        {
            // No selection gives false. "First" means first in Items order, not click order. Paths
            // compare case-insensitively, so C:\a.mp4 and c:\A.MP4 match.
            return SelectedItems.Count == 0 ? false : itemToCheck.ItemPath.Equals(SelectedItems[0].ItemPath, StringComparison.OrdinalIgnoreCase);
        }

        // Once setup for the bin is complete, item visibility is handled massed
        public void StartupComplete()
        {
            // One-way: this class offers no way to set the flag back to false.
            _startupComplete = true;
        }

        // converts selected items into the base type
        public List<BinItemViewModel> SelectedItemsAsBinViewModels => SelectedItems.ToList().ConvertAll(a => (BinItemViewModel) a);
        #endregion
    }
}
