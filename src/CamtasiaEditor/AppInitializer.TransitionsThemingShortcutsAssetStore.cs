/*
 * Registers with the DryIoc container the services behind transitions, theming, keyboard shortcuts
 * and the asset store, as part of the partial AppInitializer. Most entries map an interface to an
 * implementation that the container builds on first request. A few entries register delegates that
 * look up a service only when they are called, so the service they reach does not have to exist
 * yet. Others build an object right away during registration, which makes call order matter:
 * everything they pull from the container must already be registered by then.
 */
using System;
using System.Net.Http;
using CamtasiaEditor.Initialization;
using CamtasiaEditor.Startup;
using Downloads;
using DryIoc;
using Notifications;
using SystemInterface.Microsoft.Win32;
using Theming;
using Theming.Colors;
using Theming.Logo;
using Theming.Model;
using Theming.Model.JsonConversion;
using Theming.OnboardingSplashPage;
using Theming.PickerControl;
using Theming.ThemeActions;
using WPFCamtasia.FileAccessor;
using WPFCamtasia.Shortcuts;
using WPFCamtasia.Transitions;
using WPFCommonFiles;
using WPFCommonFiles.AssetService;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.DownloadAssets;
using WPFCommonFiles.FileAccessor;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.Notifications;
using WPFCommonFiles.Shortcuts;
using WPFCommonFiles.Theming;
using WPFCommonFiles.Transitions;
using WPFCommonFiles.Transitions.Data;
using WPFSharedFiles;

namespace CamtasiaEditor;

public partial class AppInitializer : IDisposable, IMainWindowResolver
{
    // ReSharper disable UnusedAnonymousMethodSignature
    // ReSharper disable once MemberCanBeMadeStatic.Local
    private void RegisterTransitionDependencies()
    {
        // Plain interface-to-type mappings. The container builds these and supplies their
        // constructor dependencies when a consumer asks for them, so the order of these lines does
        // not matter.
        _container.Register<ITransitionCategoryProvider, TransitionCategoryProvider>();
        _container.Register<ITransitionManager, TransitionManager>();
        _container.Register<ITransitionPathProvider, TransitionPathProvider>();
        _container.Register<ITransitionThumbnailLoader, TransitionThumbnailLoader>();
        _container.Register<LastUsedTransitionProvider>();
        _container.Register<ITransitionsToolViewModel, TransitionsToolViewModel>();
    }

    // ReSharper disable once MemberCanBeMadeStatic.Local
    private void RegisterThemingDependencies()
    {
        _container.Register<IThemePathProvider, ThemePathProvider>();
        _container.Register<IThemeSerializer, JsonThemeSerializer>();
        _container.Register<IThemeReader, ThemeReader>();
        _container.Register<IDataRepository, DataDiskRepository>();
        _container.Register<IThemeProvider, ThemeProvider>();
        _container.Register<IThemeManagerOwner, ThemeManagerDialogOwner>();
        _container.RegisterInstance(new GetThemeManagerWindowFunction(() => ((ThemeManagerDialogOwner)_container.Resolve<IThemeManagerOwner>()).Window));
        _container.Register<ThemeLogoValidator>();
        // The validator is resolved inside the lambda on each call. Consumers can depend on a
        // simple LogoValidatorFunction without holding the validator or its dependencies
        // themselves.
        _container.RegisterInstance<LogoValidatorFunction>(fileName => _container.Resolve<ThemeLogoValidator>().ValidateLogoFile(fileName));
        _container.Register<ILogoImporter, LogoImporter>();
        _container.Register<IThemeFactory, ThemeFactory>();
        _container.Register<IActiveTheme, ActiveThemeViewModel>();
        _container.Register<ThemeInitializer>();
        _container.Register<IThemeManagerThemePickerViewModel, ThemeManagerThemePickerViewModel>();
        // The container resolves IEditorConfig and IRegistry here, during registration, so both
        // must be registered before this method runs. The onboarding state is built once and
        // shared, keyed by the "Theming-Release" name.
        _container.RegisterInstance<IOnboardingStateProvider>(new OnboardingState(_container.Resolve<IEditorConfig>(), "Theming-Release", _container.Resolve<IRegistry>()));
        _container.Register<IThemeExporter, ThemeExporter>();
        _container.Register<IThemeImporter, ThemeImporter>();
        _container.Register<IThemeModifyActionsViewModelFactory, ThemeModifyActionsViewModelFactory>();
        _container.Register<IThemeManagerDisplayer, ThemeManagerDisplayer>();
        _container.Register<ThemeResolver>();
        _container.Register<ThemeImportMediator>();
        // Same deferred pattern as the window and logo functions. The displayer is resolved only
        // when the command is requested, and the call returns whatever command the displayer
        // exposes at that moment.
        _container.RegisterInstance(new GetManageThemesCommandFunction(() => _container.Resolve<IThemeManagerDisplayer>().DisplayThemeManagerCommand));
        _container.Register<ThemeMenuItemsGenerator>();
        // Each call resolves the generator and forwards the caller's selectionAction. The
        // resulting menu items therefore reflect the themes available at that time, not at
        // startup.
        _container.RegisterInstance(new GenerateThemeMenuItemsFunction(selectionAction => _container.Resolve<ThemeMenuItemsGenerator>().Generate(selectionAction)));
        _container.Register<IToolPanelThemePickerViewModel, ToolPanelThemePickerViewModel>();
        _container.Register<IThemeColorPaletteFactory, ThemeColorPaletteFactory>();
        _container.Register<IThemingFontsCollection, ThemingFontsCollection>();
        _container.Register<IThemePickerVisibilityResolverFactory, ThemePickerVisibilityResolverFactory>();
        _container.Register<IThemePickerFactory, ThemePickerFactory>();
        _container.Register<IQuickPropertyEditorThemeResourcesViewModelFactory, QuickPropertyEditorThemeResourcesViewModelFactory>();
    }
    // ReSharper restore UnusedAnonymousMethodSignature

    private void RegisterShortcutsDependencies()
    {
        _container.Register<IShortcutPathProvider, ShortcutPathProvider>();
        _container.Register<ISerializer<ShortcutsRoot>, ShortcutSerializer>();
        _container.Register<IBackupable, Backupable>();
        _container.Register<IFileAccessor<ShortcutsRoot>, JsonFileAccessor<ShortcutsRoot>>();
        _container.Register<IShortcutMerger, ShortcutMerger>();
        // The reserved command IDs are recomputed from ShortcutCategory on each call, not captured
        // once.
        _container.RegisterInstance<GetReservedShortcutsFunction>(() => ShortcutCategory.ShortcutCommandIDsNotInCategories());
        // The existing DefaultShortcutProvider.Instance is registered, so every consumer gets that
        // same object instead of one built by the container.
        _container.RegisterInstance<IDefaultShortcutProvider>( DefaultShortcutProvider.Instance );
        _container.Register<IShortcutRepository, ShortcutRepository>();
        _container.Register<IShortcutProvider, ShortcutProvider>();
        _container.Register<IShortcutBroker, ShortcutBroker>();
    }

    private void RegisterAssetStoreDependencies()
    {
        _container.Register<IFilenameFromUrlRetriever, FilenameFromUrlRetriever>();
        _container.Register<ISimulateOffline, SimulateOffline>();
        _container.Register<IAssetService, AssetServiceFacade>();
        _container.Register<IAssetThumbnailCache, AssetThumbnailCache>();
        _container.Register<IAssetMediaThumbnailRetriever, AssetMediaThumbnailRetriever>();
        _container.Register<IAssetServiceDownloadMediator, AssetServiceDownloadMediator>();
        _container.Register<INotificationListener, AssetStoreDownloadNotificationListener>();
        _container.Register<IDownloadedAssetTypeFromFileExtensionRetriever, DownloadedAssetTypeFromFileExtensionRetriever>();
        _container.Register<IAssetServiceDownloadProtocolVerifier, AssetServiceDownloadProtocolVerifier>();
        var assetStoreNotificationHandler = new AssetStoreNotificationHandler(_container.Resolve<IAssetServiceDownloadMediator>(), _container.Resolve<INotificationFactory>(), _container.Resolve<IApplicationMainWindowWrapper>());
        _container.RegisterInstance(assetStoreNotificationHandler);
        _container.RegisterInstance<AssetStoreDownloadFunction>(InstallAssetFromUrl);
        // A single HttpClient instance is registered, and every consumer that takes an HttpClient
        // receives this one.
        _container.RegisterInstance(new HttpClient());
        _container.Register<IAssetServiceDownloaderFactory, AssetServiceDownloaderFactory>();
        _container.Register<IAssetServiceAccessValidator, AssetServiceAccessValidator>();
        _container.Register<IAssetServiceDownloadController, AssetServiceDownloadController>();
        _container.Register<IAssetServiceImporter, AssetServiceImporter>();
        _container.Register<IDownloadManager, DownloadManager>();
        _container.Register<IDownloadedAssetsViewModel, DownloadedAssetsViewModel>();
    }

    /// <summary>
    /// Registered as AssetStoreDownloadFunction: hands the address of an asset from the asset
    /// store to the download controller, resolved when a download is asked for.
    /// </summary>
    private void InstallAssetFromUrl(string url)
    {
        _container.Resolve<IAssetServiceDownloadController>().DownloadAsset(url);
    }
}
