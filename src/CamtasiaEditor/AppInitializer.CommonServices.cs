/*
 * Registers shared services into the DryIoc container `_container` and, in several methods,
 * resolves some of them at once. Those resolved objects either fill static hooks or run startup
 * work. Feature switching, deployment switches and badging are published through static properties
 * so code outside the container can reach them. Several methods resolve types they do not register
 * themselves, such as IDeploymentSwitchGate and IDeploymentSwitchProvider, so those registrations
 * must be in place before these methods run. The Initialize methods depend on the matching
 * Register calls having run first.
 */
#region

    using DryIoc;
    using CamtasiaEditor.Startup;
    using EditionConstantsCS;
    using EditorInterop;
    using FeatureSwitching;
    using InteropDependencies.DeploymentTool;
    using LumaInterop;
    using Notifications;
    using Prism;
    using Prism.Ioc;
    using Prism.Modularity;
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Threading;
    using ObsaDex.ExtensibilityFramework.Composition;
    using WPFCamtasia.UI;
    using WPFCommonControls;
    using WPFCommonFiles;
    using WPFCommonFiles.CamtasiaHome;
    using WPFCommonFiles.CustomControls;
    using WPFCommonFiles.DeploymentTool;
    using WPFCommonFiles.Dialogs;
    using WPFCommonFiles.Editor;
    using WPFCommonFiles.EditAllAnimations;
    using WPFCommonFiles.Exporter;
    using WPFCommonFiles.FileAccessor;
    using WPFCommonFiles.FloatingPoint;
    using WPFCommonFiles.Interfaces;
    using WPFCommonFiles.Notifications;
    using WPFCommonFiles.Resources;
    using WPFCommonFiles.Services;
    using WPFCommonFiles.Transitions.Data;
    using WPFCommonFiles.Updater;
    using WPFCommonFiles.Wrappers;
    using WPFCommonFiles.Zip;
    using WPFFeatureSwitching;
    using WPFSharedFiles;
    using WPFSharedFiles.Badging;
    using WPFSharedFiles.DeploymentTool;
    using WPFSharedFiles.Dialogs;
    using WPFSharedFiles.Reflection;
    using WPFSharedFiles.Services;
    using WPFSharedFiles.SingleInstance;
    using SystemWrapper;
    using SystemWrapper.IO;
    using SystemWrapper.IO.Compression;
    using WPFCommonFiles.Effects;
    using SharedManagedTypes;
    using SharedManagedTypes.Zip;
    using SharedManagedTypes.IOHelpers;
    using Downloads;
    using SystemInterface;
    using SystemInterface.IO;
    using SystemInterface.IO.Compression;
    using WPFCommonFiles.DataTypes;
    using SharedManagedTypes.ThirdPartyWrappers.NamedPipeServerStreamWrapper;
    using ObsaDex.ExtensibilityFramework;
    using CamtasiaStudio.SingleInstance;
    #endregion
    namespace CamtasiaEditor
    {
        public partial class AppInitializer : IDisposable, IMainWindowResolver
        {
            /// <summary>
            /// Registers the feature-switch interop manager, the feature manager and the provider,
            /// then publishes the manager through static properties. Last, it registers and
            /// resolves FeatureSwitchStatusRetriever so that its construction runs during startup.
            /// </summary>
            private void RegisterFeatureSwitchingDependencies()
            {
                // The name passed here is what FeatureSwitchInteropManager is constructed with.
                // The wrapper call's result is used as it stands.
                var applicationName = NeverTranslateNS.NeverTranslateClass.NeverTranslate("CamtasiaEditor");
                // RegisterInstance hands this one already-built manager to every consumer of
                // IFeatureSwitchInteropManager, instead of having the container construct it.
                _container.RegisterInstance<IFeatureSwitchInteropManager>(new FeatureSwitchInteropManager(applicationName));
                _container.Register<ICamtasiaFeatureManager, CamtasiaFeatureManager>();
                // The main window and its panels ask for the same feature manager under its older name.
                _container.RegisterMapping<WPFCommonFiles.Interfaces.IFeatureManager, ICamtasiaFeatureManager>();
                // The provider's static Instance is registered, so resolving IFeatureProvider
                // yields the same object that static code reaches directly.
                _container.RegisterInstance<IFeatureProvider>(FeatureProvider.Instance);

                // Static holders cannot take constructor injection, so FeatureSwitch and
                // CamtasiaKeyBinding get the manager assigned here. This must come after the
                // Register call above, or Resolve has nothing to build. Each line makes its own
                // Resolve call, so whether both hold the same object depends on the registration's
                // reuse.
                FeatureSwitching.FeatureSwitch.CamtasiaFeatureManager = _container.Resolve<ICamtasiaFeatureManager>();
                CamtasiaKeyBinding.CamtasiaFeatureManager = _container.Resolve<ICamtasiaFeatureManager>();

                _container.Register<IFeatureSwitchStatusRetrieverGate, FeatureSwitchStatusRetrieverGate>();
                _container.Register<FeatureSwitchStatusRetriever>();
                // The resolved retriever is discarded; the call exists only so its constructor and
                // dependencies are created now.
                _container.Resolve<FeatureSwitchStatusRetriever>();
            }

            private void InitializeFeatureSwitches()
            {
                // Collects the switch names from FeatureSwitchNames and drops EnableWebGPU, so
                // that switch is left out of the initializer call below.
                var features = FeatureListProvider.FeatureNames(typeof(FeatureSwitchNames));
                features.Remove(FeatureSwitchNames.EnableWebGPU);
                // Resolves ICamtasiaFeatureManager, so RegisterFeatureSwitchingDependencies must
                // have run before this.
                FeatureSwitchInitializer.InitializeFeatureSwitches(_container.Resolve<ICamtasiaFeatureManager>(), features);
            }

            private void InitializeDeploymentSwitches()
            {
                // Publishes the gate through the static DeploymentSwitches property for code that
                // does not receive it by injection.
                var deploymentTool = _container.Resolve<IDeploymentSwitchGate>();
                DeploymentSwitches.DeploymentSwitchGate = deploymentTool;
            }

            private void InitializeBadging()
            {
                _container.Register<IBadgeRepository, BadgeRepository>();
                // Same pattern as the deployment gate: register, resolve once, and store the
                // instance on a static property of BadgingService.
                BadgingService.BadgeRepository = _container.Resolve<IBadgeRepository>();
            }

            /// <summary>
            /// Registers the add-on loaders and their helpers, then loads transitions first and
            /// effects second. Zero-divide floating-point exceptions are turned off before either
            /// Load call, so everything those calls run has that setting applied.
            /// </summary>
            private void InitializeAddOns()
            {
                _container.Register<IAssemblyResourceLoader, AssemblyResourceLoader>();
                _container.Register<IDebugLocationAddOnLoader, DebugLocationAddOnLoader>();
                _container.Register<IAddOnLoader<Transition>, TransitionAddOnLoader>();
                _container.Register<IAddOnLoader<AddOnEffect>, EffectAddOnLoader>();
                _container.Register<IFloatingPointExceptionControl, FloatingPointExceptionControl>();
                _container.Resolve<IFloatingPointExceptionControl>().DisableZeroDivideException();
                _container.Resolve<IAddOnLoader<Transition>>().Load();
                _container.Resolve<IAddOnLoader<AddOnEffect>>().Load();
            }

            /// <summary>
            /// Only registers the single-instance types; nothing is resolved here, so their
            /// construction waits until a consumer asks for them.
            /// </summary>
            private void RegisterSingleInstanceDependencies()
            {
                _container.Register<IMutexNameProvider, SingleInstance.MutexNameProvider>();
                _container.Register<INamedPipeServerStreamFactory, NamedPipeServerStreamFactory>();
                _container.Register<INamedPipeClientStreamFactory, NamedPipeClientStreamFactory>();
                _container.Register<FirstInstance>();
                _container.Register<IAllowedInstancesManager, AllowedInstancesManager>();
            }

            private void RegisterUpdaterDependencies()
            {
                // The real updater is chosen only when both checks pass. For example, if the
                // deployment switch disallows update checks, NoOpUpdaterService is registered even
                // when EditionConstants.EnableUpdater is true.
                if (_container.Resolve<IDeploymentSwitchProvider>().IsCheckForUpdatesAllowed() && EditionConstants.EnableUpdater)
                {
                    _container.Register<ICamtasiaUpdateService, CamtasiaUpdateService>();
                }
                else
                {
                    _container.Register<ICamtasiaUpdateService, NoOpUpdaterService>();
                }
                // These three registrations happen whichever update service was chosen above.
                _container.Register<TSCUpdater.IUpdater, TSCUpdater.Updater>();
                _container.Register<IUpdaterBannerViewModel, UpdaterBannerViewModel>();
                _container.Register<IUpdaterAnalyticsTracker, UpdaterAnalyticsTracker>();
            }

            /// <summary>
            /// Wraps file system, environment, process and path APIs behind interfaces. Each
            /// Transient registration gives every resolution a new wrapper.
            /// </summary>
            private void RegisterSystemInterfaceDependencies()
            {
                _container.Register<SystemInterface.IO.IDirectory, DirectoryWrap>(Reuse.Transient);
                _container.Register<IDirectoryInfoFactory, DirectoryInfoFactory>(Reuse.Transient);
                _container.Register<IZipFile, ZipFileWrap>(Reuse.Transient);
                _container.Register<SystemInterface.IO.IFile, FileWrap>(Reuse.Transient);
                _container.Register<IFileInfoFactory, FileInfoFactory>(Reuse.Transient);
                _container.Register<IStreamWriterFactory, StreamWriterFactory>(Reuse.Transient);
                _container.Register<IStreamReaderFactory, StreamReaderWrapFactory>(Reuse.Transient);
                _container.Register<SystemInterface.IEnvironment, EnvironmentWrap>(Reuse.Transient);
                // Unlike the transient wrappers around it, one DateTimeWrap object is shared by
                // every IDateTime consumer.
                _container.RegisterInstance<IDateTime>(new DateTimeWrap());
                _container.Register<SystemInterface.Diagnostics.IProcess, SystemWrapper.Diagnostics.ProcessWrap>(Reuse.Transient);
                _container.Register<IPath, PathWrap>(Reuse.Transient);
                _container.Register<IAssemblyProvider, AssemblyProvider>(Reuse.Transient);
                _container.Register<ICurrentApplicationWrapper, CurrentApplicationWrapper>(Reuse.Transient);
            }

            private void RegisterNotificationDependencies()
            {
                _container.Register<INotificationsInitializer, NotificationsInitializer>();
                _container.Register<CamtasiaNotifications>();
                // CamtasiaNotifications is resolved while registrations are still being made. Its
                // SupportsWindowsToasts method is bound to that one resolved object and stored as
                // the delegate instance. So CamtasiaNotifications and everything it needs must be
                // resolvable at this point.
                _container.RegisterInstance<SupportsWindowsToastsFunction>(
                _container.Resolve<CamtasiaNotifications>().SupportsWindowsToasts);
                _container.Register<INotificationFactory, NotificationFactory>();
            }

            private void RegisterCommonTypes()
            {
                // Dialog, file-picker, keyboard, zip and helper types are registered as Transient,
                // so each resolution creates a fresh object.
                _container.Register<WPFCommonFiles.Interfaces.IReusableDialogWrapper, ReusableDialogWrapper>(Reuse.Transient);
                // The lambda defers any resolution until the delegate is invoked. Each invocation
                // resolves ReusableDialogWrapper by its class type and shows a newly constructed
                // cancel-recording dialog.
                _container.RegisterInstance<GetVoiceNarrationCancelOptionsFunction>
                    (() => _container.Resolve<ReusableDialogWrapper>().ShowReusableDialog(new WPFCamtasia.VoiceNarration.VoiceNarrationCancelRecordingDialog()));
                _container.Register<IMessageBox, MessageBoxAdapter>(Reuse.Transient);
                _container.Register<WPFCommonFiles.Extensibility.Dialogs.IDialogDisplayer, WPFCommonFiles.Extensibility.Dialogs.DialogDisplayer>(Reuse.Transient);
                _container.Register<ILaunchFailureDialogDisplayer, LaunchFailureDialogDisplayer>(Reuse.Transient);
                _container.Register<ISaveFileDialogWrapper, SaveFileDialogWrapper>(Reuse.Transient);
                _container.Register<IOpenFileDialogWrapper, OpenFileDialogWrapper>(Reuse.Transient);
                _container.Register<IKeyboard, KeyboardWrapper>(Reuse.Transient);
                _container.Register<IUniqueNameCreator, UniqueNameCreator>(Reuse.Transient);
                _container.Register<ISystemEnvironmentWrapper, SystemEnvironmentWrapper>(Reuse.Transient);
                _container.Register<ISelectDirectoryNativeDialogWrapper, SelectDirectoryNativeDialogWrapper>(Reuse.Transient);
                _container.Register<IDispatcherService, DispatcherService>(Reuse.Transient);
                _container.Register<IBitmapService, BitmapService>(Reuse.Transient);
                _container.Register<IProjectDurationService, ProjectDurationService>(Reuse.Transient);
                _container.Register<IProjectFileSizeCalculator, ProjectFileSizeCalculator>(Reuse.Transient);
                _container.Register<IStandAloneProjectFileChecker, StandAloneProjectFileChecker>(Reuse.Transient);
                _container.Register<IGuidHelper, GuidHelper>(Reuse.Transient);
                _container.Register<IGuidGenerator, GuidGenerator>(Reuse.Transient);
                _container.Register<IEditAllAnimationsDialogDisplayer, EditAllAnimationsDialogDisplayer>(Reuse.Transient);
                _container.Register<IProgressFileStream, ProgressFileStreamWrap>(Reuse.Transient);
                _container.Register<IFileZipper, ProgressZipFile>(Reuse.Transient);
                _container.Register<IZipFileExtractorWithProgress, ZipFileExtractorWithProgress>(Reuse.Transient);
                _container.Register<IEncodingFinder, EncodingFinder>(Reuse.Transient);
                _container.Register<IZipSlipChecker, ZipSlipChecker>(Reuse.Transient);
                // Exposes the zip-slip check as a delegate. Each call resolves IZipSlipChecker
                // anew, which is transient per the line above, and passes the zip file paths
                // through unchanged.
                _container.RegisterInstance<ValidateZipSlipVulnerabilityFunction>(
                                     (string[] zipFiles) =>
                                     _container.Resolve<IZipSlipChecker>().ValidateZipSlipVulnerability(zipFiles));
                _container.Register<IHardLink, HardLink>(Reuse.Transient);
                // These three registrations pass no Reuse argument, so they use the container's
                // default reuse instead of the explicit Transient used by their neighbours.
                _container.Register<ILongPaths, LongPaths>();
                _container.Register<IHardDriveStorage, HardDriveStorage>();
                _container.Register<IExporterFileManager, ExporterFileManager>();
                _container.Register<ITimerWrapperFactory, TimerWrapperFactory>(Reuse.Transient);
            }
        }
    }
