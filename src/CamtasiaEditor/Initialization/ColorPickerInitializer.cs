/*
 * Runs at startup after the user data migration step it declares a dependency on. It first sets
 * the color picker's default mode to SixteenBit. Then, if a saved My Colors file exists, it reads
 * that file and hands its colors to the color picker modifier. A missing file leaves the current
 * colors untouched. Read errors of the two expected kinds are logged rather than stopping startup,
 * and the initializer does not need to run before the launcher.
 */
#nullable disable
using System;
using SystemInterface.IO;
using InteropDependencies.ApplicationInfo;
using SharedManagedTypes.UserDataMigration;
using WPFCommonControls.ColorPicker;
using WPFCommonFiles.ColorPickers;
using WPFCommonFiles.FileAccessor;
using WPFSharedFiles.Logging;
using CamtasiaEditor.Initialization;
using SharedManagedTypes;
 
namespace CamtasiaEditor.Initialization
{
    [Initializer(DependsOn = typeof(UserDataMigrationRunner))]
    public class ColorPickerInitializer : ISyncStartupInitializer
    {
        private readonly IFile _file;
        private readonly IMyColorsPathProvider _myColorsPathProvider;
        private readonly IErrorLogger _errorLogger;
        private readonly IColorPickerModifier _colorPickerModifier;
        private readonly IFileAccessor<MyColorsData> _fileAccessor;

        public ColorPickerInitializer(
            IFile file,
            IFileAccessor<MyColorsData> fileAccessor,
            IMyColorsPathProvider myColorsPathProvider,
            IErrorLogger errorLogger,
            IColorPickerModifier colorPickerModifier)
        {
            _file                   = file                   ?? throw new ArgumentNullException(nameof(file));
            _fileAccessor           = fileAccessor           ?? throw new ArgumentNullException(nameof(fileAccessor));
            _myColorsPathProvider   = myColorsPathProvider   ?? throw new ArgumentNullException(nameof(myColorsPathProvider));
            _errorLogger            = errorLogger            ?? throw new ArgumentNullException(nameof(errorLogger));
            _colorPickerModifier    = colorPickerModifier    ?? throw new ArgumentNullException(nameof(colorPickerModifier));
        }

        public void Initialize()
        {
            // The mode is set before the saved colors are loaded, and it is set even when the
            // colors file is missing or unreadable.
            InitializeMode();
            InitializeMyColors();
        }

        private void InitializeMode()
        {
            _colorPickerModifier.SetDefaultMode(PickerMode.SixteenBit);
        }

        private void InitializeMyColors()
        {
            // No file means there are no saved colors, so the method returns without reading or
            // logging anything.
            if (_file.Exists(_myColorsPathProvider.FilePath) == false)
            {
                return;
            }

            // Only serialization and file-access failures are caught here; any other exception
            // from the read or the assignment propagates out of Initialize.
            try
            {
                MyColorsData data = _fileAccessor.Read(_myColorsPathProvider.FilePath, ColorPickerDefines.Version);
                _colorPickerModifier.MyColors = data.MyColors;
            }
            catch (MyColorSerializationException ex)
            {
                _errorLogger.LogException(ex);
            }
            catch (FileAccessorException ex)
            {
                _errorLogger.LogException(ex);
            }
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
