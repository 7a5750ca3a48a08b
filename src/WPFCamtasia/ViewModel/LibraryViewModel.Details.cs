using System.Linq;

namespace WPFCamtasia.ViewModel
{
    public partial class LibraryViewModel
    {
        /// <summary>
        /// True while library assets are dragged, or files are dragged in from the desktop: the
        /// library then shows where they can be dropped.
        /// </summary>
        public bool IsAssetDragDrop => _dragState.IsAssetDragging || _dragState.IsExplorerDragOverWindow;

        /// <summary>
        /// Shows the properties of the one selected asset; a linked asset can be copied into the
        /// library from there.
        /// </summary>
        private void ShowDetailsDialog()
        {
            SelectedItems.FirstOrDefault()?.ShowDetailsDialog(assetPath => _assetLibraryGate?.CopyAssetToLibrary(assetPath));
        }
    }
}
