// Plain working bodies of the stand-ins above: state kept in properties, host operations that do
// nothing and answer with defaults.
using InteropDependencies.ApplicationInfo;
using InteropDependencies.DevStageLive;
using InteropDependencies.ExternalWebAccess;
using Prism.Events;
using SharedManagedTypes.UserDataMigration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SystemInterface.IO;
using Theming;
using Theming.PickerControl;
using WPFCamtasia.Favorites;
using WPFCamtasia.Library;
using WPFCamtasia.Packaging;
using WPFCamtasia.Presets;
using WPFCamtasia.Project;
using WPFCommonFiles.ColorPickers;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Dialogs;
using WPFCommonFiles.EditingState;
using WPFCommonFiles.Favorites;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.Library;
using WPFCommonFiles.Library.CloudTeamLibrary;
using WPFCommonFiles.Mediators;
using WPFCommonFiles.Notifications;
using WPFCommonFiles.Protocol;
using WPFCommonFiles.Protocol.ProtocolHandlers;
using WPFCommonFiles.Shortcuts;
using WPFCommonFiles.Templates;
using WPFCommonFiles.Tools;
using WPFCommonFiles.Updater;
using WPFCommonFiles.UserDataMigration;
using WPFCommonFiles.Wrappers;
using WPFCommonFiles.Zip;
using WPFCommonViewModel.ViewModel;
using WPFPropertiesPanel.BackgroundRemoval;
using WPFPropertiesPanel.DeviceFrames;
using WPFPropertiesPanel.ViewModel.Text;
using WPFSharedFiles.Logging;
using WPFTimeline.Interfaces;

namespace IdentityIntegration
{
    public partial class IdentityServiceIntegration
    {
        public bool EnabledLimitedAccess() => default;
        public string GetAccessToken() => default;
        public bool IsSignedIn() => default;
        public void RestoreUserProfileFromCache() { }
        public void ShowIdentityWindowAtStartUp() { }
        public void SignIn() { }
    }
}

namespace SystemWrapper
{
    public partial class CurrentApplicationWrapper
    {
        /// <summary>
        /// Calls WPF's TryFindResource, so a key that is not defined, or no running Application,
        /// gives null here, whereas WPF's Application.FindResource throws
        /// ResourceReferenceKeyNotFoundException for a missing key.
        /// </summary>
        public object FindResource(object resourceKey) => Application.Current?.TryFindResource(resourceKey);
    }
}

namespace Theming.Model
{
    public partial class ActiveThemeViewModel
    {
        public Theming.Theme ActiveTheme { get; set; }
    }
}

namespace WPFCamtasia.DragState
{
    public partial class DragStateViewModel
    {
        public bool IsAssetDragging { get; set; }
        public event EventHandler IsAssetDraggingChanged;
        public bool IsExplorerDragOverWindow { get; set; }
        public event EventHandler IsExplorerDragOverWindowChanged;
    }
}

namespace WPFCamtasia.Favorites
{
    public partial class FavoritesRepository
    {
        public void Load() { }
    }

    public partial class FavoritesViewModel
    {
        public void AttachFinder(WPFCommonFiles.Favorites.IFavoriteItemsFinder finder) { }
    }
}

namespace WPFCamtasia.Packaging
{
    public partial class PackageImporter
    {
        public Task ImportDefaultPackagesAsync(string packageInstallDirectory) => System.Threading.Tasks.Task.CompletedTask;
    }
}

namespace WPFCommonFiles
{
    public partial class MarkerManager
    {
        public IList<ObjectId> MarkersOnUnhiddenMediaAndTimelineAtTime(long frame) => WPFCommonFiles.DataTypes.TimelineStandIn.Instance.MarkersAt(frame);
    }

    public partial class QuizManager
    {
        public IList<ObjectId> QuizzesOnUnhiddenMediaAndTimelineAtTime(long frame) => WPFCommonFiles.DataTypes.TimelineStandIn.Instance.QuizzesAt(frame);
    }

    public partial class ToolOrderRepository
    {
        public void Load() { }
    }

    public partial class InProductMessageChecker
    {
        public Task CheckForMessageAsync() => System.Threading.Tasks.Task.CompletedTask;
    }

    public partial class Unzipper
    {
        public void Unzip(string zipFilePath, string destinationFolder) { }
    }

    public partial class MyColorsPathProvider
    {
        public string FilePath { get; set; }
    }

    public partial class Backupable
    {
        public void Backup() { }
    }

    public partial class ShortcutRepository
    {
        public void Initialize() { }
    }

    public partial class ShortcutProvider
    {
        public void Initialize() { }
    }

    public partial class TemplatePathProvider
    {
        public string FilePath { get; set; }
    }

    public partial class TemplatePopulator
    {
        public void Populate() { }
    }
}

namespace WPFCommonFiles.CamtasiaHome
{
    public partial class CamtasiaUpdateService
    {
        public void Initialize() { }
    }
}

namespace WPFCommonFiles.ColorPickers
{
    public partial class ColorPickerModifier
    {
        public List<Color> MyColors { get; set; }
        public void SetDefaultMode(WPFCommonControls.ColorPicker.PickerMode mode) { }
    }
}

namespace WPFCommonFiles.EditingState
{
    public partial class EditingStateSignaller
    {
        public void SetIsParameterEditing(bool isParameterEditingAllowed, bool isParameterEditingEnabled, bool isGraphicEditingEnabled) { }
    }
}

namespace WPFCommonFiles.Library
{
    public partial class LibraryPathProvider
    {
        public string FilePath { get; set; }
    }

    public partial class LibraryFileManager
    {
        public Task LoadLibraryAsync(string languageTag) => System.Threading.Tasks.Task.CompletedTask;
    }
}

namespace WPFCommonFiles.Library.CloudTeamLibrary
{
    public partial class TeamLibraryRetriever
    {
        public Task GetTeamLibraryAsync() => System.Threading.Tasks.Task.CompletedTask;
    }

    public partial class NullTeamLibraryRetriever
    {
        public Task GetTeamLibraryAsync() => System.Threading.Tasks.Task.CompletedTask;
    }
}

namespace WPFCommonFiles.Libzip
{
    public partial class LibzipMediator
    {
        public void RequestLoadDefaultLibrary() { }
    }
}

namespace WPFCommonFiles.Protocol
{
    public partial class RegistryProtocolWriter
    {
        public void CreateProtocolRegistryKeys(string protocolScheme) { }
    }
}

namespace WPFCommonFiles.Protocol.ProtocolHandlers
{
    public partial class ProtocolHandlerRegistry
    {
        public void Handle(string uri) { }
    }
}

namespace WPFCommonFiles.Template
{
    public partial class TemplateMigrator
    {
        public void Migrate() { }
    }
}

namespace WPFCommonFiles.Updater
{
    public partial class NoOpUpdaterService
    {
        public void Initialize() { }
    }
}

namespace WPFPropertiesPanel.BackgroundRemoval
{
    public partial class BackgroundRemovalViewModel
    {
        public void Initialize() { }
    }
}

namespace WPFPropertiesPanel.DeviceFrames
{
    public partial class DeviceFramesViewModel
    {
        public void Initialize() { }
    }
}

namespace WPFPropertiesPanel.ViewModel.Text
{
    public partial class TextViewModel
    {
        public void Initialize() { }
    }
}

namespace WPFTimeline.ViewModel.EffectViewModel
{
    public partial class EffectManager
    {
        public IEnumerable<ObjectId> AddEffectToSelectedMedia(EffectType effectType) => WPFCommonFiles.DataTypes.TimelineStandIn.Instance.AddEffect(effectType);
        public bool IsValidMediaForEffect(ObjectId mediaId, EffectType effectType) => WPFCommonFiles.DataTypes.TimelineStandIn.Instance.Find(mediaId)?.CanAnimate == true;
    }
}
