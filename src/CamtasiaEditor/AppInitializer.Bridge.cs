/*
 * Registers the bridge services in the DryIoc container that the partial AppInitializer holds,
 * mapping each bridge interface to one implementation. Nothing is built here; objects are created
 * only when something resolves them from the container.
 */
using System;
using DryIoc;
using WPFCommonFiles.Bridge;
using CamtasiaEditor.Startup;

namespace CamtasiaEditor
{
    public partial class AppInitializer : IDisposable, IMainWindowResolver
    {
        private void RegisterBridge()
        {
            // Registrations with no reuse argument use the container's default reuse.
            _container.Register<IBridgeDialogDisplayer, BridgeDialogDisplayer>();
            _container.Register<IBridgeDelegator, BridgeDelegator>();

            // All six rules share one service type, so DryIoc keeps every one and they can be
            // resolved together as a collection; each is transient, so every resolution builds
            // fresh rule instances.
            _container.Register<IBridgeEffectsRule, BridgeMicrophoneAudioEffectsRule>(Reuse.Transient);
            _container.Register<IBridgeEffectsRule, BridgeVisualMediaEffectsRule>(Reuse.Transient);
            _container.Register<IBridgeEffectsRule, BridgeNonCameraRecordingVisualMediaEffectsRule>(Reuse.Transient);
            _container.Register<IBridgeEffectsRule, BridgeCameraRecordingEffectsRule>(Reuse.Transient);
            _container.Register<IBridgeEffectsRule, BridgeScreenRecordingEffectsRule>(Reuse.Transient);
            _container.Register<IBridgeEffectsRule, BridgeSmartFocusRule>(Reuse.Transient);

            _container.Register<IBridgeEffectsRetriever, BridgeEffectsRetriever>();
            _container.Register<IBridgeBackgroundsRetriever, BridgeBackgroundsRetriever>();
            _container.Register<IBridgeFiltersRetriever, BridgeFiltersRetriever>();
            _container.Register<IBridgeItemsFactory, BridgeItemsFactory>();
            _container.Register<IBridgeInitiator, BridgeInitiator>();
            _container.Register<IBridgeConfig, BridgeRegistryConfig>();
            _container.Register<IBridgeSelector, BridgeSelector>();
            _container.Register<IBridgeViewModel, BridgeViewModel>();
            _container.Register<IBridgeWindowFactory, BridgeWindowFactory>();
            _container.Register<IBridgeLauncher, BridgeLauncher>();
        }
    }
}
