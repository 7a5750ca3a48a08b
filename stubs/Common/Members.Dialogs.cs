// Stand-ins for the maker's captions, narration, player and dialog types (WPFCommonFiles.*):
// the gates the editor's panels call, their event arguments, and the reusable dialog with its
// contents and view models. Called members only.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using WPFCommonFiles.CustomControls;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.ViewModel;

namespace WPFCommonFiles.DataTypes
{
    public partial class RichText
    {
        public RichText()
            : this(string.Empty, new List<IntegerRange>(), new List<IntegerRange>())
        {
        }

        public RichText(string text, List<IntegerRange> bold, List<IntegerRange> italic)
        {
            Text = text;
            BoldRanges = bold;
            ItalicRanges = italic;
        }

        public string Text { get; }
        public List<IntegerRange> BoldRanges { get; }
        public List<IntegerRange> ItalicRanges { get; }
    }

    public partial class TimelinePlayStateEventArgs
    {
        public bool IsPlaying { get; set; }
    }

    public partial class CaptionSyncStateChangedEventArgs
    {
        public CaptionSyncState SyncState { get; set; }
    }

    public partial class ADAComplianceStatus
    {
        public bool AlignmentCompliant { get; set; }
        public bool BackgroundColorCompliant { get; set; }
        public bool BackgroundOpacityCompliant { get; set; }
        public bool FontColorCompliant { get; set; }
        public bool FontFamilyCompliant { get; set; }
        public bool FontSizeCompliant { get; set; }
    }

    public partial class CaptionGlobalPropertiesChangedUIEventArgs
    {
        public string FontFamily { get; set; }
        // Colours are kept boxed so the type loads where WPF's media assembly is missing.
        private object _textColor, _fillColor;
        public Color TextColor { get => _textColor is Color c ? c : default; set => _textColor = value; }
        public int FontSize { get; set; }
        public Color FillColor { get => _fillColor is Color c ? c : default; set => _fillColor = value; }
        public FontAlignment Alignment { get; set; }
        public ADAComplianceStatus ComplianceStatus { get; set; }
    }

    public partial class CaptionUIEventArgs
    {
        public ObjectId CaptionKeyframeId { get; set; }
    }

    public partial class CaptionAddedUIEventArgs
    {
        public int Index { get; set; }
        public ObjectId CaptionableMediaId { get; set; }
        public ObjectId CaptionKeyframeId { get; set; }
        public long Frame { get; set; }
        public long EndFrame { get; set; }
        public long FullDuration { get; set; }
        public RichText RichText { get; set; }
        public int SplitIndex { get; set; }
        public bool IsLocked { get; set; }
    }

    public partial class CaptionTextChangedUIEventArgs
    {
        public ObjectId CaptionKeyframeId { get; set; }
        public RichText RichText { get; set; }
        public int SplitIndex { get; set; }
    }

    public partial class CaptionTimeChangedUIEventArgs
    {
        public ObjectId CaptionKeyframeId { get; set; }
        public long Frame { get; set; }
        public long EndFrame { get; set; }
        public long FullDuration { get; set; }
    }

    public partial class CaptionIndexChangedUIEventArgs
    {
        public ObjectId CaptionKeyframeId { get; set; }
        public int Index { get; set; }
    }

    public partial class CaptionSelectionChangedUIEventArgs
    {
        public ObjectId CaptionKeyframeId { get; set; }
        public CaptionSelectionUpdateType CaptionSelectionUpdateType { get; set; }
    }

    public partial class CaptionLockedChangedUIEventArgs
    {
        public ObjectId CaptionKeyframeId { get; set; }
        public bool IsLocked { get; set; }
    }

    public partial class CaptionDimensionsChangedEventArgs
    {
        public Size Size { get; set; }
    }

    public partial class UpdateVolumeEventArgs
    {
        public double CurrentLevel { get; set; }
    }

    public partial class UpdateNarrationScriptEventArgs
    {
        public string ScriptText { get; set; }
    }

    public partial class UpdateVolumeSliderEventArgs
    {
        public int CurrentVolumeLevel { get; set; }
    }

    /// <summary>
    /// A canvas size entry; headers and separators are -1 x -1.
    /// </summary>
    public partial class CanvasDimensionOption : HeaderSeparatorComboBoxItemBase
    {
        public ProjectDimensionType enumVal { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    /// <summary>
    /// A named canvas size; -1 x -1 marks a group header.
    /// </summary>
    public partial class DimensionInfo
    {
        public string DimensionName { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public string GetDisplayString() => $"{DimensionName} ({Width} x {Height})";
    }

    public static partial class MessageBoxTypeHelper
    {
        public static MessageBoxImage MessageBoxImageFromType(MessageBoxContentImage type)
        {
            switch (type)
            {
                case MessageBoxContentImage.Information: return MessageBoxImage.Information;
                case MessageBoxContentImage.Warning: return MessageBoxImage.Warning;
                case MessageBoxContentImage.Error: return MessageBoxImage.Error;
                case MessageBoxContentImage.Question: return MessageBoxImage.Question;
                default: return MessageBoxImage.None;
            }
        }
    }

    /// <summary>
    /// Font names as the captions gate (English) and the user (UI language) see them.
    /// </summary>
    public static partial class FontHelper
    {
        public static List<HeaderSeparatorComboBoxItemBase> LoadFontFamilies()
            => System.Windows.Media.Fonts.SystemFontFamilies.Select(UIName).Distinct().OrderBy(name => name, StringComparer.CurrentCultureIgnoreCase)
                .Select(name => new HeaderSeparatorComboBoxItemBase { stringVal = name }).ToList();

        public static string ToEnglishFontFamily(string uiName)
        {
            var family = System.Windows.Media.Fonts.SystemFontFamilies.FirstOrDefault(f => UIName(f) == uiName);
            if (family == null)
                return uiName;
            return family.FamilyNames.TryGetValue(XmlLanguage.GetLanguage("en-us"), out var english) ? english : family.Source;
        }

        public static string ToUIFontFamily(string englishName)
        {
            var family = System.Windows.Media.Fonts.SystemFontFamilies.FirstOrDefault(f => f.Source == englishName || f.FamilyNames.Values.Contains(englishName));
            return family == null ? englishName : UIName(family);
        }

        private static string UIName(FontFamily family)
            => family.FamilyNames.TryGetValue(XmlLanguage.GetLanguage(CultureInfo.CurrentUICulture.IetfLanguageTag), out var name) ? name : family.Source;
    }

    public static partial class CaptionHelper
    {
        /// <summary>
        /// Asks the user where to export captions, as SubRip or SAMI; empty when nothing was chosen.
        /// </summary>
        public static string GetExportFilePath(EditorConfig config, string projectFolder)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog
            {
                InitialDirectory = projectFolder,
                DefaultExt = ".srt",
                Filter = "SubRip captions (*.srt)|*.srt|SAMI captions (*.smi)|*.smi|All files (*.*)|*.*"
            };
            return dialog.ShowDialog() == true ? dialog.FileName : string.Empty;
        }
    }
}

namespace WPFCommonFiles.CustomControls
{
    public partial class HeaderSeparatorComboBoxItemBase
    {
        public string stringVal { get; set; }
        public bool IsHeader { get; set; }
        public bool IsSeparator { get; set; }

        public static List<HeaderSeparatorComboBoxItemBase> GetHeaderSeparatorForStrings(IEnumerable<string> strings)
            => strings.Select(s => new HeaderSeparatorComboBoxItemBase { stringVal = s }).ToList();
    }
}

namespace WPFCommonFiles.Interfaces
{
    public partial interface IEditorInterop : IPlayerProvider { }

    public partial interface IPlayerProvider
    {
        bool CanPlayPause();
        void Play();
        void Pause();
        void Stop();
        void PlayIndefinitely();
        void PlayFromPreviousStartTime();
        void PlaySelection(long startFrame, long endFrame, bool stopAtEnd);
        void LoopSelection(long startFrame, long endFrame);
    }

    public partial interface ICaptionsGate
    {
        bool IsReady { get; }

        event EventHandler GateReady;
        event EventHandler<CaptionAddedUIEventArgs> CaptionAdded;
        event EventHandler<CaptionUIEventArgs> CaptionRemoved;
        event EventHandler<CaptionTextChangedUIEventArgs> CaptionTextChanged;
        event EventHandler<CaptionTimeChangedUIEventArgs> CaptionTimeChanged;
        event EventHandler<CaptionIndexChangedUIEventArgs> CaptionIndexChanged;
        event EventHandler<CaptionSelectionChangedUIEventArgs> CaptionSelectionChanged;
        event EventHandler<CaptionLockedChangedUIEventArgs> CaptionLockedChanged;
        event EventHandler<CaptionUIEventArgs> CaptionAddAfterChanged;
        event EventHandler ClearAllCaptions;
        event EventHandler<TimelinePlayStateEventArgs> PlayStateChanged;
        event EventHandler<CaptionDimensionsChangedEventArgs> CaptionDimensionsChanged;
        event EventHandler<CaptionGlobalPropertiesChangedUIEventArgs> CaptionGlobalPropertiesChanged;

        void AddCaption();
        ObjectId GetSelectedCaptionId();
        void SelectCaptionMedia(ObjectId captionableMediaId);
        void DeselectCaption(ObjectId captionableMediaId);
        void ChangeCaptionText(ObjectId captionableMediaId, ObjectId captionKeyframeId, RichText richText);
        void ChangeCaptionDuration(ObjectId captionableMediaId, ObjectId captionKeyframeId, long duration);
        bool CanMergeWithNextCaption(ObjectId captionableMediaId, ObjectId captionKeyframeId);
        bool CanMergeWithPreviousCaption(ObjectId captionableMediaId, ObjectId captionKeyframeId);
        void MergeCaptionWithNext(ObjectId captionableMediaId, ObjectId captionKeyframeId);
        void MergeCaptionWithPrevious(ObjectId captionableMediaId, ObjectId captionKeyframeId);
        void MovePlayheadToCaptionStart(ObjectId captionableMediaId, ObjectId captionKeyframeId);
        void MoveStartOfCaptionToPlayhead(ObjectId captionableMediaId, ObjectId captionKeyframeId);
        void SplitCaption(ObjectId captionableMediaId, ObjectId captionKeyframeId, RichText richText);
        void SplitText(ObjectId captionableMediaId, ObjectId captionKeyframeId, int splitIndex);
        void SplitTextAtPlayhead(ObjectId captionableMediaId, ObjectId captionKeyframeId, int splitIndex);
        int[] WordWrapIndexes(RichText richText, ref int splitIndex);
        bool AreThereCaptionsPastPlayhead();
        void CombineAllCaptionsPastOption(SyncCaptionsStart startAt, bool isStartingSync);
        void DeleteAllCaptions();
        bool ExportCaptions(string filePath);
        bool ImportCaptions(string filePath);
        void EnablePlaybackStopper();
        void DisablePlaybackStopper();
        void SetShouldUpdateSelectionAndAddAfter(bool shouldUpdate);
        bool IsUIUpdating();
        void StartControlEdit(FreezeType freezeType);
        void EndControlEdit(FreezeType freezeType, bool cancel);
        List<string> GetADAFontList();
        string GetDefaultADAFont();
        void MakeCompliant();
        void SetGlobalFontFamily(string fontFamily);
        void SetGlobalFontSize(int fontSize);
        void SetGlobalTextColor(Color color);
        void SetGlobalFillColor(Color color);
        void SetGlobalTextAlignment(FontAlignment alignment);
    }

    public partial interface ISpeechToTextGate
    {
        bool IsReady { get; }
        bool IsSpeechEngineReady();
        bool CanApplySpeechToText();
        bool HasSelectedAudioMedia();
        void ApplySpeechToText(SpeechToTextOption option);
        bool CanShowImproveSpeechToText();
        void ShowSpeechProperties();
        void AddWordToSpeechDictionary(string word);
        bool ShowProfileTrainingDialog();
        bool ShowMicSetupDialog();
        bool ShowAddRemoveWordsDialog();
    }

    public partial interface IVoiceNarrationGate
    {
        event EventHandler<UpdateVolumeEventArgs> UpdateVolumeEvent;
        event EventHandler<UpdateVolumeSliderEventArgs> UpdateVolumeSliderEvent;
        event EventHandler UpdateDeviceEvent;
        event EventHandler<UpdateNarrationScriptEventArgs> UpdateScriptEvent;

        void LoadAudioDevices(IList<string> audioDevices);
        string GetSelectedAudioDevice();
        void SetSelectedAudioDevice(string audioDevice);
        bool GetMuteDuringRecording();
        void SetMuteDuringRecording(bool mute);
        int GetCurMicVolumeLevel();
        int GetMaxMicVolumeLevel();
        void SetMicVolumeLevel(int level);
        void SetAutoAdjustVolumeEnabled(bool enabled);
        void SetScriptText(string scriptText);
        void StartMonitorAudio();
        void StopMonitorAudio();
        void StartRecording();
        void StopRecordingBehavior();
        void StopRecordingEngine(bool autoDeleteRecording);
    }

    public partial interface IEditingDimensionsDlg
    {
        void GetBackgroundColor(ref int r, ref int g, ref int b);
        void GetCurrentDimensions(ref int width, ref int height);
        bool GetCanvasMediaBounds(ref int width, ref int height);
        void OnChangeDimensions(int width, int height);
        void OnChangeColor(int r, int g, int b);
    }
}

namespace WPFCommonFiles.ViewModel
{
    /// <summary>
    /// The header, buttons and check box a reusable dialog shows for its content.
    /// </summary>
    public abstract partial class ReusableDialogViewModel
    {
        private string _headerText;
        private bool _showHelpButton = true;
        private bool _showWindowCloseButton = true;
        private bool _showPrimaryActionButton = true;
        private bool _showSecondaryActionButton = true;
        private bool _showThirdActionButton;
        private bool _showDontShowAgainCheckbox;
        private string _primaryButtonText = WPFElementsRes.Properties.Resources.IDS_OK;
        private string _secondaryButtonText = WPFElementsRes.Properties.Resources.IDS_Cancel;
        private string _thirdButtonText;

        public string HeaderText { get => _headerText; set => SetProperty(ref _headerText, value); }
        public bool ShowHelpButton { get => _showHelpButton; set => SetProperty(ref _showHelpButton, value); }
        public bool ShowWindowCloseButton { get => _showWindowCloseButton; set => SetProperty(ref _showWindowCloseButton, value); }
        public bool ShowPrimaryActionButton { get => _showPrimaryActionButton; set => SetProperty(ref _showPrimaryActionButton, value); }
        public bool ShowSecondaryActionButton { get => _showSecondaryActionButton; set => SetProperty(ref _showSecondaryActionButton, value); }
        public bool ShowThirdActionButton { get => _showThirdActionButton; set => SetProperty(ref _showThirdActionButton, value); }
        public bool ShowDontShowAgainCheckbox { get => _showDontShowAgainCheckbox; set => SetProperty(ref _showDontShowAgainCheckbox, value); }
        public string PrimaryButtonText { get => _primaryButtonText; set => SetProperty(ref _primaryButtonText, value); }
        public string SecondaryButtonText { get => _secondaryButtonText; set => SetProperty(ref _secondaryButtonText, value); }
        public string ThirdButtonText { get => _thirdButtonText; set => SetProperty(ref _thirdButtonText, value); }
    }

    /// <summary>
    /// The canvas size list and the chosen size. The options are generated once, in the
    /// constructor; the Custom entry among them is kept in _CustomCanvasDimensionOption.
    /// </summary>
    public abstract partial class CanvasDimensionViewModel
    {
        protected CanvasDimensionOption _CustomCanvasDimensionOption;
        private ObservableCollection<CanvasDimensionOption> _canvasDimensionOptions;
        private CanvasDimensionOption _canvasDimensionChoice;
        private int _canvasWidth;
        private int _canvasHeight;
        // Kept as ARGB rather than a Color so the type loads without the WPF media assembly.
        private uint _backgroundArgb;

        protected CanvasDimensionViewModel(bool showBackgroundColor, bool showFitToVisible, bool showOriginalRecordingDimension, bool isTimelineEmpty)
        {
            CanvasDimensionOptions = GenerateCanvasDimensionOptions(isTimelineEmpty);
            _CustomCanvasDimensionOption = CanvasDimensionOptions?.FirstOrDefault(option => option.enumVal == ProjectDimensionType.Custom);
        }

        public ObservableCollection<CanvasDimensionOption> CanvasDimensionOptions
        {
            get => _canvasDimensionOptions;
            set => SetProperty(ref _canvasDimensionOptions, value);
        }

        /// <summary>
        /// A listed size becomes the canvas size, fit to visible takes the media's bounds,
        /// and custom keeps the size typed; each size is handed to the model.
        /// </summary>
        public CanvasDimensionOption CanvasDimensionChoice
        {
            get => _canvasDimensionChoice;
            set
            {
                if (!SetProperty(ref _canvasDimensionChoice, value) || value == null || value.IsHeader || value.IsSeparator)
                    return;
                int width = value.Width, height = value.Height;
                if (value.enumVal == ProjectDimensionType.VisBoundary && !GetCanvasMediaBounds(ref width, ref height))
                    return;
                if (width > 0 && height > 0)
                {
                    SetProperty(ref _canvasWidth, width, nameof(CanvasWidth));
                    SetProperty(ref _canvasHeight, height, nameof(CanvasHeight));
                }
                SendCanvasSize();
            }
        }

        public int CanvasWidth
        {
            get => _canvasWidth;
            set
            {
                if (SetProperty(ref _canvasWidth, value))
                    ChooseTypedSize();
            }
        }

        public int CanvasHeight
        {
            get => _canvasHeight;
            set
            {
                if (SetProperty(ref _canvasHeight, value))
                    ChooseTypedSize();
            }
        }

        /// <summary>
        /// A typed size chooses the listed positive size it matches, never a header or the separator,
        /// or Custom when it matches none, so the choice always names the size shown; the size is
        /// then handed to the model.
        /// </summary>
        private void ChooseTypedSize()
        {
            if (_canvasDimensionChoice != null && (_canvasDimensionChoice.Width != CanvasWidth || _canvasDimensionChoice.Height != CanvasHeight))
            {
                var match = CanvasDimensionOptions.FirstOrDefault(option => !option.IsHeader && !option.IsSeparator && option.Width > 0 && option.Height > 0 && option.Width == CanvasWidth && option.Height == CanvasHeight);
                SetProperty(ref _canvasDimensionChoice, match ?? _CustomCanvasDimensionOption, nameof(CanvasDimensionChoice));
            }
            SendCanvasSize();
        }

        private void SendCanvasSize()
        {
            if (CanvasWidth > 0 && CanvasHeight > 0)
                SendDimensionsToModel(CanvasWidth, CanvasHeight);
        }

        public Color BackgroundColor
        {
            get => Color.FromArgb((byte)(_backgroundArgb >> 24), (byte)(_backgroundArgb >> 16), (byte)(_backgroundArgb >> 8), (byte)_backgroundArgb);
            set
            {
                var argb = ((uint)value.A << 24) | ((uint)value.R << 16) | ((uint)value.G << 8) | value.B;
                if (argb == _backgroundArgb)
                    return;
                _backgroundArgb = argb;
                OnPropertyChanged();
                ChangeColor(value.R, value.G, value.B);
            }
        }
    }

    public partial class CommandOption
    {
        public string Caption { get; set; }
        public string Instruction { get; set; }
        public bool Enabled { get; set; }
        public object Data { get; set; }
    }

    public partial class ProgressDialogViewModel : ReusableDialogViewModel
    {
        private double _progress;

        public double Progress
        {
            get => _progress;
            set => SetProperty(ref _progress, value);
        }
    }
}

namespace WPFCommonFiles.Helpers
{
    /// <summary>
    /// The canvas sizes offered per dimension type, each group led by a -1 x -1 header.
    /// </summary>
    public partial class ProjectDimensionProvider
    {
        public static List<DimensionInfo> GetDimensionListFromType(ProjectDimensionType type)
        {
            switch (type)
            {
                case ProjectDimensionType.HD:
                    return Group("HD (16:9)", ("2160p", 3840, 2160), ("1440p", 2560, 1440), ("1080p", 1920, 1080), ("720p", 1280, 720),
                        ("480p", 854, 480), ("360p", 640, 360), ("240p", 426, 240), ("144p", 256, 144));
                case ProjectDimensionType.Widescreen:
                    return Group("Widescreen (16:10)", ("WUXGA", 1920, 1200), ("WSXGA+", 1680, 1050), ("WXGA+", 1440, 900), ("WXGA", 1280, 800));
                case ProjectDimensionType.Standard:
                    return Group("Standard (4:3)", ("XGA", 1024, 768), ("SVGA", 800, 600), ("VGA", 640, 480), ("QVGA", 320, 240));
                default:
                    return new List<DimensionInfo>();
            }
        }

        private static List<DimensionInfo> Group(string header, params (string Name, int Width, int Height)[] sizes)
        {
            var list = new List<DimensionInfo> { new DimensionInfo { DimensionName = header, Width = -1, Height = -1 } };
            list.AddRange(sizes.Select(size => new DimensionInfo { DimensionName = size.Name, Width = size.Width, Height = size.Height }));
            return list;
        }
    }

    public partial class ValueRestorer
    {
        /// <summary>
        /// Runs the action and puts the value back as it was before, even on an exception.
        /// </summary>
        public static void CallAction<T>(ref T value, Action action)
        {
            var saved = value;
            try
            {
                action();
            }
            finally
            {
                value = saved;
            }
        }
    }

    /// <summary>
    /// Overrides the mouse cursor until disposed, then restores the previous override.
    /// </summary>
    public partial class DisposableOverrideCursor : IDisposable
    {
        private readonly System.Windows.Input.Cursor _previous;

        public DisposableOverrideCursor(System.Windows.Input.Cursor cursor)
        {
            _previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = cursor;
        }

        public void Dispose() => Mouse.OverrideCursor = _previous;
    }
}

namespace WPFCommonFiles
{
    /// <summary>
    /// Loads a project modally, raising LoadStarted before and LoadComplete after.
    /// </summary>
    public partial class ProjectLoadCoordinator
    {
        private readonly IEditorInterop _editorInterop;

        public ProjectLoadCoordinator(IEditorInterop editorInterop)
        {
            _editorInterop = editorInterop;
        }

        public event EventHandler LoadStarted;
        public event EventHandler LoadComplete;

        public void LoadFromFile(string fileName)
        {
            LoadStarted?.Invoke(this, EventArgs.Empty);
            _editorInterop.OpenProject(fileName);
            LoadComplete?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace WPFCommonFiles.Dialogs
{
    /// <summary>
    /// A window around a content view with a row of action buttons taken from the content's
    /// ReusableDialogViewModel (an OK button when it has none). Primary is Accept, secondary is
    /// Reject, third is OK; closing the window otherwise leaves Cancel, unless the content asks for no
    /// close button: then only its buttons close it.
    /// </summary>
    public partial class ReusableDialog : Window
    {
        public ReusableDialog(object content)
        {
            ViewModel = content is FrameworkElement element ? element.DataContext : content;
            var dialogViewModel = ViewModel as ReusableDialogViewModel;
            Title = dialogViewModel?.HeaderText ?? string.Empty;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            if (ViewModel is WPFCommonFiles.ViewModel.MessageBoxWithHelpViewModel messageBox)
            {
                // The primary button runs the view model's handler; with the close button hidden,
                // the dialog closes only through its button.
                Title = messageBox.HeaderText ?? string.Empty;
                content = new TextBlock { Text = messageBox.MessageText, TextWrapping = TextWrapping.Wrap, MaxWidth = 420 };
                buttons.Children.Add(ActionButton(messageBox.PrimaryButtonText, ReusableDialogButtonType.Accept, true, messageBox.PrimaryButtonCommand));
                Closing += (sender, e) => e.Cancel = !messageBox.ShowWindowCloseButton && ButtonClicked == ReusableDialogButtonType.Cancel;
            }
            else if (dialogViewModel == null)
                buttons.Children.Add(ActionButton(WPFElementsRes.Properties.Resources.IDS_OK, ReusableDialogButtonType.OK, true));
            else
            {
                Closing += (sender, e) => e.Cancel = !dialogViewModel.ShowWindowCloseButton && ButtonClicked == ReusableDialogButtonType.Cancel;
                if (dialogViewModel.ShowPrimaryActionButton)
                    buttons.Children.Add(ActionButton(dialogViewModel.PrimaryButtonText, ReusableDialogButtonType.Accept, true));
                if (dialogViewModel.ShowSecondaryActionButton)
                    buttons.Children.Add(ActionButton(dialogViewModel.SecondaryButtonText, ReusableDialogButtonType.Reject, false));
                if (dialogViewModel.ShowThirdActionButton)
                    buttons.Children.Add(ActionButton(dialogViewModel.ThirdButtonText, ReusableDialogButtonType.OK, true));
            }

            var panel = new DockPanel { Margin = new Thickness(12) };
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(content as UIElement ?? new ContentPresenter { Content = content });
            Content = panel;
        }

        public object ViewModel { get; }

        public ReusableDialogButtonType ButtonClicked { get; private set; } = ReusableDialogButtonType.Cancel;

        /// <summary>
        /// Shows the content modally over the main window; true when accepted.
        /// </summary>
        public static bool ShowModal(object content)
        {
            var dialog = new ReusableDialog(content);
            var owner = Application.Current?.MainWindow;
            if (owner != null && owner.IsLoaded)
                dialog.Owner = owner;
            return dialog.ShowDialog() == true;
        }

        private Button ActionButton(string text, ReusableDialogButtonType type, bool result, ICommand command = null)
        {
            var button = new Button { Content = text, MinWidth = 80, Margin = new Thickness(8, 12, 0, 0) };
            button.Click += (sender, e) =>
            {
                ButtonClicked = type;
                DialogResult = result;
                command?.Execute(null);
            };
            return button;
        }
    }

    public partial class MessageBoxContent : UserControl
    {
        public MessageBoxContent(IUrlLauncherGate urlLauncherGate, string message, MessageBoxImage image, bool showSupportLink)
            : this(message, image)
        {
        }

        public MessageBoxContent(string message, MessageBoxImage image)
        {
            Content = new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, MaxWidth = 400 };
        }
    }

    /// <summary>
    /// Lists the options; the selected one's Data is the result.
    /// </summary>
    public partial class CommandDialog : UserControl
    {
        private readonly ListBox _options;

        public CommandDialog(string headerText, string captionText, string instructionText, List<CommandOption> options)
        {
            _options = new ListBox { ItemsSource = options, DisplayMemberPath = nameof(CommandOption.Caption) };
            _options.SelectedItem = options.FirstOrDefault(option => option.Enabled);
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = captionText, TextWrapping = TextWrapping.Wrap });
            panel.Children.Add(_options);
            Content = panel;
        }

        public object SelectedCommandData => (_options.SelectedItem as CommandOption)?.Data;
    }

    public partial class SaveProjectTipDlg : UserControl
    {
        private readonly CheckBox _dontShowAgain = new CheckBox { Content = "Do not show this tip again" };

        public SaveProjectTipDlg(IUrlLauncherGate urlLauncherGate)
        {
            Content = _dontShowAgain;
        }

        public bool ShowTipAgain() => _dontShowAgain.IsChecked != true;
    }

    public partial class IncompatibleFeaturesDlg : UserControl
    {
        public IncompatibleFeaturesDlg(IncompatibleFeaturesFoundEventArgs args, IUrlLauncherGate urlLauncherGate)
        {
        }
    }

    /// <summary>
    /// A message and a progress bar over a ProgressDialogViewModel (0 to 100); Cancel only.
    /// </summary>
    public partial class ProgressDialogContent : UserControl
    {
        public ProgressDialogContent(string headerText, string message)
        {
            DataContext = new ProgressDialogViewModel { HeaderText = headerText, ShowPrimaryActionButton = false };
            var bar = new ProgressBar { Minimum = 0, Maximum = 100, Height = 16, MinWidth = 300 };
            bar.SetBinding(RangeBase.ValueProperty, new Binding(nameof(ProgressDialogViewModel.Progress)));
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = message });
            panel.Children.Add(bar);
            Content = panel;
        }
    }

    public partial class QuizPreview
    {
        /// <summary>
        /// The host's web preview of a quiz; nothing to show here.
        /// </summary>
        public static void ShowQuizPreview(string url)
        {
        }
    }
}
