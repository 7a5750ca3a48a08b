/*
 * Builds one PreferencesViewModel from the six argument sets and the two services, and keeps it so
 * the caller can read each tab back through its Choices method once the dialog is closed. Each of
 * these methods takes one tab's view model and copies that tab's current properties into a new
 * args object. So the calls can come in any order and can repeat, each giving the tab's state at
 * that moment.
 */
using System.Windows;
using System.Windows.Controls;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.Interfaces;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// Content of a ReusableDialog: the preferences, one tab a view model; the choices are read back from the tabs.
    /// </summary>
    public partial class PreferencesDialog : UserControl
    {
        /// <summary>
        /// This is the same object that is set as DataContext, and the Choices methods read this
        /// field rather than DataContext.
        /// </summary>
        private readonly PreferencesViewModel _viewModel;

        public PreferencesDialog(ProgramArgs programArgs, TimingArgs timingArgs, PartnersArgs partnersArgs, HotkeyArgs hotkeyArgs,
            CanvasArgs canvasArgs, AdvancedArgs advancedArgs, IEditorInterop editorInterop, IUrlLauncherGate urlLauncherGate)
        {
            InitializeComponent();
            DataContext = _viewModel = new PreferencesViewModel(programArgs, timingArgs, partnersArgs, hotkeyArgs, canvasArgs,
                advancedArgs, editorInterop, urlLauncherGate);
        }

        public ProgramArgs ProgramChoices()
        {
            // The auto-save folder command is returned along with the values, so the returned args
            // hold the tab's own command object.
            var program = _viewModel.ProgramVM;
            return new ProgramArgs
            {
                TransitionFullOverlap = program.TransitionFullOverlap,
                AutoApplySmartFocus = program.AutoApplySmartFocus,
                LockSmartFocusToMaxScale = program.LockSmartFocusToMaxScale,
                MirrorWaveform = program.MirrorWaveform,
                EnableAutoStitch = program.EnableAutoStitch,
                SendUsageData = program.SendUsageData,
                AutoSaveEnabled = program.AutoSaveEnabled,
                AutoSaveDuration = program.AutoSaveDuration,
                OpenAutoSaveFolderCommand = program.OpenAutoSaveFolderCommand,
            };
        }

        /// <summary>
        /// Durations are returned as the tab holds them, with no range check or conversion here.
        /// </summary>
        public TimingArgs TimingChoices()
        {
            var timing = _viewModel.TimingVM;
            return new TimingArgs
            {
                TransitionDuration = timing.TransitionDuration,
                ImageDuration = timing.ImageDuration,
                CalloutDuration = timing.CalloutDuration,
                AnimationDuration = timing.AnimationDuration,
                ProductionPreviewDuration = timing.ProductionPreviewDuration,
                CaptionsDuration = timing.CaptionsDuration,
            };
        }

        /// <summary>
        /// Paths and the connection name pass through unchanged, so an empty field comes back
        /// exactly as the tab holds it.
        /// </summary>
        public PartnersArgs PartnersChoices()
        {
            var partners = _viewModel.PartnersVM;
            return new PartnersArgs
            {
                PowerPointPromptAfterRecording = partners.PowerPointPromptAfterRecording,
                PowerPointSlideNotesImportChoice = partners.PowerPointSlideNotesImportChoice,
                MobileSharingConnectionName = partners.MobileSharingConnectionName,
                MobileSharingTempDirectory = partners.MobileSharingTempDirectory,
                GoogleDriveTempDirectory = partners.GoogleDriveTempDirectory,
            };
        }

        /// <summary>
        /// There are eight gestures, one per hotkey, mapped name for name.
        /// </summary>
        public HotkeyArgs HotkeyChoices()
        {
            var hotkeys = _viewModel.HotkeysVM;
            return new HotkeyArgs
            {
                CalloutGesture = hotkeys.CalloutGesture,
                AnimationGesture = hotkeys.AnimationGesture,
                CaptionGesture = hotkeys.CaptionGesture,
                TransitionGesture = hotkeys.TransitionGesture,
                MarkerGesture = hotkeys.MarkerGesture,
                QuizGesture = hotkeys.QuizGesture,
                SplitGesture = hotkeys.SplitGesture,
                ExtendFrameGesture = hotkeys.ExtendFrameGesture,
            };
        }

        public CanvasArgs CanvasChoices()
        {
            // Only the enumVal of the dimension choice is kept, and width and height are copied
            // whatever that choice is.
            var canvas = _viewModel.CanvasVM;
            return new CanvasArgs
            {
                CanvasDefaultDimension = canvas.CanvasDimensionChoice.enumVal,
                CanvasWidth = canvas.CanvasWidth,
                CanvasHeight = canvas.CanvasHeight,
            };
        }

        public AdvancedArgs AdvancedChoices()
        {
            var advanced = _viewModel.AdvancedVM;
            // Render mode and library content are single choices held as text, and each flag is
            // true only when the choice equals its AdvancedArgs constant. For example, a
            // RenderLibModeChoice equal to Text_GPUDecoding gives UseGPUScaling false and
            // UseGPUDecoding true, and a choice matching neither text leaves both false.
            return new AdvancedArgs
            {
                AllowUpgradeCheck = advanced.AllowUpgradeCheck,
                DaysBetweenCheck = advanced.DaysBetweenCheck,
                PromptToCheck = advanced.PromptToCheck,
                UseGPUScaling = advanced.RenderLibModeChoice == AdvancedArgs.Text_GPUScaling,
                UseGPUDecoding = advanced.RenderLibModeChoice == AdvancedArgs.Text_GPUDecoding,
                CopyAssetsToLibrary = advanced.LibraryContentChoice == AdvancedArgs.Text_CopyAssets,
                CleanupLibraryCommand = advanced.CleanupLibraryCommand,
                ShowAdvancedToolTips = advanced.ShowAdvancedToolTips,
                ShowAllTips = advanced.ShowAllTips,
                TempDataStoreDirectory = advanced.TempDataStoreDirectory,
            };
        }
    }
}
