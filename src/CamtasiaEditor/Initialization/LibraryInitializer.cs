/*
 * Shows the loading-library splash text and then prepares the media library in a fixed order.
 * Library files are checked for zip-slip entries, the local library is loaded for the UI culture,
 * the team library is fetched, and then the default library load is requested. AwaitCompletion is
 * true, so the runner waits for all of this, and an exception ends the chain and reaches the
 * runner's caller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using WPFCamtasia;
using WPFCamtasia.Library;
using WPFCommonFiles.Library.CloudTeamLibrary;
using WPFCommonFiles.Mediators;

namespace CamtasiaEditor.Initialization
{
    [Initializer(
        DependsOn = typeof(UserDataMigrationRunner)
    )]
    public class LibraryInitializer : IAsyncStartupInitializer
    {
        private readonly ILibraryFileManager _libraryFileManager;
        private readonly ILibzipMediator _libzipMediator;
        private readonly ISplashScreenWrapper _splashScreenWrapper;
        private readonly ITeamLibraryRetriever _teamLibraryRetriever;
        private readonly ILibraryStartupChecker _libraryStartupChecker;

        /// <summary>
        /// True makes the runner await InitializeAsync, so a later initializer that depends on this
        /// one sees a library that has finished loading.
        /// </summary>
        public bool AwaitCompletion => true;

        public LibraryInitializer(ILibraryFileManager libraryFileManager, ILibzipMediator libzipMediator, ILibraryStartupChecker libraryStartupChecker, ISplashScreenWrapper splashScreenWrapper, ITeamLibraryRetriever teamLibraryRetriever)
        {
            _libraryFileManager = libraryFileManager ?? throw new ArgumentNullException(nameof(libraryFileManager));
            _libzipMediator = libzipMediator ?? throw new ArgumentNullException(nameof(libzipMediator));
            _libraryStartupChecker = libraryStartupChecker ?? throw new ArgumentNullException(nameof(libraryStartupChecker));
            _splashScreenWrapper = splashScreenWrapper ?? throw new ArgumentNullException(nameof(splashScreenWrapper));
            _teamLibraryRetriever = teamLibraryRetriever ?? throw new ArgumentNullException(nameof(teamLibraryRetriever));
        }

        /// <summary>
        /// The steps run strictly in sequence, and each await finishes before the next call begins.
        /// </summary>
        public async Task InitializeAsync()
        {
            _splashScreenWrapper.ShowText(SplashMessage.LoadingLibrary);
            // The zip-slip check comes before LoadLibraryAsync, so files are checked for archive
            // entries with path-traversing names before the library is read.
            _libraryStartupChecker.CheckLibraryFilesForZipSlip();
            // The library is loaded for the IETF tag of the current thread's UI culture, for
            // example "en-US".
            await _libraryFileManager.LoadLibraryAsync(Thread.CurrentThread.CurrentUICulture.IetfLanguageTag);
            await _teamLibraryRetriever.GetTeamLibraryAsync();
            // The default library load is requested only after the local and team libraries are in
            // place.
            _libzipMediator.RequestLoadDefaultLibrary();
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
