/*
 * Extracts each .zip cursor pack in the custom cursor packs folder that has not been extracted
 * yet, then publishes FinishedExtractingCursorPacksEvent so other code can react once extraction
 * is over. A pack counts as extracted when a folder named after the zip file, without its
 * extension, already sits next to it. A failure on one pack is logged and the loop moves on, so
 * the event is still published after the remaining packs.
 */
#nullable disable
using System;
using System.IO;
using SystemInterface.IO;
using InteropDependencies.ApplicationInfo;
using NeverTranslateNS;
using Prism.Events;
using WPFCommonFiles.Events;
using WPFCommonFiles.Zip;
using WPFSharedFiles.Logging;
using CamtasiaEditor.Initialization;
using SharedManagedTypes;

namespace CamtasiaEditor.Initialization
{
    [Initializer(DependsOn = typeof(UserDataMigrationRunner))]
    public class CursorPacksInitializer : ISyncStartupInitializer
    {
        private readonly IDirectory _directory;
        private readonly IFile _file;
        private readonly IProgramInfoGate _programInfoGate;
        private readonly IUnzipper _unzipper;
        private readonly IErrorLogger _errorLogger;
        private readonly IEventAggregator _eventAggregator;

        public CursorPacksInitializer(
            IDirectory directory,
            IFile file,
            IProgramInfoGate programInfoGate,
            IUnzipper unzipper,
            IErrorLogger errorLogger,
            IEventAggregator eventAggregator)
        {
            _directory       = directory       ?? throw new ArgumentNullException(nameof(directory));
            _file            = file            ?? throw new ArgumentNullException(nameof(file));
            _programInfoGate = programInfoGate ?? throw new ArgumentNullException(nameof(programInfoGate));
            _unzipper        = unzipper        ?? throw new ArgumentNullException(nameof(unzipper));
            _errorLogger     = errorLogger     ?? throw new ArgumentNullException(nameof(errorLogger));
            _eventAggregator = eventAggregator ?? throw new ArgumentNullException(nameof(eventAggregator));
        }

        public bool ShouldInitializeBeforeLauncher => false;

        public void Initialize()
        {
            // GetFiles is called outside the try, so anything it throws ends Initialize before the
            // event is published.
            foreach (string cursorPack in _directory.GetFiles(_programInfoGate.GetCustomCursorPacksFolder(), NeverTranslateClass.NeverTranslate("*.zip")))
            {
                try
                {
                    string dir = _programInfoGate.GetCustomCursorPacksFolder();
                    string packFolderName = Path.GetFileNameWithoutExtension(cursorPack);
                    string extractedFolderPath = Path.Combine(dir, packFolderName);
                    // For example, Arrows.zip is skipped when a folder named Arrows already exists
                    // beside it.
                    if (!_directory.Exists(extractedFolderPath))
                    {
                        // The archive is extracted into the packs folder itself, not into
                        // extractedFolderPath; the skip check on later starts relies on the
                        // extracted contents creating that folder.
                        _unzipper.Unzip(cursorPack, dir);
                    }
                }
                catch (Exception e)
                {
                    _errorLogger.LogError(NeverTranslateClass.NeverTranslate("Something went wrong when extracting the cursor pack in " + cursorPack));
                    _errorLogger.LogException(e);
                }
            }

            _eventAggregator.GetEvent<FinishedExtractingCursorPacksEvent>().Publish();
        }
    }
}
