// Stand-ins for the common editor library's settings, hotkey, state and event-argument types
// (WPFCommonFiles.*): the members the shell calls, state kept here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Helpers;

namespace WPFCommonFiles
{
    public partial class ProjectLoadProgressEventArgs
    {
        public int Progress { get; set; }
    }

    public partial class ProjectLoadErrorReactionEventArgs
    {
        public ProjectLoadingErrorReactionType ErrorReactionType { get; set; }
    }

    public partial interface IResourceReader
    {
        string GetString(string name);
    }

    public partial class ZoomTabUpdateEventArgs
    {
        public bool HasVisualMediaUnderPlayhead { get; set; }
    }
}

namespace WPFCommonFiles.DataTypes
{
    using WPFCommonFiles.Interfaces;

    /// <summary>
    /// The user's editor settings, grouped by area, kept in Settings.json in the editor's
    /// folder: read at the first use, written by Save.
    /// </summary>
    public partial class EditorConfig : IEditorConfig
    {
        private const string FileName = "Settings.json";
        private readonly IProgramInfoInterop _programInfo;

        public EditorConfig(IProgramInfoInterop programInfo = null)
        {
            _programInfo = programInfo;
        }

        // Every EditorConfig reads and writes the one store of the user's settings.
        private static readonly Sections Shared = EngineFolders.ReadJson<Sections>(FileName);

        public GeneralConfig GeneralConfig => Shared.GeneralConfig;
        public WindowPositionConfig WindowPositionConfig => Shared.WindowPositionConfig;
        public BehaviorsConfig BehaviorsConfig => Shared.BehaviorsConfig;
        public ImproveSpeechConfig ImproveSpeechConfig => Shared.ImproveSpeechConfig;

        public void Save() => EngineFolders.WriteJson(FileName, Shared);

        /// <summary>
        /// What the settings file holds: one object per area.
        /// </summary>
        internal class Sections
        {
            public GeneralConfig GeneralConfig = new GeneralConfig();
            public WindowPositionConfig WindowPositionConfig = new WindowPositionConfig();
            public BehaviorsConfig BehaviorsConfig = new BehaviorsConfig();
            public ImproveSpeechConfig ImproveSpeechConfig = new ImproveSpeechConfig();
        }
    }

    public partial class GeneralConfig
    {
        public string MRUImportPath { get; set; }
        public string MRUCaptionImportPath { get; set; }
        public string MRUOpenProjectPath { get; set; }
        public bool LoadProjectsModally { get; set; }
        public bool ShowAdvancedToolTips { get; set; }
        public bool ShowPropertiesPanel { get; set; } = true;
        // Kept boxed so the settings load where WPF's framework assembly is missing; star size until set.
        private object _toolPanelWidth, _timelineHeight;
        public GridLength ToolPanelWidth { get => _toolPanelWidth is GridLength g ? g : new GridLength(1, GridUnitType.Star); set => _toolPanelWidth = value; }
        public GridLength TimelineHeight { get => _timelineHeight is GridLength g ? g : new GridLength(1, GridUnitType.Star); set => _timelineHeight = value; }
        public bool MobileAppServerEnabled { get; set; }
        public bool ShowSyncCaptionsTip { get; set; } = true;
        public bool ShowImproveSpeechToTextTip { get; set; } = true;
        public bool ShowProjectSaveTip { get; set; } = true;

        private bool[] Tips => new[] { ShowSyncCaptionsTip, ShowImproveSpeechToTextTip, ShowProjectSaveTip };

        /// <summary>
        /// All when every tip is shown, None when none is, Any for a mix.
        /// </summary>
        public TipsEnabled GetTipsEnabled()
        {
            var tips = Tips;
            if (tips.All(t => t))
                return TipsEnabled.All;
            return tips.Any(t => t) ? TipsEnabled.Any : TipsEnabled.None;
        }

        public void SetAllTips(bool enabled)
        {
            ShowSyncCaptionsTip = enabled;
            ShowImproveSpeechToTextTip = enabled;
            ShowProjectSaveTip = enabled;
        }
    }

    public partial class WindowPositionConfig
    {
        public double Width { get; set; } = 1280;
        public double Height { get; set; } = 720;
        public double Top { get; set; } = 100;
        public double Left { get; set; } = 100;
        private object _wndState;
        public WindowState WndState { get => _wndState is WindowState w ? w : WindowState.Normal; set => _wndState = value; }
    }

    public partial class BehaviorsConfig
    {
        public int BehaviorCategory { get; set; }
    }

    public partial class ImproveSpeechConfig
    {
        public bool ProfileTrainingDone { get; set; }
        public bool MicSetupDone { get; set; }
        public bool AddWordsDone { get; set; }
    }

    /// <summary>
    /// A key with its modifiers; an unassigned hotkey has Key.None.
    /// </summary>
    public partial class Hotkey
    {
        public Hotkey(Key key, ModifierKeys modifiers)
        {
            Key = key;
            Modifiers = modifiers;
        }

        /// <summary>
        /// Reads a gesture such as "Control+Shift+S"; an empty gesture is no hotkey.
        /// </summary>
        public Hotkey(string gesture)
        {
            if (string.IsNullOrWhiteSpace(gesture))
                return;
            var parts = gesture.Split('+').Select(p => p.Trim()).ToArray();
            if (Enum.TryParse(parts[parts.Length - 1], true, out Key key))
                Key = key;
            foreach (var part in parts.Take(parts.Length - 1))
            {
                if (string.Equals(part, "Ctrl", StringComparison.OrdinalIgnoreCase))
                    Modifiers |= ModifierKeys.Control;
                else if (Enum.TryParse(part, true, out ModifierKeys modifier))
                    Modifiers |= modifier;
            }
        }

        public Key Key { get; }
        public ModifierKeys Modifiers { get; }
        public string DisplayString => HotkeyHelper.KeystrokeToString(Key, Modifiers);
    }

    /// <summary>
    /// A key binding of the main window: the preferences let the user change those on a hotkey
    /// and refuse a hotkey that another one already uses.
    /// </summary>
    public partial class CamtasiaKeyBinding : KeyBinding
    {
        public static FeatureSwitching.ICamtasiaFeatureManager CamtasiaFeatureManager { get; set; }
    }

    /// <summary>
    /// The user's hotkeys, read from the engine's settings where the preferences save them;
    /// UpdateHotkeys has the panels and the main window's key bindings read them again.
    /// </summary>
    public partial class HotkeyManager : IHotkeyProvider, System.ComponentModel.INotifyPropertyChanged
    {
        private readonly WPFCommonFiles.Interfaces.IEditorInterop _editorInterop;

        public HotkeyManager(WPFCommonFiles.Interfaces.IEditorInterop editorInterop)
        {
            _editorInterop = editorInterop;
        }

        /// <summary>
        /// The hotkey saved under a setting, CalloutKey to ExtendFrameKey.
        /// </summary>
        public Hotkey this[NativeConfigType configType] => new Hotkey(_editorInterop.GetNativeConfigStringValue(configType));

        public string HotkeyAddCaption => this[NativeConfigType.CaptionKey].DisplayString;
        public event EventHandler HotkeysChanged;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells whoever shows or binds the hotkeys to read them again.
        /// </summary>
        public void UpdateHotkeys()
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(string.Empty));
            HotkeysChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class FeatureUpdateEventArgs
    {
        public string FeatureName { get; set; }
        public bool IsFeatureEnabled { get; set; }
    }

    public partial class ProjectFileNameChangedEventArgs
    {
        public string ProjectFileName { get; set; }
        public bool IsRecoveryFile { get; set; }
    }

    public partial class ShowMessageBoxEventArgs
    {
        public string Message { get; set; }
        public MessageBoxContentImage MessageType { get; set; }
        public bool ShowSupportLink { get; set; }
    }

    public partial class ForceLostFocusEventArgs
    {
        public IntPtr Hwnd { get; set; }
    }

    public partial class IsPropertiesOpenEventArgs
    {
        public bool IsShowingProperties { get; set; }
    }

    public partial class IsEditAllAnimationsEnabledEventArgs
    {
        public bool Result { get; set; }
    }

    public partial class IncompatibleFeaturesFoundEventArgs
    {
        public bool IsOKClicked { get; set; }
    }

    public partial class ShowQuizPreviewWndEventArgs
    {
        public string strURL { get; set; }
    }

    public partial class ShowContextMenuEventArgs
    {
        public ContextMenuType MenuChoice { get; set; }
    }

    public partial class ProjectLoadRequestEventArgs
    {
        public string ProjectFullPathToLoad { get; set; }
    }

    public partial class ProgressUpdateEventArgs
    {
        public ProgressUpdateType UpdateType { get; set; }
        public int Progress { get; set; }
    }

    public partial class CanvasZoomEventArgs
    {
        public double CanvasZoomLevel { get; set; }
        public bool CanvasFit { get; set; }
    }

    public partial class ToolChangeEventArgs
    {
        public ToolMode CurrentToolMode { get; set; }
    }

    public partial class EditingDimensionsDlgArgs
    {
        public bool MaintainAspectRatio { get; set; }
        public bool IsTimelineEmpty { get; set; }
        public bool AcceptedChanges { get; set; }
    }
}

namespace WPFCommonFiles.Helpers
{
    using WPFCommonFiles.Interfaces;

    /// <summary>
    /// Reads keystrokes for the hotkey editor and turns them into display text.
    /// </summary>
    public static partial class HotkeyHelper
    {
        private static readonly Dictionary<Key, string> KeyTexts = new Dictionary<Key, string>
        {
            { Key.OemComma, "," }, { Key.OemPeriod, "." }, { Key.OemMinus, "-" }, { Key.OemPlus, "=" },
            { Key.OemQuestion, "/" }, { Key.OemSemicolon, ";" }, { Key.OemQuotes, "'" },
            { Key.OemOpenBrackets, "[" }, { Key.OemCloseBrackets, "]" }, { Key.OemPipe, "\\" }, { Key.OemTilde, "`" },
        };

        /// <summary>
        /// The keys a hotkey may end with: letters, digits, function keys, punctuation and
        /// the navigation block.
        /// </summary>
        public static ISet<Key> KeyWhiteList { get; } = new HashSet<Key>(
            Enumerable.Range((int)Key.A, 26)
                .Concat(Enumerable.Range((int)Key.D0, 10))
                .Concat(Enumerable.Range((int)Key.NumPad0, 10))
                .Concat(Enumerable.Range((int)Key.F1, 24))
                .Select(k => (Key)k)
                .Concat(new[] { Key.Insert, Key.Home, Key.End, Key.PageUp, Key.PageDown })
                .Concat(KeyTexts.Keys));

        /// <summary>
        /// The key really pressed: Alt combinations, IME and dead keys report it apart.
        /// </summary>
        public static Key GetKey(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.System:
                    return e.SystemKey;
                case Key.ImeProcessed:
                    return e.ImeProcessedKey;
                case Key.DeadCharProcessed:
                    return e.DeadCharProcessedKey;
                default:
                    return e.Key;
            }
        }

        public static bool IsModifierKey(Key key)
        {
            switch (key)
            {
                case Key.LeftCtrl:
                case Key.RightCtrl:
                case Key.LeftShift:
                case Key.RightShift:
                case Key.LeftAlt:
                case Key.RightAlt:
                case Key.LWin:
                case Key.RWin:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// For example "Ctrl+Shift+S"; empty for Key.None.
        /// </summary>
        public static string KeystrokeToString(Key key, ModifierKeys modifiers)
        {
            if (key == Key.None)
                return string.Empty;

            var parts = new List<string>();
            if (modifiers.HasFlag(ModifierKeys.Control))
                parts.Add("Ctrl");
            if (modifiers.HasFlag(ModifierKeys.Shift))
                parts.Add("Shift");
            if (modifiers.HasFlag(ModifierKeys.Alt))
                parts.Add("Alt");
            if (modifiers.HasFlag(ModifierKeys.Windows))
                parts.Add("Win");
            parts.Add(KeyToString(key));
            return string.Join("+", parts);
        }

        private static string KeyToString(Key key)
        {
            if (key >= Key.D0 && key <= Key.D9)
                return ((int)(key - Key.D0)).ToString();
            if (key >= Key.NumPad0 && key <= Key.NumPad9)
                return "Num " + (int)(key - Key.NumPad0);
            return KeyTexts.TryGetValue(key, out var text) ? text : key.ToString();
        }
    }

    /// <summary>
    /// Checks the connection by asking the given address for its headers.
    /// </summary>
    public partial class WebClientConnectionStrategy : IConnectionStrategy
    {
        private readonly string _url;

        public WebClientConnectionStrategy(string url)
        {
            _url = url;
        }

        public async Task<bool> IsConnectionAvailableAsync()
        {
            try
            {
                var request = WebRequest.Create(_url);
                request.Method = "HEAD";
                using (await request.GetResponseAsync())
                    return true;
            }
            catch (Exception ex) when (ex is WebException || ex is NotSupportedException || ex is UriFormatException)
            {
                return false;
            }
        }
    }
}

namespace WPFCommonFiles.Interfaces
{
    public partial interface IHotkeyProvider
    {
        string HotkeyAddCaption { get; }
        event EventHandler HotkeysChanged;
    }

    public partial interface IToolTipProvider
    {
        string CombineWithHotkey(string toolTip, string hotkey);
    }

    public partial interface IEnabledState
    {
        bool ArePlaybackControlsEnabled { get; }
        bool IsDragDropEnabled { get; }
        event EventHandler EnabledStateChanged;
        void Enable(EnabledStateElement element);
        void Disable(EnabledStateElement element);
    }

    public partial interface IDragState
    {
        bool IsAssetDragging { get; }
        bool IsExplorerDragOverWindow { get; }
        event EventHandler IsAssetDraggingChanged;
        event EventHandler IsExplorerDragOverWindowChanged;
    }

    public partial interface IFeatureManager
    {
        event EventHandler<FeatureUpdateEventArgs> UpdateFeature;
        void AddFeature(string featureName, bool enabled);
        bool IsFeatureEnabled(string featureName);
    }

    public partial interface IToolManager
    {
        event EventHandler<ToolChangeEventArgs> ActiveToolChanged;
        bool IsRemarkableLibraryEnabled();
        bool IsToolActive(ToolMode toolMode);
        void ShowToolMode(ToolMode toolMode);
    }

    public partial interface ITimelineContainer
    {
        WPFTimeline.ViewModel.TimelineViewModel.TimelineViewModel GetTimelineViewModel();
    }

    public partial interface IContextContainer
    {
        void Add(object appContext);
    }

    public partial interface IWelcomeWindowViewService
    {
        bool? ShowDialog();
        void Close();
        void DoActionAndClose(Action action);
        void OpenSelectedRecentProject();
        void ReloadTutorials();
    }

    public partial interface IWelcomeWindowViewModel
    {
        void OpenProject(string path);
    }

    public partial interface IConnectionStrategy
    {
        Task<bool> IsConnectionAvailableAsync();
    }

    public partial interface IPropertiesState
    {
        void ChangeMediaViewOnAddingEffect(EffectType effectType);
    }
}
