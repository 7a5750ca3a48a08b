/*
 * Connects the managed startup to the native editor engine and exposes that engine to the DryIoc
 * container. CreateNativeInterop runs the native startup checks, builds the editor master through
 * a factory fed by gate objects already in the container, and initializes the EditorInteropManager
 * around it. It throws AppInitializationException if the checks or the initialization fail.
 * RegisterEditorInteropDependencies then takes the initialized manager and registers it, the gate
 * objects it hands out, and a set of delegate wrappers under the interfaces and delegate types
 * other components resolve.
 */
using System;
using CrashReportingDependencies;
using DryIoc;
using EditorInterop;
using FeatureSwitching;
using InteropDependencies;
using InteropDependencies.Analytics;
using InteropDependencies.ApplicationInfo;
using InteropDependencies.AudiateIntegration;
using InteropDependencies.AudioAnalyzer;
using InteropDependencies.AudioSynchronizer;
using InteropDependencies.AssetLibrary;
using InteropDependencies.AssetService;
using InteropDependencies.Bridge;
using InteropDependencies.Captions;
using InteropDependencies.CursorClick;
using InteropDependencies.CursorElevation;
using InteropDependencies.CursorImage;
using InteropDependencies.DeploymentTool;
using InteropDependencies.DynamicCaption;
using InteropDependencies.ExternalWebAccess;
using InteropDependencies.Identity;
using InteropDependencies.Logging;
using InteropDependencies.LoudnessNormalization;
using InteropDependencies.MediaBin;
using InteropDependencies.Media;
using InteropDependencies.Registration;
using InteropDependencies.Registry;
using InteropDependencies.Notifications;
using InteropDependencies.Onboarding;
using InteropDependencies.PathEdit;
using InteropDependencies.PlaceholderMedia;
using InteropDependencies.Production;
using InteropDependencies.Project;
using InteropDependencies.PropertiesPanel;
using InteropDependencies.QuickProperties;
using InteropDependencies.Render;
using InteropDependencies.ReverseVideo;
using InteropDependencies.Model;
using InteropDependencies.Proxy;
using InteropDependencies.SpellCheck;
using InteropDependencies.SpeechToText;
using InteropDependencies.Thumbnail;
using InteropDependencies.Theming;
using InteropDependencies.Timeline;
using InteropDependencies.Timeline.Tracks;
using InteropDependencies.Resources;
using InteropDependencies.VoiceNarration;
using WPFCommonFiles;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Logging;
using WPFCommonFiles.Services;
using WPFCommonFiles.Zip;
using WPFSharedFiles;
using SharedManagedTypes;
using WPFCommonFiles.Interfaces;
using CamtasiaStudio;

namespace CamtasiaEditor;

public partial class AppInitializer : IDisposable, Startup.IMainWindowResolver
{
	/// <summary>
	/// Builds and initializes the native interop manager; a caller only ever receives a manager
	/// whose Initialize returned true.
	/// </summary>
	private EditorInteropManager CreateNativeInterop()
	{
		// The resolved objects are discarded, so these two calls run only for the effect of
		// resolving them, and they come before the native checks and the factory.
		_container.Resolve<NativeErrorLogger>();
		_container.Resolve<ResourceStringProvider>();
		INativeStartupChecker nativeStartupChecker = new NativeStartupChecker();
		// A failed check throws before any factory or editor master is created.
		if (!nativeStartupChecker.DoNativeStartupChecks())
		{
			throw new AppInitializationException();
		}
		// Each of the four factory arguments is pulled from a gate registered in the container, so
		// those gates must already be resolvable when this runs or Resolve fails.
		IEditorMasterFactory editorMasterFactory = new EditorMasterFactory(_container.Resolve<IFeatureSwitchStatusRetrieverGate>().GetFeatureSwitchStatusRetriever(), _container.Resolve<ServerEnvironmentGate>().GetServerEnvironmentRetriever(), _container.Resolve<IErrorLoggerGate>().GetNativeErrorLogger(), _container.Resolve<IResourcesGate>().GetResourcesProvider());
		EditorInteropManager editorInteropManager = new EditorInteropManager(editorMasterFactory.CreateEditorMaster());
		// A false result from Initialize becomes the same parameterless AppInitializationException
		// as a failed startup check, so callers cannot tell the two apart by exception type.
		if (!editorInteropManager.Initialize())
		{
			throw new AppInitializationException();
		}
		return editorInteropManager;
	}

	/// <summary>
	/// Expects the manager returned by CreateNativeInterop, already initialized, since every
	/// Get...Gate call below runs on it right away.
	/// </summary>
	private void RegisterEditorInteropDependencies(EditorInteropManager editorInterop)
	{
		// This registration has no setup and so holds the manager strongly, unlike every
		// registration after it.
		_container.RegisterInstance<IEditorInterop>(editorInterop);
		// A weakly referenced instance is held by the container only through a weak reference, so
		// it stays resolvable only while something else keeps it alive; the strong IEditorInterop
		// registration does that for the manager itself.
		Setup setup = Setup.With(weaklyReferenced: true);
		// The manager implements several interfaces itself, so these registrations resolve to the
		// same object under different service types.
		_container.RegisterInstance<IPlayerProvider>(editorInterop, setup: setup);
		_container.RegisterInstance<INativeConfigGate>(editorInterop, setup: setup);
		_container.RegisterInstance<IEditorState>(editorInterop, setup: setup);
		_container.RegisterInstance<IProjectPathProvider>(editorInterop, setup: setup);
		_container.RegisterInstance<ISpellCheckGate>(editorInterop, setup: setup);
		_container.RegisterInstance<IAssetServiceGate>(editorInterop, setup: setup);
		_container.RegisterInstance<IInteropCrasher>(editorInterop, setup: setup);
		// Each Get...Gate call runs once here, and the container keeps the returned object; later
		// resolutions do not call the getter again. These gate objects are held weakly, so their
		// lifetime depends on whatever else references them.
		_container.RegisterInstance<IPropertiesPanel>(editorInterop.GetPropertiesGate(), setup: setup);
		_container.RegisterInstance<IQuickProperties>(editorInterop.GetQuickPropertiesGate(), setup: setup);
		_container.RegisterInstance<IPlaceholderMedia>(editorInterop.GetPlaceholderMediaGate(), setup: setup);
		_container.RegisterInstance<IMediaBinGate>(editorInterop.GetMediaBinGate(), setup: setup);
		_container.RegisterInstance<IAssetLibraryGate>(editorInterop.GetAssetLibraryGate(), setup: setup);
		_container.RegisterInstance<IAssetMediaRetriever>(editorInterop.GetAssetMediaRetriever(), setup: setup);
		_container.RegisterInstance<IProgramInfoGate>(editorInterop.GetProgramInfoGate(), setup: setup);
		_container.RegisterInstance<IUrlLauncherGate>(editorInterop.GetUrlLauncherGate(), setup: setup);
		_container.RegisterInstance<IVoiceNarrationGate>(editorInterop.GetNarrationGate(), setup: setup);
		_container.RegisterInstance<ITrialWatermarkGate>(editorInterop.GetTrialWatermarkGate(), setup: setup);
		_container.RegisterInstance<IProjectCompatibilityGate>(editorInterop.GetProjectCompatibilityGate(), setup: setup);
		_container.RegisterInstance<ITimeline>(editorInterop.GetTimelineGate(), setup: setup);
		_container.RegisterInstance<ISelectionGate>(editorInterop.GetSelectionGate(), setup: setup);
		_container.RegisterInstance<IMixer>(editorInterop.GetMixerGate(), setup: setup);
		_container.RegisterInstance<ITrack>(editorInterop.GetTrackGate(), setup: setup);
		_container.RegisterInstance<ICaptionsGate>(editorInterop.GetCaptionsGate(), setup: setup);
		_container.RegisterInstance<IDynamicCaptionGate>(editorInterop.GetDynamicCaptionGate(), setup: setup);
		_container.RegisterInstance<ISpeechToTextGate>(editorInterop.GetSpeechToTextGate(), setup: setup);
		_container.RegisterInstance<IProjectGate>(editorInterop.GetProjectGate(), setup: setup);
		_container.RegisterInstance<IAnalyticsGate>(editorInterop.GetAnalyticsGate(), setup: setup);
		_container.RegisterInstance<IEditingDimensionsDlg>(editorInterop.GetEditingDimensionsDlgGate(), setup: setup);
		_container.RegisterInstance<IInProductMessageProviderGate>(editorInterop.GetInProductMessageProviderGate(), setup: setup);
		_container.RegisterInstance<INativeErrorMessageDisplayerManaged>(editorInterop.GetDebugDialogProviderGate(), setup: setup);
		_container.RegisterInstance<IControlCommandCombiner>(editorInterop.GetControlCommandCombiner(), setup: setup);
		_container.RegisterInstance<IProjectRatesGate>(editorInterop.GetProjectRatesGate(), setup: setup);
		_container.RegisterInstance<IThemeGate>(editorInterop.GetThemeGate(), setup: setup);
		_container.RegisterInstance<ILoudnessNormalizationGate>(editorInterop.GetLoudnessNormalizationGate(), setup: setup);
		_container.RegisterInstance<IRegistrationGate>(editorInterop.GetRegistrationGate(), setup: setup);
		_container.RegisterInstance<IDeactivateOfflineGate>(editorInterop.GetDeactivateOfflineGate(), setup: setup);
		_container.RegisterInstance<IFileInfoProviderGate>(editorInterop.GetFileInfoProviderGate(), setup: setup);
		_container.RegisterInstance<IDeploymentSwitchGate>(editorInterop.GetDeploymentSwitchGate(), setup: setup);
		_container.RegisterInstance<IZipFileInspector>(editorInterop.GetZipFileInspector(), setup: setup);
		_container.RegisterInstance<IAudioAnalyzerGate>(editorInterop.GetAudioAnalyzerGate(), setup: setup);
		_container.RegisterInstance<IAudioSynchronizerGate>(editorInterop.GetAudioSynchronizerGate(), setup: setup);
		_container.RegisterInstance<IProxySourceGate>(editorInterop.GetProxySourceGate(), setup: setup);
		_container.RegisterInstance<IBridgeGate>(editorInterop.GetBridgeGate(), setup: setup);
		_container.RegisterInstance<IReverseVideoGate>(editorInterop.GetReverseVideoGate(), setup: setup);
		_container.RegisterInstance<IAddOnsLibraryGate>(editorInterop.GetAddOnsLibraryGate(), setup: setup);
		_container.RegisterInstance<IThumbnailLoaderGate>(editorInterop.GetThumbnailLoaderGate(), setup: setup);
		_container.RegisterInstance<IAudiateIntegrationGate>(editorInterop.GetAudiateIntegrationGate(), setup: setup);
		_container.RegisterInstance<IPathEditGate>(editorInterop.GetPathEditGate(), setup: setup);
		_container.RegisterInstance<ICursorImageGate>(editorInterop.GetCursorImageGate(), setup: setup);
		_container.RegisterInstance<ICursorClickGate>(editorInterop.GetCursorClickGate(), setup: setup);
		_container.RegisterInstance<IProjectInfoGate>(editorInterop.GetProjectInfoGate(), setup: setup);
		_container.RegisterInstance<IPostProductionGate>(editorInterop.GetPostProductionGate(), setup: setup);
		_container.RegisterInstance<IExporterGate>(editorInterop.GetExporterGate(), setup: setup);
		_container.RegisterInstance<IIdentityGate>(editorInterop.GetIdentityGate(), setup: setup);
		_container.RegisterInstance<IOnboardingGate>(editorInterop.GetOnboardingGate(), setup: setup);
		_container.RegisterInstance<ICursorElevationGate>(editorInterop.GetCursorElevationGate(), setup: setup);
		// Resolves IEditorInterop each time the delegate is invoked, not when it is registered, so
		// it always uses the current registration; invoking it after the container is disposed
		// fails in Resolve.
		_container.RegisterInstance(new ExtractToDirectoryFunction(delegate(string source, string destination)
		{
			_container.Resolve<IEditorInterop>().ExtractToDirectory(source, destination);
		}));
		// Method-group conversion binds the delegate to the static ProgramInfo method, so it needs
		// neither the container nor the interop manager.
		_container.RegisterInstance((GetProjectFolderFunction)ProgramInfo.GetCamtasiaDocumentsPath);
		// This getter and the setter below read and write the same MRUPackageFolder field on the
		// IEditorConfig resolved at call time; IEditorConfig is not registered in this method and
		// must be resolvable when either delegate runs.
		_container.RegisterInstance(new GetMRUPackageFolderFunction(() => _container.Resolve<IEditorConfig>().GeneralConfig.MRUPackageFolder));
		_container.RegisterInstance(new SetMRUPackageFolderFunction((string f) => _container.Resolve<IEditorConfig>().GeneralConfig.MRUPackageFolder = f));
		// Like the other wrappers, it resolves the gate per call, so it reaches the weakly held
		// gate object registered above.
		_container.RegisterInstance(new LaunchSaveTemplateTipHelpFunction(delegate
		{
			_container.Resolve<IUrlLauncherGate>().LaunchSaveTemplateTipHelp();
		}));
		// Routes a callout filename and file type to the timeline gate resolved per call, so
		// callers need only the delegate type.
		_container.RegisterInstance(new SetLastUsedCalloutFunction(delegate(string filename, string fileType)
		{
			_container.Resolve<ITimeline>().SetLastUsedCallout(filename, fileType);
		}));
		_container.RegisterInstance(new LaunchOnlineHelpFunction(delegate(HelpTopics helpTopic)
		{
			_container.Resolve<IUrlLauncherGate>().LaunchOnlineHelp(helpTopic);
		}));
		// Unlike the other wrappers, this one captures the editorInterop parameter directly, so
		// the closure holds a strong reference to that manager whatever the container holds.
		_container.RegisterInstance(new StopTextEditingFunction(delegate
		{
			editorInterop.StopTextEditing();
		}));
		// Returns the interop's answer unchanged; the lookup again happens per invocation.
		_container.RegisterInstance(new IsEditingProjectBasedOnTemplateFunction(delegate
		{
			return _container.Resolve<IEditorInterop>().IsEditingProjectBasedOnTemplate();
		}));
		// A type mapping, not an instance: the container constructs Unzipper itself, using its own
		// reuse rules, when IUnzipper is resolved.
		_container.Register<IUnzipper, Unzipper>();
	}
}
