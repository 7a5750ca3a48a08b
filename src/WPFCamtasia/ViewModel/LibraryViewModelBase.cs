using WPFCommonFiles.Interfaces;

namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// The library bin: its assets, loaded on request, and whether files dragged in from the
    /// desktop are over it.
    /// </summary>
    public abstract class LibraryViewModelBase : BinViewModelBase<AssetViewModel>
    {
        private bool _isExplorerDragOverLibrary;

        protected LibraryViewModelBase(IEditorInterop editorInterop, IDragState dragState, ToolManager toolManager)
            : base(editorInterop, dragState, toolManager)
        {
        }

        public abstract void LoadLibrary();

        public bool IsExplorerDragOverLibrary
        {
            get => _isExplorerDragOverLibrary;
            set => SetProperty(ref _isExplorerDragOverLibrary, value);
        }
    }
}
