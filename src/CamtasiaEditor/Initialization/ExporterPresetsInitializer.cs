/*
 * Prepares exporter presets at startup, and the startup sequence awaits it to completion. When the
 * presets root folder does not exist yet and the previous version's preset folder holds anything,
 * it copies that folder's files into the current user preset folder. It then creates the root
 * folder and finally asks the presets service to load the existing presets. Because the root
 * folder exists after a successful run, later starts skip the migration.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using NeverTranslateNS;
using SystemInterface.IO;
using WPFCommonFiles.Exporter.Presets;
using WPFSharedFiles.Logging;
using CamtasiaEditor.Initialization;
using SharedManagedTypes.IOHelpers;
using SharedManagedTypes.UserDataMigration;
 
namespace CamtasiaEditor.Initialization;

public class ExporterPresetsInitializer : IAsyncStartupInitializer
{
    private readonly IExporterPresetsService _exporterPresetsService;
    private readonly IDirectory              _directoryWrap;
    private readonly IFile                   _file;
    private readonly IErrorLogger            _errorLogger;

    public ExporterPresetsInitializer(IExporterPresetsService exporterPresetsService, IDirectory directoryWrap, IFile file, IErrorLogger errorLogger)
    {
        _exporterPresetsService = exporterPresetsService    ?? throw new ArgumentNullException(nameof(exporterPresetsService));
        _directoryWrap          = directoryWrap             ?? throw new ArgumentNullException(nameof(directoryWrap));
        _file                   = file                      ?? throw new ArgumentNullException(nameof(file));
        _errorLogger            = errorLogger               ?? throw new ArgumentNullException(nameof(errorLogger));
    }

    public bool ShouldInitializeBeforeLauncher => false;

    public bool AwaitCompletion => true;

    #region IStartupInitializer Implementation
    public async Task InitializeAsync()
    {
        try
        {
            // Any exception during migration or folder creation is logged. If it happens before
            // CreateDirectory, the root folder stays missing and the migration is tried again on
            // the next start.
            if (ShouldMigrate())
            {
                await MigratePresetsAsync(GetPresetSourcePathForPreviousVersion(), ExporterPresetsService.UserPresetFolder());
            }
            _directoryWrap.CreateDirectory(ExporterPresetsService.GetPresetsRootPath());
        }
        catch (Exception e)
        {
            _errorLogger.LogError(NeverTranslateClass.NeverTranslate("Something went wrong trying to initialize the exporter presets"));
            _errorLogger.LogException(e);
        }

        // This runs outside the try, so presets are loaded even when migration or folder creation
        // failed.
        _exporterPresetsService.InitializeExistingPresets();
    }

    private async Task MigratePresetsAsync(string sourceDirName, string destDirName)
    {
        // The destination is created first so each copy has a target folder. A file that fails to
        // copy is logged and the rest are still copied, each keeping its file name.
        _directoryWrap.CreateDirectory(destDirName);
        string[] presetFiles = _directoryWrap.GetFiles(sourceDirName);

        foreach (var presetFile in presetFiles)
        {
            try
            {
                await _file.CopyAsync(presetFile, Path.Combine(destDirName, Path.GetFileName(presetFile)));
            }
            catch (Exception e)
            {
                _errorLogger.LogError(NeverTranslateClass.NeverTranslate("Something went wrong trying to create migrate preset file " + presetFile));
                _errorLogger.LogException(e);
            }
        }
    }
    #endregion

    private static string GetPresetSourcePathForPreviousVersion()
    {
        var oldFolder = ExporterPresetsService.UserPresetFolder();
        return MigrationPathModifier.ChangeVersionlessPathToV25Path(oldFolder);
    }

    private bool ShouldMigrate()
    {
        return !_directoryWrap.Exists(ExporterPresetsService.GetPresetsRootPath()) && _directoryWrap.ContainsDirectoriesOrFiles(GetPresetSourcePathForPreviousVersion());
    }
}
