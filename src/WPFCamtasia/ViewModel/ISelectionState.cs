using System.Collections.Generic;

namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// The selection of a bin, as its items and the multi-select rectangle see it.
    /// </summary>
    public interface ISelectionState
    {
        bool IsSingleItemSelected { get; }
        bool CanPreviewSelectedItem { get; }
        List<BinItemViewModel> SelectedItemsAsBinViewModels { get; }
        void ClearSelectedItems(BinItemViewModel itemToSkip);
        void NotifySelectionChanged();
        void PreviewSelectedItem();
        void RequestRenameSelection(BinItemViewModel itemToRename, string newText);
        void DropSelectedOntoItem(BinItemViewModel item);
        List<string> GetSelectedItemFilePathsForDragAndDrop();
    }
}
