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
    public partial interface IHardLink { }
}

namespace TSCUpdater
{
    public partial interface IUpdater { }
}

namespace Theming
{
    public partial class Theme
    {
        public string Name { get; set; }
    }

    public partial interface IThemeProvider
    {
        void LoadThemesFromRepository();
        IEnumerable<Theme> GetAll();
    }

    public partial interface IThemeReader { }
    public partial interface IThemePathProvider { }

    public partial class ThemeMigrator : IUserDataMigrator
    {
        public ThemeMigrator(IDirectory directory, IFile file, IThemePathProvider pathProvider, IThemeProvider themeProvider, IThemeReader themeReader, IErrorLogger errorLogger, ShouldMigrateBasedOnLocationFunction shouldMigrate) { }
        public void Migrate() { }
    }
}

namespace Theming.PickerControl
{
    public partial interface IActiveTheme
    {
        Theming.Theme ActiveTheme { get; set; }
    }
}

namespace WPFPropertiesPanel.ViewModel.Text
{
    public partial interface ITextViewModel { void Initialize(); }
}

namespace WPFPropertiesPanel.BackgroundRemoval
{
    public partial interface IBackgroundRemovalViewModel { void Initialize(); }
}

namespace WPFPropertiesPanel.DeviceFrames
{
    public partial interface IDeviceFramesViewModel { void Initialize(); }
    public partial interface IDeviceFramePathProvider { }

    public partial class DeviceFrameMigrator : IUserDataMigrator
    {
        public DeviceFrameMigrator(IDirectory directory, SharedManagedTypes.IOHelpers.IHardLink hardLink, IDeviceFramePathProvider pathProvider, IErrorLogger errorLogger, ShouldMigrateBasedOnLocationFunction shouldMigrate) { }
        public void Migrate() { }
    }
}

namespace WPFCamtasia.Favorites
{
    public partial interface IFavoritesPathProvider { }

    public partial class FavoritesMigrator : IUserDataMigrator
    {
        public FavoritesMigrator(IDirectory directory, IFile file, IFavoritesPathProvider pathProvider, IErrorLogger errorLogger, ShouldMigrateBasedOnLocationFunction shouldMigrate) { }
        public void Migrate() { }
    }
}

namespace WPFCamtasia.Library
{
    public partial interface ILibraryFileManager { Task LoadLibraryAsync(string languageTag); }
    public partial interface ILibraryStartupChecker { void CheckLibraryFilesForZipSlip(); }
}

namespace WPFCamtasia.Library.Migration
{
    public partial class LibraryMigrator : IUserDataMigrator
    {
        public LibraryMigrator(IDirectory directory, IFile file, SharedManagedTypes.IOHelpers.IHardLink hardLink, WPFCommonFiles.Library.ILibraryPathProvider pathProvider, IErrorLogger errorLogger, ShouldMigrateBasedOnLocationFunction shouldMigrate) { }
        public void Migrate() { }
    }
}

namespace WPFCamtasia.Presets
{
    public partial interface IPresetableToolDefaultGenerator { void GenerateDefault(); }
    public partial interface IPresetableToolDefaultGeneratorsFactory { IEnumerable<IPresetableToolDefaultGenerator> CreateAll(); }

    public partial class PresetsMigrator : IUserDataMigrator
    {
        public PresetsMigrator(IProgramInfoGate programInfoGate, IGenericMigrator genericMigrator) { }
        public void Migrate() { }
    }
}

namespace WPFCamtasia.Shortcuts
{
    public partial class ShortcutsRoot { }

    public partial class ShortcutSerializer : WPFCommonFiles.Interfaces.ISerializer<ShortcutsRoot>
    {
        public event System.EventHandler DeserializePartiallyRead;
    }

    public partial interface IShortcutPathProvider { }

    public partial class ShortcutMigrator : IUserDataMigrator
    {
        public ShortcutMigrator(IFile file, IShortcutPathProvider pathProvider, IErrorLogger errorLogger, ShouldMigrateBasedOnLocationFunction shouldMigrate) { }
        public void Migrate() { }
    }
}

namespace WPFCamtasia.FileAccessor
{
    internal static class NamespaceAnchor { }
}

namespace WPFCamtasia.ToolPanel.Annotations
{
    public partial interface IAnnotationManager { void Initialize(); }
}

namespace WPFCamtasia.Packaging
{
    public partial interface IPackageImporter { Task ImportDefaultPackagesAsync(string packageInstallDirectory); }
}

namespace WPFCamtasia.Project
{
    public partial interface ITemplateMigrator { void Migrate(); }
}
