using System.Collections.Generic;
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
        /// Adds the files to the root of the library, as importing media with no folder chosen
        /// does.
        /// </summary>
        public void CreateAssetFromFiles(List<string> fileNames)
        {
            _assetLibraryGate?.AddMediaToFolder(fileNames, "");
        }

        private void ShowDetailsDialog()
        {
            SelectedItems.FirstOrDefault()?.ShowDetailsDialog(assetPath => _assetLibraryGate?.CopyAssetToLibrary(assetPath));
        }
    }
}
