using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;

namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// Stand-in for the newer library panel, which is not in this repository: where its feature
    /// switch is on, the classic library serves in its place.
    /// </summary>
    public class RemarkableLibraryViewModel : LibraryViewModel
    {
        public RemarkableLibraryViewModel(IEditorInterop editorInterop, IDragState dragState, ToolManager toolManager, EditorConfig config)
            : base(editorInterop, dragState, toolManager, config)
        {
        }
    }
}
