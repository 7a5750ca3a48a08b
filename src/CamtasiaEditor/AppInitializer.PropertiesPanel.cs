/*
 * Fills the DryIoc container held in the _container field with the service mappings behind the
 * properties panel: its effect, annotation, cursor, audio, text and quick-property view models,
 * and the helpers they use. The method only records type mappings and builds no objects. Each
 * implementation's constructor dependencies are looked up later, when something resolves it. It
 * must have run before any of these services is resolved from _container, or that lookup finds no
 * mapping to use.
 */
using System;
using System.Windows.Threading;
using YouTube.Interfaces;
using CamtasiaEditor.Cicd;
using CamtasiaEditor.Handlers;
using CamtasiaEditor.Startup;
using DryIoc;
using WPFCommonControls.EditPathDialog;
using WPFCommonFiles.Fonts;
using WPFPropertiesPanel;
using WPFPropertiesPanel.Audio;
using WPFPropertiesPanel.Effects;
using WPFPropertiesPanel.Presets;
using WPFPropertiesPanel.Quiz;
using WPFPropertiesPanel.SelectionLogic;
using WPFTimeline.Presentation.ViewModels;

namespace CamtasiaEditor
{
    // AppInitializer handles the logic for initialization of
    // common control dependencies
    public partial class AppInitializer : IDisposable, IMainWindowResolver
    {
        /// <summary>
        /// Each Register&lt;TService, TImplementation&gt;() call maps an interface to the class the
        /// container builds for it. Each single-argument Register&lt;T&gt;() call registers the
        /// class as its own service, so consumers must ask for the class type. No reuse argument is
        /// passed anywhere, so every mapping takes the container's default lifetime. In DryIoc that
        /// is transient unless the rules _container was created with say otherwise; making one
        /// shared needs an explicit reuse argument here.
        /// </summary>
        private void RegisterPropertiesPanelDependencies()
        {
            // The order of calls inside this method has no effect on resolution, because DryIoc
            // reads constructor dependencies when an object is resolved, not when it is
            // registered. A view model may therefore depend on a service registered further down.
            _container.Register<IPresetableAnnotationViewModel, PresetableAnnotationViewModel>();
            _container.Register<IPresetableEffectViewModel, PresetableEffectViewModel>();
            _container.Register<IAvailableFontStyles, AvailableFontStyles>();
            _container.Register<IFontFamilyCollectionExtender, FontFamilyCollectionExtender>();

            // Each service type appears only once in this method. Under DryIoc's default rules, a
            // second registration of a type already listed here adds another default mapping
            // instead of replacing the first, so a plain resolve of that type would become
            // ambiguous.
            _container.Register<IGetPropertySetterProvider, GetPropertySetterProvider>();
            _container.Register<IPropertyReverter, PropertyReverter>();
            _container.Register<WPFPropertiesPanel.FreezeRegion.IFreezeRegionViewModel, WPFPropertiesPanel.FreezeRegion.FreezeRegionViewModel>();
            _container.Register<WPFPropertiesPanel.ViewModel.IHeaderTitleViewModel, WPFPropertiesPanel.ViewModel.HeaderTitleViewModel>();
            _container.Register<WPFPropertiesPanel.Effects.IEffectModifier, WPFPropertiesPanel.Effects.EffectModifier>();
            // ITimelineSelectionState and, further down, IPropertiesPanelViewChanger are
            // interfaces from WPFCommonFiles bound to implementations in WPFPropertiesPanel. Code
            // that depends only on the shared interface receives the panel's class when it
            // resolves from this container.
            _container.Register<WPFCommonFiles.Interfaces.ITimelineSelectionState, WPFPropertiesPanel.SelectionLogic.TimelineSelectionState>();
            _container.Register<WPFPropertiesPanel.ViewModel.ITimelineLengthViewModel, WPFPropertiesPanel.ViewModel.TimelineLengthViewModel>();
            _container.Register<WPFPropertiesPanel.ViewModel.Behaviors.IBehaviorsViewModel, WPFPropertiesPanel.ViewModel.Behaviors.BehaviorsViewModel>();
            _container.Register<WPFPropertiesPanel.DeviceFrames.IDeviceFramePopulator, WPFPropertiesPanel.DeviceFrames.DeviceFramePopulator>();
            _container.Register<WPFPropertiesPanel.DeviceFrames.IDeviceFrameDialogDisplayer, WPFPropertiesPanel.DeviceFrames.DeviceFrameDialogDisplayer>();
            _container.Register<WPFPropertiesPanel.DeviceFrames.IDeviceFramesViewModel, WPFPropertiesPanel.DeviceFrames.DeviceFramesViewModel>();
            // The ONNX model populator is registered here, apart from IBackgroundRemovalViewModel
            // further down; the grouping is cosmetic, since both mappings live in the same
            // container.
            _container.Register<WPFPropertiesPanel.BackgroundRemoval.IOnnxModelPopulator, WPFPropertiesPanel.BackgroundRemoval.OnnxModelPopulator>();
            _container.Register<WPFPropertiesPanel.Helpers.IDropShadowAngleToDirectionConverter, WPFPropertiesPanel.Helpers.DropShadowAngleToDirectionConverter>();
            _container.Register<WPFPropertiesPanel.VisualEffects.IDropShadowViewModel, WPFPropertiesPanel.VisualEffects.DropShadowViewModel>();
            _container.Register<WPFPropertiesPanel.VisualEffects.IRoundedCornersViewModel, WPFPropertiesPanel.VisualEffects.RoundedCornersViewModel>();
            _container.Register<WPFPropertiesPanel.VisualEffects.ISpotlightViewModel, WPFPropertiesPanel.VisualEffects.SpotlightViewModel>();
            _container.Register<WPFPropertiesPanel.VisualEffects.IMotionBlurViewModel, WPFPropertiesPanel.VisualEffects.MotionBlurViewModel>();
            _container.Register<WPFPropertiesPanel.VisualEffects.IColorizeViewModel, WPFPropertiesPanel.VisualEffects.ColorizeViewModel>();
            _container.Register<WPFPropertiesPanel.VisualEffects.IColorAdjustmentViewModel, WPFPropertiesPanel.VisualEffects.ColorAdjustmentViewModel>();
            _container.Register<WPFPropertiesPanel.VisualEffects.IHotspotViewModel, WPFPropertiesPanel.VisualEffects.HotspotViewModel>();
            _container.Register<WPFPropertiesPanel.VisualEffects.IBorderViewModel, WPFPropertiesPanel.VisualEffects.BorderViewModel>();
            _container.Register<WPFPropertiesPanel.VisualEffects.IChromaKeyViewModel, WPFPropertiesPanel.VisualEffects.ChromaKeyViewModel>();
            _container.Register<WPFPropertiesPanel.VisualEffects.IClipSpeedViewModel, WPFPropertiesPanel.VisualEffects.ClipSpeedViewModel>();
            _container.Register<WPFPropertiesPanel.ViewModel.ICalloutTextViewModel, WPFPropertiesPanel.ViewModel.CalloutTextViewModel>();
            _container.Register<WPFPropertiesPanel.ViewModel.Text.ITextViewModel, WPFPropertiesPanel.ViewModel.Text.TextViewModel>();
            _container.Register<WPFPropertiesPanel.Annotations.IRemixCalloutViewModel, WPFPropertiesPanel.Annotations.RemixCalloutViewModel>();
            _container.Register<WPFPropertiesPanel.Annotations.IRemixArrowAndLineViewModel, WPFPropertiesPanel.Annotations.RemixArrowAndLineViewModel>();
            _container.Register<WPFPropertiesPanel.Annotations.IRemixShapeViewModel, WPFPropertiesPanel.Annotations.RemixShapeViewModel>();
            _container.Register<WPFPropertiesPanel.Transitions.ITransitionsViewModel, WPFPropertiesPanel.Transitions.TransitionsViewModel>();
            _container.Register<WPFPropertiesPanel.Markers.IMarkersViewModel, WPFPropertiesPanel.Markers.MarkersViewModel>();
            // Short names such as IQuizInfoViewModel, ISelectedTabManager and
            // IDynamicEffectViewModelFactory resolve through the using directives at the top of
            // the file, while the rest are written fully qualified. Either form registers the same
            // type, so shortening or qualifying a name changes nothing at runtime.
            _container.Register<IQuizInfoViewModel, QuizInfoViewModel>();
            _container.Register<WPFPropertiesPanel.CursorSmoothing.ICursorSmoothingViewModel, WPFPropertiesPanel.CursorSmoothing.CursorSmoothingViewModel>();
            _container.Register<WPFPropertiesPanel.CursorColor.ICursorColorViewModel, WPFPropertiesPanel.CursorColor.CursorColorViewModel>();
            _container.Register<WPFPropertiesPanel.CursorShadow.ICursorShadowViewModel, WPFPropertiesPanel.CursorShadow.CursorShadowViewModel>();
            // The five quick-property services are separate mappings, so under a transient default
            // each resolve of one of them builds its own instance. State that must be shared
            // between them has to come from a registration with shared reuse.
            _container.Register<WPFPropertiesPanel.QuickProperties.IQuickPropertiesViewModel, WPFPropertiesPanel.QuickProperties.QuickPropertiesViewModel>();
            _container.Register<WPFPropertiesPanel.QuickProperties.IQuickPropertyViewModelCreator, WPFPropertiesPanel.QuickProperties.QuickPropertyViewModelCreator>();
            _container.Register<WPFPropertiesPanel.QuickProperties.IQuickPropertyViewModelResolver, WPFPropertiesPanel.QuickProperties.QuickPropertyViewModelResolver>();
            _container.Register<WPFPropertiesPanel.QuickProperties.IQuickPropertyEditorLauncher, WPFPropertiesPanel.QuickProperties.QuickPropertyEditorLauncher>();
            _container.Register<WPFPropertiesPanel.QuickProperties.IQuickPropertyLinkingService, WPFPropertiesPanel.QuickProperties.QuickPropertyLinkingService>();
            _container.Register<WPFPropertiesPanel.PlaceholderMedia.IPlaceholderMediaPropertiesViewModel, WPFPropertiesPanel.PlaceholderMedia.PlaceholderMediaPropertiesViewModel>();
            _container.Register<ISelectedTabManager, SelectedTabManager>();
            _container.Register<WPFCommonFiles.Interfaces.IPropertiesPanelViewChanger, WPFPropertiesPanel.ViewModel.PropertiesPanelViewChanger>();

            // GlowViewModel is registered under its class only, with no interface. A request for
            // any interface it might implement therefore finds no mapping from this call. The same
            // holds for KeystrokeCalloutsViewModel, SketchMotionViewModel and
            // PropertiesPanelViewModel below.
            _container.Register<WPFPropertiesPanel.VisualEffects.GlowViewModel>();
            _container.Register<WPFPropertiesPanel.VisualEffects.IColorTintViewModel, WPFPropertiesPanel.VisualEffects.ColorTintViewModel>();
            _container.Register<WPFPropertiesPanel.VisualEffects.IMediaMatteViewModel, WPFPropertiesPanel.VisualEffects.MediaMatteViewModel>();
            // The three LUT file services come from WPFCommonFiles but are registered here beside
            // ILUTViewModel. Removing them would leave any class resolved from this container that
            // takes them in its constructor without a mapping for that parameter.
            _container.Register<WPFCommonFiles.LUTs.ILUTFileImporter, WPFCommonFiles.LUTs.LUTFileImporter>();
            _container.Register<WPFCommonFiles.LUTs.ILUTFileSourcePopulator, WPFCommonFiles.LUTs.LUTFileSourcePopulator>();
            _container.Register<WPFCommonFiles.LUTs.ILUTFileRemover, WPFCommonFiles.LUTs.LUTFileRemover>();
            _container.Register<WPFPropertiesPanel.LUTs.ILUTViewModel, WPFPropertiesPanel.LUTs.LUTViewModel>();
            _container.Register<WPFPropertiesPanel.VisualEffects.IOutlineEdgesViewModel, WPFPropertiesPanel.VisualEffects.OutlineEdgesViewModel>();
            _container.Register<WPFPropertiesPanel.BlendMode.IBlendModeViewModel, WPFPropertiesPanel.BlendMode.BlendModeViewModel>();

            _container.Register<WPFPropertiesPanel.BlurRegion.IBlurRegionViewModel, WPFPropertiesPanel.BlurRegion.BlurRegionViewModel>();
            _container.Register<WPFPropertiesPanel.BackgroundRemoval.IBackgroundRemovalViewModel, WPFPropertiesPanel.BackgroundRemoval.BackgroundRemovalViewModel>();
            _container.Register<WPFPropertiesPanel.Annotations.KeystrokeCalloutsViewModel>();
            // Cursor highlight, magnify and spotlight come first. Then come six left-click view
            // models, each with a right-click counterpart of the same suffix: rings, ripple,
            // scope, sound, target and warp.
            _container.Register<WPFPropertiesPanel.CursorEffects.ICursorHighlightViewModel, WPFPropertiesPanel.CursorEffects.CursorHighlightViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.ICursorMagnifyViewModel, WPFPropertiesPanel.CursorEffects.CursorMagnifyViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.ICursorSpotlightViewModel, WPFPropertiesPanel.CursorEffects.CursorSpotlightViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.ILeftClickRingsViewModel, WPFPropertiesPanel.CursorEffects.LeftClickRingsViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.ILeftClickRippleViewModel, WPFPropertiesPanel.CursorEffects.LeftClickRippleViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.ILeftClickScopeViewModel, WPFPropertiesPanel.CursorEffects.LeftClickScopeViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.ILeftClickSoundViewModel, WPFPropertiesPanel.CursorEffects.LeftClickSoundViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.ILeftClickTargetViewModel, WPFPropertiesPanel.CursorEffects.LeftClickTargetViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.ILeftClickWarpViewModel, WPFPropertiesPanel.CursorEffects.LeftClickWarpViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.IRightClickRingsViewModel, WPFPropertiesPanel.CursorEffects.RightClickRingsViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.IRightClickRippleViewModel, WPFPropertiesPanel.CursorEffects.RightClickRippleViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.IRightClickScopeViewModel, WPFPropertiesPanel.CursorEffects.RightClickScopeViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.IRightClickSoundViewModel, WPFPropertiesPanel.CursorEffects.RightClickSoundViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.IRightClickTargetViewModel, WPFPropertiesPanel.CursorEffects.RightClickTargetViewModel>();
            _container.Register<WPFPropertiesPanel.CursorEffects.IRightClickWarpViewModel, WPFPropertiesPanel.CursorEffects.RightClickWarpViewModel>();
            _container.Register<WPFPropertiesPanel.ViewModel.AudioEffects.IAudioCompressionViewModel, WPFPropertiesPanel.ViewModel.AudioEffects.AudioCompressionViewModel>();
            // IAudioPropertiesViewModel is declared in the ViewModel namespace, but its
            // implementation is the class in WPFPropertiesPanel.Audio. The audio-effect mappings
            // around it keep interface and class in one namespace.
            _container.Register<WPFPropertiesPanel.ViewModel.IAudioPropertiesViewModel, WPFPropertiesPanel.Audio.AudioPropertiesViewModel>();
            _container.Register<WPFPropertiesPanel.ViewModel.AudioEffects.IAINoiseRemovalViewModel, WPFPropertiesPanel.ViewModel.AudioEffects.AINoiseRemovalViewModel>();
            _container.Register<WPFPropertiesPanel.ViewModel.AudioEffects.INoiseRemovalViewModel, WPFPropertiesPanel.ViewModel.AudioEffects.NoiseRemovalViewModel>();
            _container.Register<WPFPropertiesPanel.ViewModel.AudioEffects.IAudioEmphasizeViewModel, WPFPropertiesPanel.ViewModel.AudioEffects.AudioEmphasizeViewModel>();
       
            _container.Register<WPFPropertiesPanel.Annotations.SketchMotionViewModel>();
            _container.Register<WPFPropertiesPanel.Annotations.ISpotlightOrPixelateViewModel, WPFPropertiesPanel.Annotations.SpotlightOrPixelateViewModel>();

            // The cursor-path group registers an image dialog displayer and a bitmap image source
            // next to four cursor view models. Those view models can then receive either helper as
            // a constructor parameter when they are resolved.
            _container.Register<WPFPropertiesPanel.CursorPath.ICursorImageDialogDisplayer, WPFPropertiesPanel.CursorPath.CursorImageDialogDisplayer>();
            _container.Register<WPFPropertiesPanel.CursorPath.ICursorBitmapImages, WPFPropertiesPanel.CursorPath.CursorBitmapImages>();
            _container.Register<WPFPropertiesPanel.CursorPath.ICursorSelectionViewModel, WPFPropertiesPanel.CursorPath.CursorSelectionViewModel>();
            _container.Register<WPFPropertiesPanel.CursorPath.ICursorEditHotspotViewModel, WPFPropertiesPanel.CursorPath.CursorEditHotspotViewModel>();
            _container.Register<WPFPropertiesPanel.CursorPath.ICursorReplacementViewModel, WPFPropertiesPanel.CursorPath.CursorReplacementViewModel>();
            _container.Register<WPFPropertiesPanel.CursorPath.ICursorSectionViewModel, WPFPropertiesPanel.CursorPath.CursorSectionViewModel>();

            // Factories are registered like any other mapping. Their own constructor dependencies
            // are resolved the same way when a factory is first requested, and under a transient
            // default each request yields a new factory.
            _container.Register<WPFPropertiesPanel.DynamicProperties.IPreBuiltPropertyDataContextFactory, WPFPropertiesPanel.DynamicProperties.PreBuiltPropertyDataContextFactory>();

            _container.Register<IDynamicEffectViewModelFactory, DynamicEffectViewModelFactory>();

            // The visual, source and cursor effects view models are three separate services. Each
            // one is built on its own resolve and shares no instance with the others unless its
            // reuse is changed.
            _container.Register<WPFPropertiesPanel.Effects.IPropertiesPanelVisualEffectsViewModel, WPFPropertiesPanel.Effects.PropertiesPanelVisualEffectsViewModel>();
            _container.Register<WPFPropertiesPanel.Effects.IPropertiesPanelSourceEffectsViewModel, WPFPropertiesPanel.Effects.PropertiesPanelSourceEffectsViewModel>();
            _container.Register<WPFPropertiesPanel.Effects.IPropertiesPanelCursorEffectsViewModel, WPFPropertiesPanel.Effects.PropertiesPanelCursorEffectsViewModel>();

            _container.Register<WPFPropertiesPanel.DynamicCaption.IDynamicCaptionViewModel, WPFPropertiesPanel.DynamicCaption.DynamicCaptionViewModel>();

            // PropertiesPanelViewModel is registered as its own class, so it must be requested by
            // the concrete type. Whatever its constructor needs must be mapped somewhere in this
            // container when it is resolved, though not necessarily above this line.
            _container.Register<WPFPropertiesPanel.ViewModel.PropertiesPanelViewModel>();

            _container.Register<WPFPropertiesPanel.MediaPath.IMediaPathEditViewModel, WPFPropertiesPanel.MediaPath.MediaPathEditViewModel>();

            // IMaskViewModel is the last mapping added. Because nothing in this method resolves a
            // service, appending a new registration after it is equivalent to placing it anywhere
            // else in the method.
            _container.Register<WPFPropertiesPanel.Mask.IMaskViewModel, WPFPropertiesPanel.Mask.MaskViewModel>();
        }
    }
}
