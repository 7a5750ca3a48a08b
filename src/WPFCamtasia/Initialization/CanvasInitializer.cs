using System;
using WPFCommonFiles.Interfaces;

namespace WPFCamtasia.Initialization
{
    /// <summary>
    /// The canvas starts zoomed to fit the editor window.
    /// </summary>
    public class CanvasInitializer : ICanvasInitializer
    {
        private readonly IEditorInterop _editorInterop;

        public CanvasInitializer(IEditorInterop editorInterop)
        {
            _editorInterop = editorInterop ?? throw new ArgumentNullException(nameof(editorInterop));
        }

        public void InitializeCanvasState()
        {
            _editorInterop.CanvasZoomToFit();
        }
    }
}
