// Stand-ins for the parts of the editor's own assembly and of its panel libraries that the
// start-up only registers or calls as services (themes, favourites, library, presets, shortcuts,
// templates, properties panel, updater): called members only.
using System.Collections.Generic;
using System.Threading.Tasks;
using InteropDependencies.ApplicationInfo;
using SharedManagedTypes.UserDataMigration;
using SystemInterface.IO;
using WPFCommonFiles.UserDataMigration;
using WPFSharedFiles.Logging;

namespace SharedManagedTypes.IOHelpers
{
    public interface IHardLink { }
}

namespace WPFCommonControls.ColorPicker
{
    public enum PickerMode { EightBit, SixteenBit }
}

namespace TSCUpdater
{
    public interface IUpdater { }
}

namespace Theming
{
    public class Theme
    {
        public string Name { get; set; }
    }

    public interface IThemeProvider
    {
        void LoadThemesFromRepository();
        IEnumerable<Theme> GetAll();
    }

    public interface IThemeReader { }
    public interface IThemePathProvider { }

    public class ThemeMigrator : IUserDataMigrator
    {
        public ThemeMigrator(IDirectory directory, IFile file, IThemePathProvider pathProvider, IThemeProvider themeProvider, IThemeReader themeReader, IErrorLogger errorLogger, ShouldMigrateBasedOnLocationFunction shouldMigrate) { }
        public void Migrate() { }
    }
}

namespace Theming.PickerControl
{
    public interface IActiveTheme
    {
        Theming.Theme ActiveTheme { get; set; }
    }
}

namespace WPFPropertiesPanel.ViewModel.Text
{
    public interface ITextViewModel { void Initialize(); }
}

namespace WPFPropertiesPanel.BackgroundRemoval
{
    public interface IBackgroundRemovalViewModel { void Initialize(); }
}

namespace WPFPropertiesPanel.DeviceFrames
{
    public interface IDeviceFramesViewModel { void Initialize(); }
    public interface IDeviceFramePathProvider { }

    public class DeviceFrameMigrator : IUserDataMigrator
    {
        public DeviceFrameMigrator(IDirectory directory, SharedManagedTypes.IOHelpers.IHardLink hardLink, IDeviceFramePathProvider pathProvider, IErrorLogger errorLogger, ShouldMigrateBasedOnLocationFunction shouldMigrate) { }
        public void Migrate() { }
    }
}

namespace WPFCamtasia.Favorites
{
    public interface IFavoritesViewModel { void AttachFinder(WPFCommonFiles.Favorites.IFavoriteItemsFinder finder); }
    public interface IFavoritesPathProvider { }

    public class FavoritesMigrator : IUserDataMigrator
    {
        public FavoritesMigrator(IDirectory directory, IFile file, IFavoritesPathProvider pathProvider, IErrorLogger errorLogger, ShouldMigrateBasedOnLocationFunction shouldMigrate) { }
        public void Migrate() { }
    }
}

namespace WPFCamtasia.Library
{
    public interface ILibraryFileManager { Task LoadLibraryAsync(string languageTag); }
    public interface ILibraryStartupChecker { void CheckLibraryFilesForZipSlip(); }
}

namespace WPFCamtasia.Library.Migration
{
    public class LibraryMigrator : IUserDataMigrator
    {
        public LibraryMigrator(IDirectory directory, IFile file, SharedManagedTypes.IOHelpers.IHardLink hardLink, WPFCommonFiles.Library.ILibraryPathProvider pathProvider, IErrorLogger errorLogger, ShouldMigrateBasedOnLocationFunction shouldMigrate) { }
        public void Migrate() { }
    }
}

namespace WPFCamtasia.Presets
{
    public interface IPresetableToolDefaultGenerator { void GenerateDefault(); }
    public interface IPresetableToolDefaultGeneratorsFactory { IEnumerable<IPresetableToolDefaultGenerator> CreateAll(); }

    public class PresetsMigrator : IUserDataMigrator
    {
        public PresetsMigrator(IProgramInfoGate programInfoGate, IGenericMigrator genericMigrator) { }
        public void Migrate() { }
    }
}

namespace WPFCamtasia.Shortcuts
{
    public class ShortcutsRoot { }

    public class ShortcutSerializer : WPFCamtasia.FileAccessor.ISerializer<ShortcutsRoot>
    {
        public event System.EventHandler DeserializePartiallyRead;
    }

    public interface IShortcutPathProvider { }

    public class ShortcutMigrator : IUserDataMigrator
    {
        public ShortcutMigrator(IFile file, IShortcutPathProvider pathProvider, IErrorLogger errorLogger, ShouldMigrateBasedOnLocationFunction shouldMigrate) { }
        public void Migrate() { }
    }
}

namespace WPFCamtasia.FileAccessor
{
    public interface ISerializer<T> { }
}

namespace WPFCamtasia.ToolPanel.Annotations
{
    public interface IAnnotationManager { void Initialize(); }
}

namespace WPFCamtasia.Packaging
{
    public interface IPackageImporter { Task ImportDefaultPackagesAsync(string packageInstallDirectory); }
}

namespace WPFCamtasia.Project
{
    public interface ITemplateMigrator { void Migrate(); }
}
