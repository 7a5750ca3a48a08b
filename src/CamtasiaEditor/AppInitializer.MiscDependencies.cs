/*
 * Fills the DryIoc container with the editor's remaining services during startup. Most entries map
 * an interface to a class and leave lifetime to the container's default. A few are registered as
 * ready-made instances: a message hook shared by two interfaces, an error displayer built on the
 * spot, and delegates that read native config, resource folders or localized text when they are
 * called rather than at registration. Because nearly nothing is resolved here, registration order
 * matters only where the code resolves or maps immediately.
 */
using System;
using DryIoc;
using CamtasiaEditor.Startup;
using EditorInterop;
using InteropDependencies;
using InteropDependencies.ApplicationInfo;
using InteropDependencies.ExternalWebAccess;
using InteropDependencies.Preview;
using InteropDependencies.Registry;
using SharedManagedTypes.IOHelpers;
using SharedManagedTypes.SupportedFileExtensions;
using ObsaDex.Luma.CSRenderLib;
using ObsaDex.Luma.CSRenderLib.Interfaces;
using WPFCamtasia;
using WPFCamtasia.AppMainWindow;
using WPFCamtasia.Canvas;
using WPFCamtasia.CommandLine;
using WPFCamtasia.DragState;
using WPFCamtasia.ErrorHandling;
using WPFCamtasia.ImportPowerPoint;
using WPFCamtasia.ImportPowerPoint.PowerPointAbstractions;
using WPFCamtasia.MediaBin;
using WPFCamtasia.MessageHook;
using WPFCamtasia.Preview;
using WPFCamtasia.Recorder;
using WPFCamtasia.ReverseVideos;
using WPFCamtasia.WindowWrappers;
using WPFCommonFiles;
using WPFCommonFiles.AudioSynchronizer;
using WPFCommonFiles.ColorPickers;
using WPFCommonFiles.CommandLine;
using WPFCommonFiles.CustomControls;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.DetachableContainer;
using WPFCommonFiles.Drags;
using WPFCommonFiles.EditAllAnimations;
using WPFCommonFiles.FileAccessor;
using WPFCommonFiles.Fonts;
using WPFCommonFiles.Helpers;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.Logging;
using WPFCommonFiles.LoudnessNormalization;
using WPFCommonFiles.MediaBin;
using WPFCommonFiles.Mediators;
using WPFCommonFiles.Preview;
using WPFCommonFiles.Production;
using WPFCommonFiles.Project;
using WPFCommonFiles.ProjectEditRate;
using WPFCommonFiles.Recorder;
using WPFCommonFiles.SpellCheck;
using WPFCommonFiles.Storage;
using WPFCommonFiles.Versioning;
using WPFCommonFiles.WindowPlacement;
using WPFCommonFiles.WindowWrappers;
using WPFCommonFiles.Workers;
using WPFPropertiesPanel.Annotations;
using WPFPropertiesPanel.BackgroundRemoval;
using WPFPropertiesPanel.DeviceFrames;
using WPFPropertiesPanel.ViewModel;
using WPFSharedFiles.CommandLine;
using WPFSharedFiles.DpiAware;
using WPFSharedFiles.Paths;
using WPFSharedFiles.Processes;
using WPFSharedFiles.Registry;
using WPFTimeline.ExtendFrame;
using WPFCamtasia.ViewModel;

namespace CamtasiaEditor
{
    /// <summary>
    /// This class is responsible for the initialization of Camtasia
    /// by manipulating the DI container (DryIoc), and defining which classes to
    /// instantiate during startup (which will resolve the entire application)
    /// </summary>
    public partial class AppInitializer : IDisposable, IMainWindowResolver
    {
        /// <summary>
        /// Registers these services in one pass; the calls without a reuse argument take whatever
        /// default reuse the container was built with, so changing that default changes the
        /// lifetime of most entries here.
        /// </summary>
        private void RegisterMiscDependencies()
        {
            // The three helper registrations run first, so anything they register is already in
            // the container when this method resolves services directly, as it does for the error
            // displayer further down.
            RegisterCommonTypes();
            RegisterNotificationDependencies();
            RegisterBridge();
            _container.Register<IRegistryOperator, RegistryOperator>();
            _container.Register<IProcessManager, ProcessManager>();
            _container.Register<IEnabledState, EnabledStateManager>();
            _container.Register<IDragState, DragStateViewModel>();
            _container.Register<DragNotifier>();
            _container.Register<IProjectRatesProvider, ProjectRatesProvider>();
            _container.Register<IEditAllAnimationsViewModel, EditAllAnimationsViewModel>();
            _container.Register<IPropertiesPanelVisualState, PropertiesPanelVisualStateViewModel>();
            _container.Register<IDeviceFramePathProvider, DeviceFramePathProvider>();
            _container.Register<IDeviceFrameImporter, DeviceFrameImporter>();
            _container.Register<IOnnxModelPathProvider, OnnxModelPathProvider>();
            _container.Register<ISupportedFileExtensionChecker, SupportedFileExtensionChecker>();
            _container.Register<ISupportedFileExtensionFilterBuilder, SupportedFileExtensionFilterBuilder>();
            _container.Register<ISupportedCaptionFileExtensions, SupportedCaptionFileExtensions>();
            _container.Register<IFontLoader, FontLoader>();
            _container.Register<ICalloutSelectionStateViewModel, CalloutSelectionStateViewModel>();
            _container.Register<ISafeIODelete, UserInputSafeIODelete>();
            _container.Register<ITempDirectoryStorageManager, TempDirectoryStorageManager>();
            _container.Register<IDirectoryCopier, DirectoryCopier>();
            _container.Register<ICamtasiaVersionProvider, CamtasiaVersionProvider>();
            _container.Register<IOpenProjectHelper, OpenProjectHelper>();
            _container.Register<IDetachableContainersProvider, DetachableContainersProvider>();
            _container.Register<ICanvasMediator, CanvasMediator>();
            _container.Register<IMainWindowStateManager, MainWindowStateManager>();
            _container.Register<IRecorderLauncher, RecorderLauncher>();

            // One hook object is created here and registered under two service types, so the
            // message hook and the event manager resolved anywhere are the same instance.
            var mainWindowMessageHook = new MainWindowMessageHook();
            _container.RegisterInstance<IMessageHook>(mainWindowMessageHook);

            _container.RegisterInstance<IEventManager>(mainWindowMessageHook);
            // Singleton reuse is set explicitly so that the mapping below shares the same handler
            // object.
            _container.Register<ICommandLineArgHandler, CommandLineArgHandler>(Reuse.Singleton);
            // A DryIoc mapping reuses the existing ICommandLineArgHandler registration rather than
            // adding a new one, so it must come after that registration and yields the same
            // singleton for both interfaces.
            _container.RegisterMapping<IEditorCommandLineArgHandler, ICommandLineArgHandler>();
            _container.Register<CommandLineParser>();

            // Each delegate defers resolving IEditorInterop until it is invoked, so the interop
            // only needs to be resolvable when a caller asks for the value. Each call queries the
            // native config again instead of caching the first result.
            _container.RegisterInstance(new GetCSRenderLibRendererFunction(() =>
                    _container.Resolve<IEditorInterop>().GetNativeConfigIntValue(NativeConfigType.CSRendererType)));
            _container.RegisterInstance(new GetUseHardwareDecodingFunction(() =>
                    _container.Resolve<IEditorInterop>().GetNativeConfigBoolValue(NativeConfigType.UseHardwareDecoding)));
            _container.RegisterInstance(new GetGpuNameFunction(() =>
                    _container.Resolve<IEditorInterop>().GetNativeConfigStringValue(NativeConfigType.GpuName)));

            // Builds a new ClientResourcePaths on every invocation, and each folder getter
            // resolves IProgramInfoGate separately. The folder lists use collection initializers,
            // which add to collections the object already owns: two entries each, with the
            // built-in or add-on folder first and the downloaded or user folder second. The Mac
            // keystroke folder is left as an empty string.
            _container.RegisterInstance(new GetClientResourcePathsFunction(() =>
                new ClientResourcePaths
                {
                    MediaImagesFolder =
                        _container.Resolve<IProgramInfoGate>().GetMediaFolderForImages(),
                    KeystrokeInformationDirectory =
                        _container.Resolve<IProgramInfoGate>().GetKeystrokesInformationFolder(),
                    KeystrokeImagesDirectory =
                        _container.Resolve<IProgramInfoGate>().GetKeystrokesCommonImagesFolder(),
                    MacKeystrokeImagesDirectory = string.Empty,
                    CursorSoundFXFolder = _container.Resolve<IProgramInfoGate>().GetCursorSoundFxFolder(),
                    CursorImagesFolder = _container.Resolve<IProgramInfoGate>().GetCursorImagesFolder(),
                    DeviceFrameFolders =
                    {
                        _container.Resolve<IProgramInfoGate>().GetDeviceFrameFolder(),
                        _container.Resolve<IProgramInfoGate>().GetDownloadedDeviceFrameFolder()
                    },
                    OnnxModelFolders =
                    {
                        _container.Resolve<IProgramInfoGate>().GetBackgroundRemovalOnnxModelFolder(),
                        _container.Resolve<IProgramInfoGate>().GetDownloadedBackgroundRemovalOnnxModelFolder()
                    },
                    ColorLUTFolders =
                    {
                        _container.Resolve<IProgramInfoGate>().GetCamtasiaAddOnLUTsFolder(),
                        _container.Resolve<IProgramInfoGate>().GetLUTsUserFolder()
                    }
                }));
            // The placeholder sub-text is read from the resources when the delegate is called, so
            // it reflects the resource lookup at that time rather than at registration.
            _container.RegisterInstance(new GetLocalizedResourceProviderFunction(() =>
                new LocalizedResourceProvider
                {
                    LocalizedPlaceholderMediaSubText = WPFElementsRes.Properties.Resources.IDS_Placeholder_SubText
                }));
            // Explicit transient reuse means every resolve of these three preview services creates
            // a new instance.
            _container.Register<IPreviewManager, PreviewManager>(Reuse.Transient);
            _container.Register<IFrameGrabberManager, FrameGrabberManager>(Reuse.Transient);
            _container.Register<IMediaPreviewManager, MediaPreviewWndGate>(Reuse.Transient);
            // Each call of these owner delegates creates a new PreviewWindowOwner. The window
            // itself is not constructed here; the owner receives a factory lambda and builds a new
            // window only when it invokes that lambda.
            _container.RegisterInstance(new GetPreviewWindowOwner(() => new PreviewWindowOwner(() => new WPFCamtasia.Preview.PreviewWindow())));
            _container.RegisterInstance(new GetFullScreenPreviewWindowOwner(() => new PreviewWindowOwner(() => new WPFCamtasia.Preview.FullPreviewWindow())));
            _container.Register<IPreviewWindowManager, PreviewWindowManager>();
            _container.Register<PlaybackStopper>();
            // Streaming preview follows the same owner-with-window-factory pattern as the two
            // preview windows above, with its own manager registered after it.
            _container.RegisterInstance(new GetStreamingPreviewWindowOwner(() => new PreviewWindowOwner(() => new StreamingPreviewWindow())));
            _container.Register<IStreamingPreviewWindowManager, StreamingPreviewWindowManager>();
            _container.Register<INativeErrorResponseProvider, NativeErrorResponseProvider>();
            // Unlike the surrounding lazy registrations, this displayer is built immediately and
            // resolves IUrlLauncherGate during registration. That service must therefore already
            // be registered when this line runs, or the resolve fails at startup.
            _container.RegisterInstance<INativeErrorDisplayer>(new NativeErrorDisplayer(new ReusableDialogWrapper(_container.Resolve<IUrlLauncherGate>())));
            _container.Register<INativeErrorInterpreter, NativeErrorInterpreter>();
            // The validator is registered against the closed generic type, so only requests for
            // IVersionValidator<Version> resolve to VersionValidator.
            _container.Register<IVersionValidator<Version>, VersionValidator>();
            _container.Register<IToolSwitcher, ToolSwitcher>();
            // The PowerPoint import chain is registered together: an application wrapper, an error
            // launcher, and the file handler.
            _container.Register<IPowerPointApplication, PowerPointApplicationWrapper>();
            _container.Register<IPowerPointErrorMessageLauncher, PowerPointErrorMessageLauncher>();
            _container.Register<IImportPowerPointFileHandler, ImportPowerPointFileHandler>();
            _container.Register<IMediaImporter, MediaImporter>();
            _container.Register<IPathHelper, PathHelper>();
            _container.Register<ZoomMediaImporter>();
            _container.Register<IWindowOwnerResolverProvider, WindowOwnerResolverProvider>();
            _container.Register<IImportConflictResolverFactory, ImportConflictResolverFactory>();
            _container.Register<IProgressAsynchronousWorkerFactory, ProgressAsynchronousWorkerFactory>();
            _container.Register<IFileLocator, FileLocator>();
            _container.Register<SortStrategyProvider>();
            _container.Register<IQuizMediator, QuizMediator>();
            _container.Register<IOutputAccessoryFactory, OutputAccessoryFactory>();
            // Two unrelated interfaces share the name INativeMethodsWrapper, so both this line and
            // the DPI-aware one below use fully qualified names to keep each mapped to its own
            // implementation.
            _container.Register<SharedManagedTypes.Native.INativeMethodsWrapper, SharedManagedTypes.Native.NativeMethodsWrapper>();
            _container.Register<IWindowPlacementRestorer, WindowPlacementRestorer>();
            _container.Register<WPFSharedFiles.DpiAware.INativeMethodsWrapper, WPFSharedFiles.DpiAware.NativeMethodsWrapper>();
            _container.Register<IWindowPositioner, WindowPositioner>();
            _container.Register<ITimelineMediaBoundaryModificationState, TimelineMediaBoundaryModificationState>();
            // Project settings and preferences each get their own auto-normalization view model
            // type.
            _container.Register<IProjectSettingsAutoNormalizationModifierViewModel, ProjectSettingsAutoNormalizationModifierViewModel>();
            _container.Register<IPreferencesAutoNormalizationModifierViewModel, PreferencesAutoNormalizationModifierViewModel>();
            _container.Register<IColorPickerModifier, ColorPickerModifier>();
            // These registrations supply the My Colors service: a path provider, a serializer for
            // MyColorsData, and a JSON file accessor for the same type.
            _container.Register<IMyColorsPathProvider, MyColorsPathProvider>();
            _container.Register<ISerializer<MyColorsData>, MyColorsSerializer>();
            _container.Register<IFileAccessor<MyColorsData>, JsonFileAccessor<MyColorsData>>();
            // The concrete service is registered without an interface, so consumers request
            // ColorPickerMyColorsService by class.
            _container.Register<ColorPickerMyColorsService>();
            _container.Register<IDragDataSerializer, DragDataSerializer>();
            _container.Register<ISpellCheckService, SpellCheckService>();
            _container.Register<IReverseVideo, ReverseVideo>();
            // The audio synchronizer gets its analytics tracker, error displayer, and view model
            // registered side by side.
            _container.Register<IAudioSynchronizerAnalyticsEventTracker, AudioSynchronizerAnalyticsEventTracker>();
            _container.Register<IAudioSynchronizerErrorDisplayer, AudioSynchronizerErrorDisplayer>();
            _container.Register<IAudioSynchronizerViewModel, AudioSynchronizerViewModel>();
            // The final registration maps the log path provider. Like most entries here it is
            // resolved only when something first asks for it.
            _container.Register<ICamtasiaLogPathProvider, CamtasiaLogPathProvider>();
        }
    }
}
