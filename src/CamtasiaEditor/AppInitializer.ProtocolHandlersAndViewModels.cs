/*
 * Fills the DryIoc container held in _container with the editor's protocol handlers, output plugin
 * contexts, main view models, favorites services and packaging services. Most entries map an
 * interface to a class with Register, which only records the mapping, so objects are built when
 * they are resolved. A few entries use RegisterInstance with an immediate Resolve instead. That
 * builds the object during registration and binds the interface to that one object. These eager
 * calls and the RegisterMapping calls need their targets registered first, so the order of calls
 * inside and between these methods matters; RegisterOutputPluginDependencies, for example,
 * resolves the OutputProtocolHandler that RegisterProtocolHandlers registers.
 */
using System;
using System.Collections.Generic;
using CamtasiaEditor.Startup;
using DryIoc;
using SystemInterface.IO;
using SystemWrapper.IO;
using SystemInterface;
using SystemWrapper;
using ObsaDex.ExtensibilityFramework.Plugins;
using ObsaDex.WPFForms.Utilities;
using WPFCamtasia.Extensibility.Contexts;
using System.Windows;
using System.Windows.Controls;
using ObsaDex.WPFForms;
using ObsaDex.WPFForms.Aspects;
using WPFCommonFiles.Protocol.ProtocolHandlers;
using WPFCamtasia.ViewModel;
using WPFCamtasia.VoiceNarration;
using WPFCommonFiles.Tools;
using ObsaDex.WPFForms.ViewModels;
using ObsaDex.WPFForms.EventHandlers;
using WPFCommonFiles;
using WPFCamtasia.Interfaces;
using WPFCommonFiles.Extensibility;

namespace CamtasiaEditor
{
    public partial class AppInitializer: IDisposable, IMainWindowResolver
    {
        #region Registrations

        /// <summary>
        /// Registers the handlers for the app's protocols and the registry. The Audiate handler is
        /// built here already, so everything its constructor needs must be resolvable by the time
        /// this method runs.
        /// </summary>
        private void RegisterProtocolHandlers()
        {
            _container.Register<AssetServiceDownloadProtocolHandler>();
            _container.Register<OutputProtocolHandler>();
            _container.Register<AudiateProtocolHandler>();
            // Resolve runs now, and its result becomes the only IAudiateProtocolHandler. Resolving
            // AudiateProtocolHandler directly later still follows the registration on the line
            // above and may give a different object.
            _container.RegisterInstance<IAudiateProtocolHandler>(_container.Resolve<AudiateProtocolHandler>());
            _container.Register<AuthenticationProtocolHandler>();
            _container.Register<RecorderOptionsProtocolHandler>();
            _container.Register<SnagitProtocolHandler>();
            _container.Register<IProtocolHandlerRegistry, ProtocolHandlerRegistry>();
        }

        /// <summary>
        /// Must run after RegisterProtocolHandlers. The Resolve below throws in DryIoc if
        /// OutputProtocolHandler, or anything its constructor needs, has no registration yet.
        /// </summary>
        private void RegisterOutputPluginDependencies()
        {
            _container.Register<IPluginContext, OutputPluginContext>();
            _container.Register<ISignInContext<OAuthAuthenticationInfo>, SignInAppContext>();
            // The output protocol handler built here is the IProtocolContext every consumer gets,
            // so plugins see this one object rather than a freshly resolved handler.
            _container.RegisterInstance<IProtocolContext>(_container.Resolve<OutputProtocolHandler>());
            _container.Register<IClientInfoContext, ClientInfoContext>();
        }

        /// <summary>
        /// Registers the editor's view models, tool panel services and main window. Where a line
        /// calls Resolve or RegisterMapping, the type it relies on is registered a few lines
        /// earlier, so reordering these lines can break startup.
        /// </summary>
        private void RegisterMainViewModels()
        {
            _container.Register<ZoomPanTabViewModel>();

            _container.Register<IVoiceNarrationConfig, VoiceNarrationConfig>();
            _container.Register<INarrationViewModel, NarrationViewModel>();

            _container.Register<WPFCamtasia.ToolPanel.IToolItemsRepository, WPFCamtasia.ToolPanel.ToolItemsRepository>();
            _container.Register<IPreviewProjectPathProvider, PreviewProjectPathProvider>();

            _container.Register<WPFCamtasia.ToolPanel.Effects.IEffectControlViewModelFactory, WPFCamtasia.ToolPanel.Effects.EffectControlViewModelFactory>();
            _container.Register<IToolPanelMediaViewModel, ToolPanelMediaViewModel>();
            _container.Register<WPFCamtasia.ToolPanel.Effects.IToolPanelVisualEffectsViewModel, WPFCamtasia.ToolPanel.Effects.ToolPanelVisualEffectsViewModel>();
            _container.Register<WPFCamtasia.ToolPanel.Effects.IToolPanelAudioEffectsViewModel, WPFCamtasia.ToolPanel.Effects.ToolPanelAudioEffectsViewModel>();
            _container.Register<WPFCamtasia.ToolPanel.Effects.IToolPanelCursorEffectsViewModel, WPFCamtasia.ToolPanel.Effects.ToolPanelCursorEffectsViewModel>();
            _container.Register<IToolPanelAnimationsManager, ToolPanelAnimationsManager>();
            _container.Register<WPFCamtasia.ToolPanel.Effects.IToolPanelBehaviorsViewModel, WPFCamtasia.ToolPanel.Effects.ToolPanelBehaviorsViewModel>();
            _container.Register<WPFCommonFiles.DynamicCaption.ITranscriptFactory, WPFCommonFiles.DynamicCaption.TranscriptFromMediaKeyframeFactory>();
            _container.Register<WPFCommonFiles.DynamicCaption.ITranscriptCache, WPFCommonFiles.DynamicCaption.TranscriptCache>();
            _container.Register<WPFCamtasia.DynamicCaption.TranscriptEditorViewModel>();
            _container.Register<WPFCamtasia.DynamicCaption.IDynamicCaptionToolPanelViewModel, WPFCamtasia.DynamicCaption.DynamicCaptionToolPanelViewModel>();
            _container.Register<WPFCamtasia.ToolPanel.IToolPanelCaptionsViewModel, WPFCamtasia.ToolPanel.ToolPanelCaptionsViewModel>();

            _container.Register<WPFCommonFiles.Canvas.ICanvasModeViewModel, WPFCamtasia.Canvas.CanvasModeViewModel>();

            _container.Register<WPFCamtasia.Helpers.ICaptionSyncer, WPFCamtasia.Helpers.CaptionSyncer>();
            _container.Register<ICaptionsViewModel, CaptionsViewModel>();

            // The properties panel view model is built immediately, and every
            // IPropertiesPanelViewModel consumer receives that object. PropertiesPanelViewModel
            // must already be resolvable when this line runs.
            _container.RegisterInstance<WPFPropertiesPanel.ViewModel.IPropertiesPanelViewModel>(_container.Resolve<WPFPropertiesPanel.ViewModel.PropertiesPanelViewModel>());
            _container.Register<WPFPropertiesPanel.PropertiesPanelUI.PropertiesPanel>();

            _container.Register<WPFTimeline.Playhead.IPlayheadRippleDragHandler, WPFTimeline.Playhead.PlayheadRippleDragHandler>();
            _container.Register<WPFTimeline.Mediators.ITimelineMediaMediator, WPFTimeline.Mediators.TimelineMediaMediator>();
            _container.Register<WPFTimeline.ViewModel.TimelineViewModel.TimelineViewModel>();
            // The concrete registration on the line above is what lets this Resolve succeed.
            // ITimelineViewModel then always returns the object built here.
            _container.RegisterInstance<WPFTimeline.ViewModel.TimelineViewModel.ITimelineViewModel>(_container.Resolve<WPFTimeline.ViewModel.TimelineViewModel.TimelineViewModel>());

            _container.Register<WPFCamtasia.ToolPanel.Annotations.AnnotationManagerViewModel>();
            // The annotation manager is exposed under two interfaces through two separate Resolve
            // calls. Both interfaces refer to the same object only if the registration above
            // reuses instances; otherwise each interface holds its own.
            _container.RegisterInstance<WPFCamtasia.ToolPanel.Annotations.IAnnotationManager>(_container.Resolve<WPFCamtasia.ToolPanel.Annotations.AnnotationManagerViewModel>());
            _container.RegisterInstance<WPFCommonFiles.Favorites.IFavoriteItemsFinder>(_container.Resolve<WPFCamtasia.ToolPanel.Annotations.AnnotationManagerViewModel>());

            _container.Register<WPFCommonFiles.AssetService.AssetServiceCategoriesViewModel>();

            _container.Register<WPFCommonFiles.Interfaces.IToolManager, WPFCamtasia.ViewModel.ToolManager>();
            _container.Register<WPFCamtasia.ToolPanel.ToolPanelContainer>();
            _container.Register<WPFCamtasia.Library.ILibraryViewModel, WPFCamtasia.ViewModel.LibraryViewModel>();
            // Unlike the eager Resolve calls, this delegate looks up ILibraryViewModel each time
            // it is invoked, so no library view model is built at registration. Each call passes
            // the file list straight to CreateAssetFromFiles.
            _container.RegisterInstance<CreateAssetFromFilesFunction>((List<string> fileNames) => { _container.Resolve<WPFCamtasia.Library.ILibraryViewModel>().CreateAssetFromFiles(fileNames); });

            _container.Register<WPFCamtasia.MediaBin.IMediaBinViewModel, WPFCamtasia.MediaBin.MediaBinViewModel>();

            _container.Register<IDebugMenuViewModel, DebugMenuViewModel>();
            _container.Register<WPFCamtasia.DebugMenu.IIdentityAndLicenseDebugMenuViewModel, WPFCamtasia.DebugMenu.IdentityAndLicenseDebugMenuViewModel>();
            _container.Register<WPFCamtasia.DebugMenu.ISyncMediaDebugMenuViewModel, WPFCamtasia.DebugMenu.SyncMediaDebugMenuViewModel>();
            _container.Register<WPFCommonFiles.UserContent.IRecentContentViewModel, WPFCommonFiles.UserContent.RecentContentViewModel>();
            _container.Register<WPFCommonFiles.UserContent.WebAssetContentsViewModel>();

            _container.Register<WPFCommonFiles.CamtasiaHome.AccountRadiator.IAccountRadiatorViewModel, WPFCommonFiles.CamtasiaHome.AccountRadiator.AccountRadiatorViewModel>();

            _container.Register<WPFCamtasia.CommandLine.ICommandLineHandlerProvider, WPFCamtasia.CommandLine.CommandLineHandlerProvider>();

            _container.Register<WPFCamtasia.Initialization.ILicenseStateValidator, WPFCamtasia.Initialization.LicenseStateValidator>();
            _container.Register<WPFCamtasia.AboutCamtasia.IAboutCamtasiaDlgStringProvider, WPFCamtasia.AboutCamtasia.AboutCamtasiaDlgStringProvider>();
            _container.Register<WPFCamtasia.Initialization.ICanvasInitializer, WPFCamtasia.Initialization.CanvasInitializer>();

            _container.Register<WPFCamtasia.DragState.IDroppedContentHandler, WPFCamtasia.DragState.DroppedContentHandler>();
            // The three mappings below point at this registration, so it has to come first.
            // Resolving any of those interfaces yields whatever IMainWindowViewModel resolves to.
            _container.Register<IMainWindowViewModel, MainWindowViewModel>();
            // The tool manager's timeline container, drag state and command provider are the main
            // window's view model; one hotkey manager and one tooltip manager serve the whole editor.
            _container.RegisterMapping<WPFCommonFiles.Interfaces.ITimelineContainer, IMainWindowViewModel>();
            _container.RegisterMapping<WPFCommonFiles.Interfaces.IDragState, IMainWindowViewModel>();
            _container.RegisterMapping<WPFCommonFiles.Interfaces.IMainWindowCommandProvider, IMainWindowViewModel>();
            _container.Register<WPFCommonFiles.DataTypes.HotkeyManager>();
            // RegisterMapping reuses the HotkeyManager registration on the line above instead of
            // adding a second one. The tooltip mapping below likewise needs ToolTipManager to have
            // its own registration in the container.
            _container.RegisterMapping<WPFCommonFiles.Interfaces.IHotkeyProvider, WPFCommonFiles.DataTypes.HotkeyManager>();
            _container.RegisterMapping<WPFCommonFiles.Interfaces.IToolTipProvider, WPFCamtasia.Analytics.ToolTipManager>();
            _container.Register<WPFCamtasia.IMainWindow, WPFCamtasia.MainWindow>();
            _container.Register<WPFCamtasia.Input.ApplicationPreInputHandler>();
        }

        /// <summary>
        /// Registers the favorites services: a path provider, a serializer and a JSON file accessor
        /// for IFavoritesData, plus the repository, modifier, id generator and view model.
        /// </summary>
        private void RegisterFavoritesDependencies()
        {
            _container.Register<WPFCamtasia.Favorites.IFavoritesPathProvider, WPFCamtasia.Favorites.FavoritesPathProvider>();
            _container.Register<WPFCommonFiles.Interfaces.ISerializer<WPFCamtasia.Favorites.IFavoritesData>, WPFCamtasia.Favorites.FavoritesSerializer>();
            _container.Register<WPFCommonFiles.FileAccessor.IFileAccessor<WPFCamtasia.Favorites.IFavoritesData>, WPFCommonFiles.FileAccessor.JsonFileAccessor<WPFCamtasia.Favorites.IFavoritesData>>();
            _container.Register<WPFCamtasia.Favorites.IFavoritesRepository, WPFCamtasia.Favorites.FavoritesRepository>();
            _container.Register<WPFCommonFiles.Favorites.IFavoritesModifier, WPFCamtasia.Favorites.FavoritesModifier>();
            _container.Register<WPFCommonFiles.Favorites.IFavoritesIdGenerator, WPFCommonFiles.Favorites.FavoritesIdGenerator>();
            _container.Register<WPFCommonFiles.Favorites.IFavoritesViewModel, WPFCamtasia.Favorites.FavoritesViewModel>();
        }

        /// <summary>
        /// Registers the packaging services. PackageData gets both the project's generic
        /// Serializer, closed over PackageData, and a JSON file accessor, the same pairing the
        /// favorites data uses.
        /// </summary>
        private void RegisterPackagesDependencies()
        {
            _container.Register<WPFCommonFiles.Interfaces.ISerializer<WPFCamtasia.Packaging.PackageData>, WPFCamtasia.Project.Serializer<WPFCamtasia.Packaging.PackageData>>();
            _container.Register<WPFCamtasia.Packaging.IPackageDialogContentFactory, WPFCamtasia.Packaging.PackageDialogContentFactory>();
            _container.Register<WPFCamtasia.Packaging.IPackageDialogDisplayer, WPFCamtasia.Packaging.PackageDialogDisplayer>();
            _container.Register<WPFCamtasia.Packaging.IPackageExporter, WPFCamtasia.Packaging.PackageExporter>();
            _container.Register<WPFCamtasia.Packaging.IPackageImporter, WPFCamtasia.Packaging.PackageImporter>();
            _container.Register<WPFCamtasia.Packaging.IPackageContentProvider, WPFCamtasia.Packaging.PackageContentProvider>();
            _container.Register<WPFCommonFiles.FileAccessor.IFileAccessor<WPFCamtasia.Packaging.PackageData>, WPFCommonFiles.FileAccessor.JsonFileAccessor<WPFCamtasia.Packaging.PackageData>>();
            _container.Register<WPFCamtasia.Packaging.PackageImportViewModel>();
            _container.Register<WPFCamtasia.Packaging.PackageExportViewModel>();
            _container.Register<WPFCamtasia.Packaging.PackageHelpLauncher>();
        }

        #endregion
    }
}
