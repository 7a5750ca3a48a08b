/*
 * Fills the application's DryIoc container with services grouped by feature, and handles session
 * end and application exit. The container rules make plain registrations singletons, pick a
 * constructor whose arguments all resolve, and let unregistered concrete types resolve as
 * transients. Some registrations act at once or call back into the container later. The Audiate
 * group constructs its support copier on the spot, and the startup group registers delegates that
 * resolve from the container only when invoked. SessionEnding and OnExit resolve their services
 * from the same container, so they depend on registration having run.
 */
using System;
using System.Windows;
using CamtasiaEditor.Initialization;
using CamtasiaEditor.Properties;
using CamtasiaEditor.Startup;
using CamtasiaEditor.Ux;
using DryIoc;
using Notifications;
using Prism.Events;
using SharedManagedTypes;
using SharedManagedTypes.UserDataMigration;
using SystemInterface.IO;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.Win32;
using WPFCamtasia;
using WPFCamtasia.Project;
using WPFCamtasia.UI;
using WPFCameraSetup;
using WPFCommon.Helpers;
using WPFCommonControls.BackgroundWorker;
using WPFCommonControls.Dialogs;
using WPFCommonFiles;
using WPFCommonFiles.Analytics;
using WPFCommonFiles.Audiate;
using WPFCommonFiles.Batch;
using WPFCommonFiles.Bridge;
using WPFCommonFiles.CamtasiaHome;
using WPFCommonFiles.CamtasiaOnline;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Events;
using WPFCommonFiles.Exceptions;
using WPFCommonFiles.Exceptions.FileDoesNotExist;
using WPFCommonFiles.FileAccessor;
using WPFCommonFiles.FileDialog;
using WPFCommonFiles.FileExtension;
using WPFCommonFiles.Helpers;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.LaunchCamtasiaEditor;
using WPFCommonFiles.ModifyRestoreSnag;
using WPFCommonFiles.MouseSettings;
using WPFCommonFiles.Notifications;
using WPFCommonFiles.Preview;
using WPFCommonFiles.Preview.ColorSchemeManagement;
using WPFCommonFiles.Project;
using WPFCommonFiles.Protocol;
using WPFCommonFiles.Sharing;
using WPFCommonFiles.Tasks.RecordTask;
using WPFCommonFiles.Template;
using WPFCommonFiles.Templates;
using WPFCommonFiles.Tools;
using WPFCommonFiles.Tools.IdealTools;
using WPFCommonFiles.UserDataMigration;
using WPFElements.UserControls.SoundLevelMiniWindow;
using WPFMarkers.Commands;

namespace CamtasiaEditor;

public partial class AppInitializer : IDisposable, IMainWindowResolver
{
    /// <summary>
    /// Registrations without a reuse argument take the container's default, so each of these
    /// interfaces resolves to one shared instance.
    /// </summary>
    private void RegisterInProductMessagingDependencies()
    {
        _container.Register<IInProductMessagingHub, InProductMessagingHub>();
        _container.Register<IInProductMessageChecker, InProductMessageChecker>();
        // Registered as its concrete type, so consumers request NotificationViewModel itself and
        // all share one instance.
        _container.Register<NotificationViewModel>();
    }

    /// <summary>
    /// Each tracker is a singleton, so all consumers of one tracker interface share the same
    /// instance.
    /// </summary>
    private void RegisterAnalyticsEvents()
    {
        _container.Register<IProjectAnalyticsEventTracker, ProjectAnalyticsEventTracker>();
        _container.Register<IEditingAnalyticsEventTracker, EditingAnalyticsEventTracker>();
        _container.Register<IImportedAnalyticsEventTracker, ImportedAnalyticsEventTracker>();
        _container.Register<IExportedAnalyticsEventTracker, ExportedAnalyticsEventTracker>();
        _container.Register<IConversionAnalyticsEventTracker, ConversionAnalyticsEventTracker>();
        _container.Register<IExporterAnalyticsEventTracker, ExporterAnalyticsEventTracker>();
        _container.Register<IHomeAnalyticsEventTracker, HomeAnalyticsEventTracker>();
        _container.Register<IQuickStartGuideAnalyticsEventTracker, QuickStartGuideAnalyticsEventTracker>();
        _container.Register<IAssetServiceAnalyticsEventTracker, AssetServiceAnalyticsEventTracker>();
        _container.Register<IBridgeAnalyticsEventTracker, BridgeAnalyticsEventTracker>();
        _container.Register<IBatchAnalyticsEventTracker, BatchAnalyticsEventTracker>();
        _container.Register<ISnagXAnalyticsEventTracker, SnagXAnalyticsEventTracker>();
        _container.Register<IClosedCaptionAnalyticsEventTracker, ClosedCaptionAnalyticsEventTracker>();
        _container.Register<ObsaDexIDAnalyticsUpdater>();
    }

    private void RegisterVUMeterDependencies()
    {
        // These types are written with full namespaces because no using directive covers the
        // WPFTimeline namespaces.
        _container.Register<WPFTimeline.AudioAnalyzer.IAudioValueCalculator, WPFTimeline.AudioAnalyzer.AudioValueCalculator>();
        _container.Register<WPFTimeline.VUMeter.IVUMeterVisualState, WPFTimeline.VUMeter.VUMeterVisualStateViewModel>();
        _container.Register<WPFTimeline.VUMeter.IMaxPeakViewModel, WPFTimeline.VUMeter.MaxPeakViewModel>();
        _container.Register<WPFTimeline.AudioAnalyzer.IAudioPlaybackMeasurementsViewModel, WPFTimeline.AudioAnalyzer.AudioPlaybackMeasurementsViewModel>();
        _container.Register<WPFTimeline.VUMeter.IMasterGainSliderViewModel, WPFTimeline.VUMeter.MasterGainSliderViewModel>();
    }

    private void RegisterAudiateDependencies()
    {
        _container.Register<IAudiateIntegrationLogger, AudiateIntegrationLogger>();
        _container.Register<IProtocolAppFinder, RegistryProtocolAppFinder>();
        _container.Register<IAudiateDialogDisplayer, AudiateDialogDisplayer>();
        _container.Register<IAudiateWavFileGenerator, AudiateWavFileGenerator>();
        _container.Register<ISimulateAudiate, SimulateAudiate>();
        _container.Register<IAudiateIntegration, AudiateIntegration>();
        _container.Register<IAudiateViewModel, AudiateViewModel>();
        _container.Register<AudiateLinkStateCoordinator>();
        // Transient overrides the singleton default, so each resolve builds a fresh dialog and
        // view model. Any that are disposable are tracked and disposed by the container.
        _container.Register<AudiateUnlinkDialog>(reuse: Reuse.Transient);
        _container.Register<AudiateUnlinkDialogViewModel>(reuse: Reuse.Transient);
        _container.Register<AudiateSupportCopier>();
        // The result is discarded: this resolve only forces the singleton copier to be constructed
        // now, during registration, rather than on first use.
        _container.Resolve<AudiateSupportCopier>();
    }

    private void RegisterStartupDependencies()
    {
        _container.Register<ISplashScreenWrapper, SplashScreenWrapper>();
        _container.Register<IUserDataMigrationHistoryInspector, UserDataMigrationHistoryInspector>();
        _container.Register<MigrationLocationValidator>();
        // The validator is resolved on every call of the delegate, not at registration time. So it
        // and its dependencies only need to be resolvable by the time a migration check runs.
        _container.RegisterInstance<ShouldMigrateBasedOnLocationFunction>((source, destination) =>
            _container.Resolve<MigrationLocationValidator>().ShouldMigrate(source, destination));
        _container.Register<IGenericMigrator, GenericMigrator>();
        _container.Register<IUserDataMigratorProvider, UserDataMigratorProvider>();
        _container.Register<UserDataMigrationRunner>();
        _container.Register<ColorPickerInitializer>();
        _container.Register<ExtensibilityInitializer>();
        _container.Register<FavoritesInitializer>();
        _container.Register<IdentityInitializer>();
        _container.Register<LibraryInitializer>();
        _container.Register<PropertiesPanelInitializer>();
        _container.Register<RenderModeInitializer>();
        _container.Register<ShortcutsInitializer>();
        _container.Register<StartupNotificationsInitializer>();
        _container.Register<ITemplateMigrator, TemplateMigrator>();
        _container.Register<ExporterPresetsInitializer>();
        _container.Register<TemplateInitializer>();
        _container.Register<ToolsInitializer>();
        _container.Register<TimelineParameterInitializer>();
        _container.Register<ICamtasiaOnlineLauncher, CamtasiaOnlineLauncher>();
        _container.Register<CursorPacksInitializer>();
        _container.Register<ToolOrderInitializer>();
        _container.Register<PreviewColorInitializer>();
        _container.Register<ICamtasiaHomeWindowFactory, CamtasiaHomeWindowFactory>();
        _container.Register<IHomeWindowViewModelFactory, HomeWindowViewModelFactory>();

        // Any constructor taking Func<Type, object> receives this delegate, which looks types up
        // in this container when called. Under the dynamic-registration rule, an unregistered
        // concrete type passed in resolves as a new transient instance.
        _container.RegisterInstance(new Func<Type, object>(t => _container.Resolve(t)));
        _container.Register<StartupInitializationRunner>();

        _container.Register<ICamtasiaHomeWindowOperator, CamtasiaHomeWindowOperator>();
        _container.Register<CamtasiaStarter>();
    }

    private void RegisterToolOrderDependencies()
    {
        _container.Register<IToolOrderPathProvider, ToolOrderPathProvider>();
        _container.Register<ISerializer<IToolOrderData>, ToolOrderSerializer>();
        _container.Register<IFileAccessor<IToolOrderData>, JsonFileAccessor<IToolOrderData>>();
        _container.Register<IToolOrderRepository, ToolOrderRepository>();
    }

    /// <summary>
    /// With a main window open, the Windows session end is cancelled exactly when the current
    /// project has unsaved modifications, and the window is closed either way. With no main window,
    /// e is left untouched, so the session end is not cancelled here.
    /// </summary>
    public void SessionEnding(SessionEndingCancelEventArgs e)
    {
        if (Application.Current.MainWindow != null)
        {
            e.Cancel = _container.Resolve<WPFCommonFiles.Project.ProjectTitleViewModel>().ProjectModified;
            Application.Current.MainWindow.Close();
        }
    }

    /// <summary>
    /// Closes the main window, whose own close handling runs; with no main window yet (the home
    /// path) the application ends.
    /// </summary>
    private void CloseMainWindow()
    {
        if (Application.Current.MainWindow != null)
            Application.Current.MainWindow.Close();
        else
            Application.Current.Shutdown();
    }

    /// <summary>
    /// Publishes ApplicationExitEvent, which carries no payload, through the event aggregator to
    /// its current subscribers.
    /// </summary>
    public void OnExit()
    {
        _container.Resolve<IEventAggregator>().GetEvent<ApplicationExitEvent>().Publish();
    }

    /// <summary>
    /// Initialized with the instance, so it exists before any registration method runs. Default
    /// reuse is singleton, and disposable transients are tracked so the container disposes them. A
    /// constructor is chosen only if all its arguments resolve. Concrete types that were never
    /// registered can still be resolved, each time as a new transient instance.
    /// </summary>
    private readonly Container _container = new(rules => rules.WithDefaultReuse(Reuse.Singleton)
                                                              .WithTrackingDisposableTransients()
                                                              .With(FactoryMethod.ConstructorWithResolvableArguments)
                                                              .WithConcreteTypeDynamicRegistrations(reuse: Reuse.Transient));
}
