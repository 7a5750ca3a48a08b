/*
 * Registers the identity, licensing, survey, onboarding, project, template and production services
 * in the DryIoc container held in _container. Most lines map an interface to its implementation. A
 * few register delegates as instances, so consumers receive a callable function rather than a
 * service. Only the identity method resolves anything while registering: it builds the identity
 * service to get the product unlocker, so that service's dependencies must already be registered
 * when the method runs. The other methods only add registrations.
 */
using CamtasiaEditor.Startup;
using DryIoc;
using EditionConstantsCS;
using IdentityIntegration;
using InteropDependencies.DeploymentTool;
using System;
using WPFCamtasia.Project;
using WPFCamtasia.Recorder;
using WPFCommonFiles;
using WPFCommonFiles.Analytics;
using WPFCommonFiles.Batch;
using WPFCommonFiles.C2PA;
using WPFCommonFiles.Exporter;
using WPFCommonFiles.Exporter.Presets;
using WPFCommonFiles.Exporter.Watermark;
using WPFCommonFiles.FileAccessor;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.License;
using WPFCommonFiles.License.CompellingOffer;
using WPFCommonFiles.Onboarding;
using WPFCommonFiles.Project;
using WPFCommonFiles.Production;
using WPFCommonFiles.Survey;
using WPFCommonFiles.Templates;
using WPFCommonFiles.UI;
using WPFCommonFiles.DataTypes;

namespace CamtasiaEditor
{
    public partial class AppInitializer : IDisposable, IMainWindowResolver
    {
        #region Register Constants
        
        /// <summary>
        /// Registers identity, survey and license-state types, then resolves the identity service
        /// once to register its unlocker as a fixed IProductUnlocker instance.
        /// </summary>
        void RegisterIdentityAndLicenseStateDependencies()
        {
            _container.Register<IIdentityResourcesResolver, IdentityCamtasiaStarterResourcesResolver>();
            _container.Register<IActivationErrorCodeHandler, ActivationErrorCodeHandler>();
            _container.Register<IIdentityObjectFactory, IdentityObjectFactory>();
            _container.Register<IIdentityColorProvider, IdentityColorProvider>();
            _container.Register<IIdentityCache, IdentityCache>();
            _container.Register<ISurveyAnalyticsEventTracker, SurveyAnalyticsEventTracker>();
            _container.Register<IIdentityService, IdentityServiceIntegration>();
            _container.Register<WPFCamtasia.IdentityEventAggregator>();
            // The gate is resolved inside the lambda each time it is called, not now, so
            // IDeploymentSwitchGate only has to be registered before the delegate is first
            // invoked.
            AllowMyAccountLicenseKeyActionsFunction allowMyAccountLicenseKeyActionsFunction
                = () => _container.Resolve<IDeploymentSwitchGate>().ShouldShowRegisterOnlineDialog();
            _container.RegisterInstance(allowMyAccountLicenseKeyActionsFunction);
            _container.Register<ISurveyService, SurveyService>();
            _container.Register<ISurveyDialogDisplayer, SurveyDialogDisplayer>();
            _container.Register<ICompellingOfferWindowDisplayer, CompellingOfferWindowDisplayer>();
            _container.Register<CamtasiaEditor.LicenseState.ICloseAppHandler, CamtasiaEditor.LicenseState.CloseAppHandler>();
            // The edition constant chooses between the passive and active licensing
            // implementations. The state and its view model are swapped as a pair, so the view
            // model always matches the license state registered beside it.
            if (EditionConstants.UsePassiveLicensing)
            {
                _container.Register<ILicenseState, CamtasiaEditor.LicenseState.NalpeironPassiveLicenseState>();
                _container.Register<ILicenseStateViewModel, PassiveLicenseStateViewModel>();
            }
            else
            {
                _container.Register<ILicenseState, CamtasiaEditor.LicenseState.NalpeironLicenseState>();
                _container.Register<ILicenseStateViewModel, LicenseStateViewModel>();
            }
            _container.Register<ILicenseInfoRetriever, LicenseInfoRetriever>();
            // This resolve must stay after every registration IdentityServiceIntegration needs.
            // Moving it earlier would make DryIoc fail to build the service here. Whatever
            // GetUnlocker returns becomes the one object handed to every IProductUnlocker
            // consumer.
            var unlockProvider = _container.Resolve<IIdentityService>().GetUnlocker();
            _container.RegisterInstance<IProductUnlocker>(unlockProvider);
        }

        void RegisterOnboardingToolTipDependencies()
        {
            // OnboardingToolTips is registered separately under two interfaces. The two mappings
            // are independent entries in the container.
            _container.Register<IOnboardingToolTips, OnboardingToolTips>();
            _container.Register<IOnboardingToolTipProvider, OnboardingToolTips>();
            _container.Register<ITooltipPopupViewModelProvider, TooltipPopupViewModelProvider>();
            _container.Register<IOnboardingToggleButtonTipDecider, OnboardingToggleButtonTipDecider>();
            _container.Register<IOnboardingTooltipViewModelFactory, OnboardingTooltipViewModelFactory>();
        }

        void RegisterProjectDependencies()
        {
            // Template storage uses a JSON file accessor paired with a serializer, both typed to
            // TemplateSerializationData.
            _container.Register<ITemplateInfoPersister, TemplateInfoPersister>();
            _container.Register<ITemplatePathProvider, TemplatePathProvider>();
            _container.Register<ISerializer<TemplateSerializationData>, WPFCamtasia.Project.Serializer<TemplateSerializationData>>();
            _container.Register<IFileAccessor<TemplateSerializationData>, JsonFileAccessor<TemplateSerializationData>>();
            _container.Register<ITemplateMediator, TemplateMediator>();
            _container.Register<ITemplatePopulator, TemplatePopulator>();
            _container.Register<ISourcePathModifiedProjectSaver, SourcePathModifiedProjectSaver>();
            // The static prompter method is wrapped in the HandleProjectCorruptedOnSaveFunction
            // delegate type, so consumers ask for that delegate and call it without depending on
            // the prompter class.
            HandleProjectCorruptedOnSaveFunction handleProjectCorruptedOnSaveFunction
                = ProjectCorruptedOnSavePrompter.HandleProjectCorruptedOnSave;
            _container.RegisterInstance(handleProjectCorruptedOnSaveFunction);
            _container.Register<IProjectZipper, ProjectZipper>();
            _container.Register<IProjectExportManager, ProjectExportManager>();
            _container.Register<IProjectUnzipper, ProjectUnzipper>();
            // A lambda adapts the static prompt to the PromptOpenZippedProjectDialogFunction
            // delegate. It forwards the view model unchanged and returns the dialog's result.
            var promptOpenZippedFunction = new PromptOpenZippedProjectDialogFunction(viewModel=> ProjectImportAsZipPrompter.PromptOpenZippedProjectDialog(viewModel));
            _container.RegisterInstance(promptOpenZippedFunction);
            _container.Register<IProjectImporter, ProjectImporter>();
            _container.Register<IProjectExporter, ProjectExporter>();
            _container.Register<IProjectSaver, ProjectSaver>();
            _container.Register<ISaveTemplateTipDlgWrapper, SaveTemplateTipDlgWrapper>();
            _container.Register<ISaveTemplateViewModel, SaveTemplateViewModel>();
            // The template manager view model is registered by concrete type, so it can be
            // resolved directly without an interface.
            _container.Register<TemplateManagerViewModel>();
            _container.Register<ITemplateManagerViewModelFactory, TemplateManagerViewModelFactory>();
            _container.Register<ITemplateManagerLauncher, TemplateManagerLauncher>();
            _container.Register<ITemplateManagerContentCreator, TemplateManagerContentCreator>();
            _container.Register<ITemplateModifier, TemplateModifier>();
            _container.Register<IPrepareProjectLoad, PrepareProjectLoad>();
            _container.Register<IProjectLoader, ProjectLoader>();
            _container.Register<IProjectLoadService, ProjectLoadService>();
            // Project recovery, title and recorder fly-out view models are also registered by
            // concrete type, for direct resolution.
            _container.Register<IProjectRecoverer, ProjectRecoverer>();
            _container.Register<ProjectRecoveryViewModel>();
            _container.Register<ProjectTitleViewModel>();
            _container.Register<IRecorderFlyOutAnalytics, RecorderFlyOutAnalytics>();
            _container.Register<EditorRecorderFlyOutViewModel>();
        }

        /// <summary>
        /// Unlike the other registration methods here, this one is public, so code outside the
        /// class can run the production registrations.
        /// </summary>
        public void RegisterProductionDependencies()
        {
            // Both watermark services are registered by concrete type so the creator delegate
            // below can resolve either by its Type. Consumers asking for ITrialWatermarkService
            // get the proxy instead.
            _container.Register<TrialWatermarkService>();
            _container.Register<NoTrialWatermarkService>();
            _container.Register<ITrialWatermarkService, TrialWatermarkServiceProxy>();
            // The delegate resolves whatever Type it is given and casts the result. For example,
            // passing typeof(NoTrialWatermarkService) yields that service, while a type that does
            // not implement ITrialWatermarkService throws InvalidCastException at the cast.
            TrialWatermarkServiceCreatorFunc trialWatermarkServiceCreatorFunc
                = trialWatermarkType => (ITrialWatermarkService)_container.Resolve(trialWatermarkType);
            _container.RegisterInstance(trialWatermarkServiceCreatorFunc);
            _container.Register<ITrialWatermarkDialogDisplayer, TrialWatermarkDialogDisplayer>();
            _container.Register<IExportWatermarkDlgStringProvider, ExportWatermarkDlgStringProvider>();
            _container.Register<IFileTypeExporterFactory, FileTypeExporterFactory>();
            // RegisterMany registers C2PASettingsProvider under the service types it implements,
            // so consumers can request it through any of them.
            _container.RegisterMany<C2PASettingsProvider>();
            _container.Register<IAIContentLabelingConfigurator, AIContentLabelingConfigurator>();
            _container.Register<IProductionService, ProductionService>();
            _container.Register<IProjectProducer, ProjectProducer>();
            _container.Register<IProjectInternalCreator, ProjectInternalCreator>();
            _container.Register<IProductionProjectProvider, ProductionProjectProvider>();
            _container.Register<IProductionOriginInfo, ProductionOriginInfo>();
            _container.Register<IRenderOptionsProvider, RenderOptionsProvider>();
            _container.Register<IProductionExceptionDisplayer, ProductionExceptionDisplayer>();
            _container.Register<IPluginService, PluginService>();
            _container.Register<ShareManager>();
            // Exporter presets reuse the JSON file accessor pattern used for templates, with a
            // dedicated ExporterPresetSerializer.
            _container.Register<ISerializer<ExporterPreset>, ExporterPresetSerializer>();
            _container.Register<IFileAccessor<ExporterPreset>, JsonFileAccessor<ExporterPreset>>();
            _container.Register<IExporterDimensionProvider, ExporterDimensionProvider>();
            _container.Register<IExporterPresetsService, ExporterPresetsService>();
            _container.Register<IExporterPresetImporter, ExporterPresetImporter>();
            // The batch, watermark, share-upload and batch-export services complete the production
            // graph used when exporting projects.
            _container.Register<IBatchProjectChecker, BatchProjectChecker>();
            _container.Register<IWatermarkService, WatermarkService>();
            _container.Register<IShareUploadCoordinator, ShareUploadCoordinator>();
            _container.Register<IBatchExporterService, BatchExporterService>();
        }

        #endregion Register Constants
    }
}
