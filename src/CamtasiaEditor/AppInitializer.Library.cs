/*
 * Registers the media library's services in the application's DryIoc container: startup checking,
 * storage, export, unpacking, asset lookup, libzip import, mediators, the presentation API wrapper
 * and team library access. Most are plain interface-to-class bindings. The exceptions are a
 * startup checker shared by two interfaces, a factory-supplied constructor argument, and a team
 * library retriever chosen once from a feature switch.
 */
using System;

using CamtasiaEditor.Startup;

using DryIoc;

using FeatureSwitching;

using InteropDependencies.DevStageLive;

using SharedManagedTypes.Zip;

using TeamLibrary;

using WPFCamtasia.Library;
using WPFCommonFiles.Library;
using WPFCommonFiles.Library.CloudTeamLibrary;
using WPFCommonFiles.Libzip;
using WPFCommonFiles.Mediators;

namespace CamtasiaEditor
{
    public partial class AppInitializer : System.IDisposable, IMainWindowResolver
    {
        /// <summary>
        /// Needs ICamtasiaFeatureManager already registered in _container, because it is resolved
        /// partway through.
        /// </summary>
        private void RegisterLibraryDependencies()
        {
            // Registered as a concrete type first so the two interfaces below can be bound to an
            // object resolved from it. Register uses the container's default singleton reuse, so
            // each Resolve call here returns the same LibraryStartupChecker.
            _container.Register<LibraryStartupChecker>();
            _container.RegisterInstance<ILibraryStartupChecker>(_container.Resolve<LibraryStartupChecker>());
            // This resolves again, so ILibraryStartupZipSlipFiles holds the same instance as
            // ILibraryStartupChecker. State written through one interface is visible through
            // the other.
            _container.RegisterInstance<ILibraryStartupZipSlipFiles>(_container.Resolve<LibraryStartupChecker>());
            // Plain interface-to-implementation bindings; DryIoc builds each one's constructor
            // dependencies from the other registrations when it is resolved.
            _container.Register<ILibraryItemsViewModel, LibraryItemsViewModel>();
            _container.Register<ILibraryPathProvider, LibraryPathProvider>();
            _container.Register<ILibraryStorage, LibraryStorage>();
            _container.Register<ILibraryPackageFileContentWriter, LibraryPackageFileContentWriter>();
            _container.Register<ILibraryExportFilenameGetter, LibraryExportFilenameGetter>();
            _container.Register<ILibraryExportManager, LibraryExportManager>();
            _container.Register<IZipArchiveDiskSpaceChecker, ZipArchiveDiskSpaceChecker>();
            _container.Register<ILibraryVersionDetector, LibraryVersionDetector>();
            _container.Register<ILibrarySupportedVersionChecker, LibrarySupportedVersionChecker>();
            _container.Register<ILibraryUnzipper, LibraryUnzipper>();
            _container.Register<ILibraryFileCopier, LibraryFileCopier>();
            _container.Register<ILibraryUnpackService, LibraryUnpackService>();
            _container.Register<IAssetNameTranslator, ResourceAssetNameTranslator>();
            _container.Register<IAssetFinder, AssetFinder>();
            _container.Register<ILibraryFileManager, LibraryFileManager>();
            _container.Register<ILibraryThumbnailLoader, LibraryThumbnailLoader>();
            _container.Register<ILibraryBasicInfoLoader, LibraryBasicInfoLoader>();
            _container.Register<ILibraryDialogDisplayer, LibraryDialogDisplayer>();
            _container.Register<ILibrarySorter, LibrarySorter>();
            _container.Register<ILibzipImporter, LibzipImporter>();
            _container.Register<IAssetCreator, AssetCreator>();
            _container.Register<ILibraryMediaImporter, LibraryMediaImporter>();

            // The mediators are registered together with the library services above.
            _container.Register<ILibraryAssetsMediator, LibraryAssetsMediator>();
            _container.Register<ILibzipMediator, LibzipMediator>();

            // Any Func<string> parameter of PresentationApiWrapper's constructor is supplied by
            // this factory. It resolves IServerEnvironmentManager once and returns a delegate that
            // reads ServerEnvironmentName each time it is invoked, so the wrapper sees the current
            // name rather than a copy.
            _container.Register<IPresentationApiWrapper, PresentationApiWrapper>(made: Parameters.Of.Type<Func<string>>(r =>
                {
                    var serverEnvironmentManager = r.Container.Resolve<IServerEnvironmentManager>();

                    return () => serverEnvironmentManager.ServerEnvironmentName;
                }
            ));

            // The feature switch is read once, while registering, so the retriever chosen below
            // stays fixed for the container's lifetime.
            var featureManager = _container.Resolve<ICamtasiaFeatureManager>();
            if (featureManager.IsFeatureEnabled(FeatureSwitchNames.TeamLibrary))
            {
                _container.Register<ITeamLibraryRetriever, TeamLibraryRetriever>();
            }
            else
            {
                // The null retriever keeps ITeamLibraryRetriever resolvable when the switch is
                // off.
                _container.Register<ITeamLibraryRetriever, NullTeamLibraryRetriever>();
            }

            // These two are registered whether the TeamLibrary switch is on or off.
            _container.Register<ITeamLibraryManager, TeamLibraryManager>();
            _container.Register<ITeamLibraryFileManager, TeamLibraryFileManager>();
        }
    }
}
