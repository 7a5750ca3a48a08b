/*
 * Sets the process-wide WPF render mode from the native GPU-acceleration setting and the machine's
 * rendering tier.
 */
using System;
using System.Windows.Interop;
using System.Windows.Media;
using InteropDependencies;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using InteropDependencies.Registry;

namespace CamtasiaEditor.Initialization
{
    public class RenderModeInitializer : ISyncStartupInitializer
    {
        private readonly IEditorInterop _editorInterop;

        public RenderModeInitializer(IEditorInterop editorInterop)
        {
            _editorInterop = editorInterop ?? throw new ArgumentNullException(nameof(editorInterop));
        }

        public void Initialize()
        {
            // The native config flag chooses between Default and SoftwareOnly.
            RenderMode currentRenderMode = _editorInterop.GetNativeConfigBoolValue(NativeConfigType.EnableGPUAccelerationConfigType) ? RenderMode.Default : RenderMode.SoftwareOnly;
            // WPF keeps the rendering tier in the high word of Tier, so shifting right by 16 gives
            // 0, 1 or 2. Only tier 2, full hardware acceleration, keeps the configured mode; on
            // tiers 0 and 1 the whole process renders in software even when the flag is on.
            RenderOptions.ProcessRenderMode = RenderCapability.Tier >> 16 == 2 ? currentRenderMode : RenderMode.SoftwareOnly;
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
