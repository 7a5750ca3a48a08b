// Stand-ins for the native editing engine's gates, which the interop manager hands out: each keeps
// the state it is given and does no engine work; folders are the editor's own under local app data.
using EditorInterop;
using FeatureSwitching;
using InteropDependencies.Analytics;
using InteropDependencies.ApplicationInfo;
using InteropDependencies.AssetLibrary;
using InteropDependencies.AssetService;
using InteropDependencies.AudiateIntegration;
using InteropDependencies.AudioAnalyzer;
using InteropDependencies.AudioSynchronizer;
using InteropDependencies.Bridge;
using InteropDependencies.Captions;
using InteropDependencies.CursorClick;
using InteropDependencies.CursorElevation;
using InteropDependencies.CursorImage;
using InteropDependencies.DeploymentTool;
using InteropDependencies.DevStageLive;
using InteropDependencies.DynamicCaption;
using InteropDependencies.ExternalWebAccess;
using InteropDependencies.Identity;
using InteropDependencies.Logging;
using InteropDependencies.LoudnessNormalization;
using InteropDependencies.Media;
using InteropDependencies.MediaBin;
using InteropDependencies.Model;
using InteropDependencies.Notifications;
using InteropDependencies.Onboarding;
using InteropDependencies.PathEdit;
using InteropDependencies.PlaceholderMedia;
using InteropDependencies.Preview;
using InteropDependencies.Production;
using InteropDependencies.Project;
using InteropDependencies.PropertiesPanel;
using InteropDependencies.Proxy;
using InteropDependencies.QuickProperties;
using InteropDependencies.Registration;
using InteropDependencies.Render;
using InteropDependencies.Resources;
using InteropDependencies.ReverseVideo;
using InteropDependencies.SpeechToText;
using InteropDependencies.SpellCheck;
using InteropDependencies.Theming;
using InteropDependencies.Thumbnail;
using InteropDependencies.Timeline;
using InteropDependencies.Timeline.Tracks;
using InteropDependencies.VoiceNarration;
using Newtonsoft.Json;
using Prism.Events;
using SharedManagedTypes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using WPFCommonFiles;
using WPFCommonFiles.CustomControls;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Dialogs;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.ViewModel;
using WPFCommonFiles.Zip;
using WPFCommonViewModel.ViewModel;

namespace WPFCommonFiles.DataTypes
{
    internal static class EngineFolders
    {
        /// <summary>
        /// A folder of the editor's own under local app data, created on first use; a name
        /// ending in "Path" or with an extension is a file path there and is not created.
        /// </summary>
        public static string Get(string name)
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Editor", name);
            if (!name.EndsWith("Path") && !Path.HasExtension(name))
                Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// What a JSON file of the editor's folder holds; a new T when the file is missing or unreadable.
        /// </summary>
        public static T ReadJson<T>(string name) where T : new()
        {
            try
            {
                var file = Get(name);
                return File.Exists(file) ? Newtonsoft.Json.JsonConvert.DeserializeObject<T>(File.ReadAllText(file)) ?? new T() : new T();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is Newtonsoft.Json.JsonException)
            {
                return new T();
            }
        }

        /// <summary>
        /// Writes a JSON file of the editor's folder; one that can't be written keeps the value for this session only.
        /// </summary>
        public static void WriteJson(string name, object value)
        {
            try
            {
                var file = Get(name);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, Newtonsoft.Json.JsonConvert.SerializeObject(value, Newtonsoft.Json.Formatting.Indented));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
            }
        }
    }

    /// <summary>
    /// The engine's EditingDimensionsDlg: the project's canvas size and background colour.
    /// The dialog hands its choices over while it is open; they are kept when it is accepted.
    /// </summary>
    public class EditingDimensionsDlgStandIn : IEditingDimensionsDlg
    {
        internal static readonly EditingDimensionsDlgStandIn Instance = new EditingDimensionsDlgStandIn();

        internal int Width = 1920, Height = 1080, Red, Green, Blue;
        private int _newWidth, _newHeight, _newRed, _newGreen, _newBlue;
        private bool _maintainAspectRatio = true;

        public event EventHandler<EditingDimensionsDlgArgs> ShowEditingDimensionsDlg;
        public void GetBackgroundColor(ref int r, ref int g, ref int b) { r = Red; g = Green; b = Blue; }
        public void GetCurrentDimensions(ref int width, ref int height) { width = Width; height = Height; }

        /// <summary>
        /// The largest width and height among the project's pictures.
        /// </summary>
        public bool GetCanvasMediaBounds(ref int width, ref int height)
        {
            var sizes = MediaBinGateStandIn.Instance.Media.Select(PictureSize).Where(size => size.Width > 0).ToList();
            if (sizes.Count == 0)
                return false;
            width = sizes.Max(size => size.Width);
            height = sizes.Max(size => size.Height);
            return true;
        }

        public void OnChangeDimensions(int width, int height) { _newWidth = width; _newHeight = height; }
        public void OnChangeColor(int r, int g, int b) { _newRed = r; _newGreen = g; _newBlue = b; }

        /// <summary>
        /// Shows the dialog; true when its choices were accepted and are now the project's.
        /// </summary>
        internal bool Show(bool isTimelineEmpty)
        {
            (_newWidth, _newHeight, _newRed, _newGreen, _newBlue) = (Width, Height, Red, Green, Blue);
            var args = new EditingDimensionsDlgArgs { MaintainAspectRatio = _maintainAspectRatio, IsTimelineEmpty = isTimelineEmpty };
            ShowEditingDimensionsDlg?.Invoke(this, args);
            _maintainAspectRatio = args.MaintainAspectRatio;
            if (args.AcceptedChanges)
                (Width, Height, Red, Green, Blue) = (_newWidth, _newHeight, _newRed, _newGreen, _newBlue);
            return args.AcceptedChanges;
        }

        private static readonly string[] PictureExtensions = { ".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tif", ".tiff" };

        private static System.Drawing.Size PictureSize(string path)
        {
            if (!PictureExtensions.Contains(Path.GetExtension(path).ToLowerInvariant()))
                return System.Drawing.Size.Empty;
            try
            {
                using (var stream = File.OpenRead(path))
                using (var image = System.Drawing.Image.FromStream(stream, false, false))
                    return image.Size;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                return System.Drawing.Size.Empty;
            }
        }
    }

    /// <summary>
    /// The engine's MediaBinGate: the project's media are the existing files it is handed;
    /// media added to the timeline join the bin too.
    /// </summary>
    public class MediaBinGateStandIn : IMediaBinGate
    {
        internal static readonly MediaBinGateStandIn Instance = new MediaBinGateStandIn();

        private readonly List<string> _media = new List<string>();

        public event EventHandler<MediaBinItemEventArgs> UpdateBinItem;

        public IReadOnlyList<string> Media => _media;

        public void AddMediaToBin(string[] filePaths, bool fromRecorder)
        {
            foreach (var path in filePaths ?? new string[0])
            {
                if (!File.Exists(path) || _media.Contains(path, StringComparer.OrdinalIgnoreCase))
                    continue;
                _media.Add(path);
                UpdateBinItem?.Invoke(this, new MediaBinItemEventArgs { UpdateType = BinItemUpdateType.Add, Path = path });
            }
        }

        /// <summary>
        /// The media go into the bin and onto the timeline's track.
        /// </summary>
        public void AddMediaToTimeline(List<string> filePaths)
        {
            AddMediaToBin(filePaths?.ToArray(), false);
            TimelineStandIn.Instance.AddMedia(filePaths ?? new List<string>());
        }

        public void RemoveMediaFromBin(string[] filePaths)
        {
            foreach (var path in _media.Where(media => filePaths.Contains(media, StringComparer.OrdinalIgnoreCase)).ToList())
            {
                _media.Remove(path);
                TimelineStandIn.Instance.RemoveMedia(path);
                UpdateBinItem?.Invoke(this, new MediaBinItemEventArgs { UpdateType = BinItemUpdateType.Remove, Path = path });
            }
        }

        /// <summary>
        /// Empties the bin, as a new or another project does.
        /// </summary>
        public void Clear() => RemoveMediaFromBin(_media.ToArray());
    }

    /// <summary>
    /// The engine's ProjectCompatibilityGate: keeps what it is given, does no engine work.
    /// </summary>
    public class ProjectCompatibilityGateStandIn : IProjectCompatibilityGate
    {
        internal static readonly ProjectCompatibilityGateStandIn Instance = new ProjectCompatibilityGateStandIn();

        public event EventHandler<IncompatibleFeaturesFoundEventArgs> IncompatibleFeaturesFoundOnExporting;
        public event EventHandler<IncompatibleFeaturesFoundEventArgs> IncompatibleFeaturesFoundOnOpening;
    }

    /// <summary>
    /// The engine's ProjectGate: keeps what it is given, does no engine work.
    /// </summary>
    public class ProjectGateStandIn : IProjectGate
    {
        internal static readonly ProjectGateStandIn Instance = new ProjectGateStandIn();

        public event EventHandler<ProjectLoadRequestEventArgs> ProjectLoadRequest;
        public void SetLoadProjectsModally(bool loadModally) { }
        internal void RequestLoad(string path) => ProjectLoadRequest?.Invoke(this, new ProjectLoadRequestEventArgs { ProjectFullPathToLoad = path });
    }

    /// <summary>
    /// The engine's Track: keeps what it is given, does no engine work.
    /// </summary>
    public class TrackStandIn : ITrack
    {
        internal static readonly TrackStandIn Instance = new TrackStandIn();

        public int GetZoomScaleFactor() => default;
        public void ApplyOneToOneScaling() { }
        public void ExpandZoomTrackerToFitMedias(bool allMedia, bool selectedMedia) { }
        public bool IsValidMediaForAddAnimation(ObjectId mediaId) => TimelineStandIn.Instance.Find(mediaId)?.CanAnimate == true;
    }

    /// <summary>
    /// The engine's TrackerbirdGate: keeps what it is given, does no engine work.
    /// </summary>
    public class TrackerbirdGateStandIn : ITrackerbirdGate
    {
        internal static readonly TrackerbirdGateStandIn Instance = new TrackerbirdGateStandIn();

        public void SignalTrackerbirdEvent(TrackerbirdEventTypes eventType) { }
        public void SignalTrackerbirdEventWithValue(TrackerbirdEventTypes eventType, int value) { }
    }

    /// <summary>
    /// The engine's PropertiesPanel: keeps what it is given, does no engine work.
    /// </summary>
    public class PropertiesPanelStandIn : IPropertiesPanel
    {
        internal static readonly PropertiesPanelStandIn Instance = new PropertiesPanelStandIn();

    }

    /// <summary>
    /// The engine's QuickProperties: keeps what it is given, does no engine work.
    /// </summary>
    public class QuickPropertiesStandIn : IQuickProperties
    {
        internal static readonly QuickPropertiesStandIn Instance = new QuickPropertiesStandIn();

    }

    /// <summary>
    /// The engine's PlaceholderMedia: keeps what it is given, does no engine work.
    /// </summary>
    public class PlaceholderMediaStandIn : IPlaceholderMedia
    {
        internal static readonly PlaceholderMediaStandIn Instance = new PlaceholderMediaStandIn();

    }

    /// <summary>
    /// The engine's AssetMediaRetriever: keeps what it is given, does no engine work.
    /// </summary>
    public class AssetMediaRetrieverStandIn : IAssetMediaRetriever
    {
        internal static readonly AssetMediaRetrieverStandIn Instance = new AssetMediaRetrieverStandIn();

    }

    /// <summary>
    /// The engine's TrialWatermarkGate: keeps what it is given, does no engine work.
    /// </summary>
    public class TrialWatermarkGateStandIn : ITrialWatermarkGate
    {
        internal static readonly TrialWatermarkGateStandIn Instance = new TrialWatermarkGateStandIn();

    }

    /// <summary>
    /// The engine's SelectionGate: keeps what it is given, does no engine work.
    /// </summary>
    public class SelectionGateStandIn : ISelectionGate
    {
        internal static readonly SelectionGateStandIn Instance = new SelectionGateStandIn();

    }

    /// <summary>
    /// The engine's Mixer: keeps what it is given, does no engine work.
    /// </summary>
    public class MixerStandIn : IMixer
    {
        internal static readonly MixerStandIn Instance = new MixerStandIn();

    }

    /// <summary>
    /// The engine's DynamicCaptionGate: keeps what it is given, does no engine work.
    /// </summary>
    public class DynamicCaptionGateStandIn : IDynamicCaptionGate
    {
        internal static readonly DynamicCaptionGateStandIn Instance = new DynamicCaptionGateStandIn();

    }

    /// <summary>
    /// The engine's AnalyticsGate: keeps what it is given, does no engine work.
    /// </summary>
    public class AnalyticsGateStandIn : IAnalyticsGate
    {
        internal static readonly AnalyticsGateStandIn Instance = new AnalyticsGateStandIn();

    }

    /// <summary>
    /// The engine's InProductMessageProviderGate: keeps what it is given, does no engine work.
    /// </summary>
    public class InProductMessageProviderGateStandIn : IInProductMessageProviderGate
    {
        internal static readonly InProductMessageProviderGateStandIn Instance = new InProductMessageProviderGateStandIn();

    }

    /// <summary>
    /// The engine's NativeErrorMessageDisplayerManaged: keeps what it is given, does no engine work.
    /// </summary>
    public class NativeErrorMessageDisplayerManagedStandIn : INativeErrorMessageDisplayerManaged
    {
        internal static readonly NativeErrorMessageDisplayerManagedStandIn Instance = new NativeErrorMessageDisplayerManagedStandIn();

    }

    /// <summary>
    /// The engine's ControlCommandCombiner: keeps what it is given, does no engine work.
    /// </summary>
    public class ControlCommandCombinerStandIn : IControlCommandCombiner
    {
        internal static readonly ControlCommandCombinerStandIn Instance = new ControlCommandCombinerStandIn();

    }

    /// <summary>
    /// The engine's ProjectRatesGate: keeps what it is given, does no engine work.
    /// </summary>
    public class ProjectRatesGateStandIn : IProjectRatesGate
    {
        internal static readonly ProjectRatesGateStandIn Instance = new ProjectRatesGateStandIn();

    }

    /// <summary>
    /// The engine's ThemeGate: keeps what it is given, does no engine work.
    /// </summary>
    public class ThemeGateStandIn : IThemeGate
    {
        internal static readonly ThemeGateStandIn Instance = new ThemeGateStandIn();

    }

    /// <summary>
    /// The engine's LoudnessNormalizationGate: keeps what it is given, does no engine work.
    /// </summary>
    public class LoudnessNormalizationGateStandIn : ILoudnessNormalizationGate
    {
        internal static readonly LoudnessNormalizationGateStandIn Instance = new LoudnessNormalizationGateStandIn();

    }

    /// <summary>
    /// The engine's DeactivateOfflineGate: keeps what it is given, does no engine work.
    /// </summary>
    public class DeactivateOfflineGateStandIn : IDeactivateOfflineGate
    {
        internal static readonly DeactivateOfflineGateStandIn Instance = new DeactivateOfflineGateStandIn();

    }

    /// <summary>
    /// The engine's FileInfoProviderGate: keeps what it is given, does no engine work.
    /// </summary>
    public class FileInfoProviderGateStandIn : IFileInfoProviderGate
    {
        internal static readonly FileInfoProviderGateStandIn Instance = new FileInfoProviderGateStandIn();

    }

    /// <summary>
    /// The engine's DeploymentSwitchGate: the switches an administrator's deployment sets;
    /// quizzing is shown unless turned off. The register-online dialog is the licence's and stays off.
    /// </summary>
    public class DeploymentSwitchGateStandIn : IDeploymentSwitchGate
    {
        internal static readonly DeploymentSwitchGateStandIn Instance = new DeploymentSwitchGateStandIn();

        public bool ShowQuizzingFeatures { get; set; } = true;

        public bool ShouldShowQuizzingFeatures() => ShowQuizzingFeatures;
        public bool ShouldShowRegisterOnlineDialog() => default;
    }

    /// <summary>
    /// The engine's ZipFileInspector: keeps what it is given, does no engine work.
    /// </summary>
    public class ZipFileInspectorStandIn : IZipFileInspector
    {
        internal static readonly ZipFileInspectorStandIn Instance = new ZipFileInspectorStandIn();

    }

    /// <summary>
    /// The engine's AudioAnalyzerGate: keeps what it is given, does no engine work.
    /// </summary>
    public class AudioAnalyzerGateStandIn : IAudioAnalyzerGate
    {
        internal static readonly AudioAnalyzerGateStandIn Instance = new AudioAnalyzerGateStandIn();

    }

    /// <summary>
    /// The engine's AudioSynchronizerGate: keeps what it is given, does no engine work.
    /// </summary>
    public class AudioSynchronizerGateStandIn : IAudioSynchronizerGate
    {
        internal static readonly AudioSynchronizerGateStandIn Instance = new AudioSynchronizerGateStandIn();

    }

    /// <summary>
    /// The engine's ProxySourceGate: keeps what it is given, does no engine work.
    /// </summary>
    public class ProxySourceGateStandIn : IProxySourceGate
    {
        internal static readonly ProxySourceGateStandIn Instance = new ProxySourceGateStandIn();

    }

    /// <summary>
    /// The engine's BridgeGate: keeps what it is given, does no engine work.
    /// </summary>
    public class BridgeGateStandIn : IBridgeGate
    {
        internal static readonly BridgeGateStandIn Instance = new BridgeGateStandIn();

        public void SetPreviewColors(PreviewColors previewColors) { }
    }

    /// <summary>
    /// The engine's ReverseVideoGate: keeps what it is given, does no engine work.
    /// </summary>
    public class ReverseVideoGateStandIn : IReverseVideoGate
    {
        internal static readonly ReverseVideoGateStandIn Instance = new ReverseVideoGateStandIn();

    }

    /// <summary>
    /// The engine's AddOnsLibraryGate: keeps what it is given, does no engine work.
    /// </summary>
    public class AddOnsLibraryGateStandIn : IAddOnsLibraryGate
    {
        internal static readonly AddOnsLibraryGateStandIn Instance = new AddOnsLibraryGateStandIn();

    }

    /// <summary>
    /// The engine's ThumbnailLoaderGate: keeps what it is given, does no engine work.
    /// </summary>
    public class ThumbnailLoaderGateStandIn : IThumbnailLoaderGate
    {
        internal static readonly ThumbnailLoaderGateStandIn Instance = new ThumbnailLoaderGateStandIn();

    }

    /// <summary>
    /// The engine's AudiateIntegrationGate: keeps what it is given, does no engine work.
    /// </summary>
    public class AudiateIntegrationGateStandIn : IAudiateIntegrationGate
    {
        internal static readonly AudiateIntegrationGateStandIn Instance = new AudiateIntegrationGateStandIn();

    }

    /// <summary>
    /// The engine's PathEditGate: keeps what it is given, does no engine work.
    /// </summary>
    public class PathEditGateStandIn : IPathEditGate
    {
        internal static readonly PathEditGateStandIn Instance = new PathEditGateStandIn();

    }

    /// <summary>
    /// The engine's CursorImageGate: keeps what it is given, does no engine work.
    /// </summary>
    public class CursorImageGateStandIn : ICursorImageGate
    {
        internal static readonly CursorImageGateStandIn Instance = new CursorImageGateStandIn();

    }

    /// <summary>
    /// The engine's CursorClickGate: keeps what it is given, does no engine work.
    /// </summary>
    public class CursorClickGateStandIn : ICursorClickGate
    {
        internal static readonly CursorClickGateStandIn Instance = new CursorClickGateStandIn();

    }

    /// <summary>
    /// The engine's ProjectInfoGate: keeps what it is given, does no engine work.
    /// </summary>
    public class ProjectInfoGateStandIn : IProjectInfoGate
    {
        internal static readonly ProjectInfoGateStandIn Instance = new ProjectInfoGateStandIn();

    }

    /// <summary>
    /// The engine's PostProductionGate: keeps what it is given, does no engine work.
    /// </summary>
    public class PostProductionGateStandIn : IPostProductionGate
    {
        internal static readonly PostProductionGateStandIn Instance = new PostProductionGateStandIn();

    }

    /// <summary>
    /// The engine's ExporterGate: keeps what it is given, does no engine work.
    /// </summary>
    public class ExporterGateStandIn : IExporterGate
    {
        internal static readonly ExporterGateStandIn Instance = new ExporterGateStandIn();

    }

    /// <summary>
    /// The engine's IdentityGate: keeps what it is given, does no engine work.
    /// </summary>
    public class IdentityGateStandIn : IIdentityGate
    {
        internal static readonly IdentityGateStandIn Instance = new IdentityGateStandIn();

        public event EventHandler SignInRequested;
        public event EventHandler<WPFCommonFiles.Identity.IdentityIsSignedInEventArgs> IsSignedInRequested;
        public event EventHandler<WPFCommonFiles.Identity.IdentityGetAccessTokenEventArgs> AccessTokenRequested;
    }

    /// <summary>
    /// The engine's OnboardingGate: keeps what it is given, does no engine work.
    /// </summary>
    public class OnboardingGateStandIn : IOnboardingGate
    {
        internal static readonly OnboardingGateStandIn Instance = new OnboardingGateStandIn();

    }

    /// <summary>
    /// The engine's CursorElevationGate: keeps what it is given, does no engine work.
    /// </summary>
    public class CursorElevationGateStandIn : ICursorElevationGate
    {
        internal static readonly CursorElevationGateStandIn Instance = new CursorElevationGateStandIn();

    }

    /// <summary>
    /// The engine's ProgramInfoInterop: keeps what it is given, does no engine work.
    /// </summary>
    public class ProgramInfoInteropStandIn : IProgramInfoInterop
    {
        internal static readonly ProgramInfoInteropStandIn Instance = new ProgramInfoInteropStandIn();

        public string GetRecorderPath() => EngineFolders.Get("RecorderPath");
        public string GetPowerPointPath() => EngineFolders.Get("PowerPointPath");
        public string GetGettingStartedProjectPath() => EngineFolders.Get("GettingStartedProjectPath");
        public string GetProjectFolder() => EngineFolders.Get("ProjectFolder");
        public string GetCustomCursorPacksFolder() => EngineFolders.Get("CustomCursorPacksFolder");
        public string GetCamtasiaProgramDataPath() => EngineFolders.Get("CamtasiaProgramDataPath");
        public string GetMediaFolderForImages() => string.Empty;
        public string GetKeystrokesInformationFolder() => EngineFolders.Get("KeystrokesInformationFolder");
        public string GetKeystrokesCommonImagesFolder() => EngineFolders.Get("KeystrokesCommonImagesFolder");
        public string GetCursorSoundFxFolder() => EngineFolders.Get("CursorSoundFxFolder");
        public string GetCursorImagesFolder() => EngineFolders.Get("CursorImagesFolder");
        public string GetDeviceFrameFolder() => EngineFolders.Get("DeviceFrameFolder");
        public string GetDownloadedDeviceFrameFolder() => EngineFolders.Get("DownloadedDeviceFrameFolder");
        public string GetBackgroundRemovalOnnxModelFolder() => EngineFolders.Get("BackgroundRemovalOnnxModelFolder");
        public string GetDownloadedBackgroundRemovalOnnxModelFolder() => EngineFolders.Get("DownloadedBackgroundRemovalOnnxModelFolder");
        public string GetCamtasiaAddOnLUTsFolder() => EngineFolders.Get("CamtasiaAddOnLUTsFolder");
        public string GetLUTsUserFolder() => EngineFolders.Get("LUTsUserFolder");
    }

    /// <summary>
    /// The engine's UrlLauncherGate: forms the web redirect address of each item as the
    /// program's RedirectHelper forms its own (the target is the item's name, the product and
    /// version the running program's, the language the user's) and opens it in the browser.
    /// </summary>
    public class UrlLauncherGateStandIn : IUrlLauncherGate
    {
        internal static readonly UrlLauncherGateStandIn Instance = new UrlLauncherGateStandIn();

        public void LaunchOnlineHelp(WPFCommonFiles.DataTypes.HelpTopics helpTopic) => Open(helpTopic.ToString());
        public string GetRedirectUrl(UrlLauncherTarget target) => RedirectUrl(target.ToString());
        public void LaunchDownloadMoreAssets() => Launch();
        public void LaunchUsageDataMoreInfo() => Launch();
        public void LaunchTutorials() => Launch();
        public void LaunchFeedback() => Launch();
        public void LaunchRegister() => Launch();
        public void LaunchKeyLookup() => Launch();
        public void LaunchObsaDexHome() => Launch();
        public void LaunchCamtasiaHome() => Launch();
        public void LaunchObsaDexProducts() => Launch();
        public void LaunchTellAFriend() => Launch();
        public void LaunchHotkeys() => Launch();
        public void LaunchSaveTemplateTipHelp() => Launch();

        /// <summary>
        /// The redirect address of a target, in RedirectHelper.FormRedirectUri's form.
        /// </summary>
        internal static string RedirectUrl(string target)
        {
            var program = Assembly.GetEntryAssembly().GetName();
            return "https://www.vendor-redirects.example/redirect.asp?target=" + target.ToLowerInvariant() + "&product=" + program.Name.ToLowerInvariant()
                + "&ver=" + program.Version + "&lang=" + Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName + "&os=win";
        }

        /// <summary>
        /// Opens a target's redirect address in the user's browser.
        /// </summary>
        internal static void Open(string target)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(RedirectUrl(target)) { UseShellExecute = true });
        }

        /// <summary>
        /// Opens the item a Launch member names: LaunchTutorials opens "tutorials".
        /// </summary>
        private static void Launch([System.Runtime.CompilerServices.CallerMemberName] string member = null)
        {
            Open(member.Replace(nameof(Launch), string.Empty));
        }
    }
}
