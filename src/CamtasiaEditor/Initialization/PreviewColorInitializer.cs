/*
 * Builds the preview and ruler colors from the application's named color resources and passes the
 * same set to both the editor interop and the bridge gate. It runs after the launcher with no
 * declared dependency.
 */
using System.Windows.Media;
using InteropDependencies;
using WPFCommonFiles.Interfaces;
using InteropDependencies.Bridge;
using InteropDependencies.Preview;
using WPFCommonFiles.Wrappers;

namespace CamtasiaEditor.Initialization
{
    public class PreviewColorInitializer : ISyncStartupInitializer
    {
        private readonly ICurrentApplicationWrapper _applicationWrapper;
        private readonly IEditorInterop _editorInterop;
        private readonly IBridgeGate _bridgeGate;

        public PreviewColorInitializer(ICurrentApplicationWrapper applicationWrapper, IEditorInterop editorInterop, IBridgeGate bridgeGate)
        {
            _applicationWrapper = applicationWrapper ?? throw new System.ArgumentNullException(nameof(applicationWrapper));
            _editorInterop = editorInterop ?? throw new System.ArgumentNullException(nameof(editorInterop));
            _bridgeGate = bridgeGate ?? throw new System.ArgumentNullException(nameof(bridgeGate));
        }

        public bool ShouldInitializeBeforeLauncher => false;

        public void Initialize()
        {
            // The unboxing cast yields a local copy of the Color struct, so setting its alpha
            // below leaves the shared resource unchanged. Each cast throws if the resource is not
            // a Color.
            Color previewInnerBorderColor = (Color) _applicationWrapper.FindResource("DarkPanelColor");
            // Alpha 230 of 255 makes the area outside the editing dimensions about 90 percent
            // opaque.
            previewInnerBorderColor.A = 230;

            PreviewColors previewColors = new PreviewColors
            {
                OutsideEditingDimensionsColor = previewInnerBorderColor,
                EditingDimensionsBorderColor = (Color) _applicationWrapper.FindResource("ControlOutlineColor"),
                RulerFillColor = (Color) _applicationWrapper.FindResource("MainPanelColor"),
                RulerTextColor = (Color) _applicationWrapper.FindResource("TextColor"),
                RulerLineColor = (Color) _applicationWrapper.FindResource("InputSecondaryColor"),
                RulerActiveDragTextColor = (Color) _applicationWrapper.FindResource("TextBrightColor"),
            };

            // The same PreviewColors instance is passed to both receivers, so they get the same
            // values.
            _editorInterop.SetPreviewColors(previewColors);

            _bridgeGate.SetPreviewColors(previewColors);
        }
    }
}
