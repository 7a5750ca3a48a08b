/*
 * Keeps a captions panel in step with caption keyframes owned by an editor-side captions gate, and
 * turns panel actions into gate and player calls. Gate events (added, removed, text, time, index,
 * lock, selection, add-after and clear) update an ObservableCollection of CaptionViewModel,
 * matched by keyframe id. Commands call the gate or the player provider, and any resulting change
 * comes back through those same events. A CaptionSyncer runs a sync mode whose state sets each
 * caption's display mode, and play-state events move a loop state machine from request states to
 * active ones. The constructor subscribes to the gate, tool manager, hotkey provider and interop,
 * and CleanUp must be called to detach those handlers.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using WPFCamtasia.Helpers;
using WPFCamtasia.UI;
using WPFCommonFiles;
using WPFCommonFiles.AttachedProperties;
using WPFCommonFiles.Converters;
using WPFCommonFiles.CustomControls;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Dialogs;
using WPFCommonFiles.Helpers;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using WPFElementsRes.Streaming;
using WPFPropertiesPanel.View;
using WPFPropertiesPanel.ViewModel;
using WPFTimeline.Dialogs;
using Size = System.Windows.Size;

namespace WPFCamtasia.ViewModel
{
    public class CaptionsViewModel : ViewModelBase, IFocusReporter, ITextWrapper, ICaptionsViewModel
    {
        /// <summary>
        /// Loop phase. StartSingleLoop and StartLooping set a Request value before playback,
        /// PlayStateChangedHandler promotes it to Single or Repeat when playing is reported, and it
        /// drops to None when an active loop stops playing.
        /// </summary>
        private CaptionsViewModel.LoopState _currentLoopState;
        /// <summary>
        /// Set to IsLooping inside ValueRestorer.CallAction around gate calls made while looping.
        /// While true, CaptionSelectionChangedHandler and the stop branch of
        /// PlayStateChangedHandler leave SelectedCaption alone.
        /// </summary>
        private bool _suppressSelectedCaptionChange;
        private readonly IEditorInterop _editorInterop;
        private readonly ICaptionsGate _captionsGate;
        private readonly IProgramInfoInterop _programInfoGate;
        private readonly IUrlLauncherGate _urlLauncherGate;
        private readonly ISpeechToTextGate _speechToTextGate;
        private readonly IFeatureManager _featureManager;
        private readonly IPlayerProvider _playerProvider;
        private readonly IToolManager _toolManager;
        private readonly EditorConfig _editorConfig;
        private readonly IEnabledState _enabledState;
        private readonly IHotkeyProvider _hotkeyProvider;
        private readonly IToolTipProvider _toolTipProvider;
        /// <summary>
        /// Drives sync mode. Its CurrentSyncState backs CurrentSyncState here, and its state events
        /// re-mode every caption.
        /// </summary>
        private readonly CaptionSyncer _captionSyncer;
        private ObservableCollection<CaptionViewModel> _captionList;
        private CaptionViewModel _selectedCaption;
        /// <summary>
        /// The caption whose AddAfter flag is set. The AddAfterCaption setter clears the previous
        /// caption's flag before setting the new one.
        /// </summary>
        private CaptionViewModel _addAfterCaption;
        /// <summary>
        /// Set when a caption is added or selected during an active loop. When the loop next stops
        /// playing, a Repeat loop is queued to restart on the new selection and the flag is
        /// cleared.
        /// </summary>
        private bool _restartLoop;
        private bool _isDraggingValidFile;

        public CaptionsFontManager CaptionsFontManager { get; set; }

        public CaptionsADAManager CaptionsADAManager { get; set; }

        /// <summary>
        /// Backing field for CaptionDimensions, which is set from the gate's
        /// CaptionDimensionsChanged event.
        /// </summary>
        public Size _captionDimensions;
        public bool _showSyncHoverTip;

        /// <summary>
        /// Gates are taken from editorInterop, so editorInterop must not be null, and
        /// hotkeyProvider is subscribed without a null check. The captions gate and tool manager
        /// are only null-checked here for subscription.
        /// </summary>
        public CaptionsViewModel(IEditorInterop editorInterop, IFeatureManager featureManager, IPlayerProvider playerProvider, IToolManager toolManager, EditorConfig config, IEnabledState enabledState, IHotkeyProvider hotkeyProvider, IToolTipProvider toolTipProvider)
        {
            _editorInterop = editorInterop;
            _captionsGate = editorInterop.GetCaptionsGate();
            _programInfoGate = editorInterop.GetProgramInfoGate();
            _urlLauncherGate = editorInterop.GetUrlLauncherGate();
            _speechToTextGate = editorInterop.GetSpeechToTextGate();
            _featureManager = featureManager;
            _playerProvider = playerProvider;
            _toolManager = toolManager;
            _editorConfig = config;
            _enabledState = enabledState;
            _hotkeyProvider = hotkeyProvider;
            _toolTipProvider = toolTipProvider;

            // The syncer shares this view model's captions gate, player and enabled state, so its
            // state reflects the same timeline.
            _captionSyncer = new CaptionSyncer(_captionsGate, _playerProvider, _enabledState);

            if (_captionSyncer!=null)
                _captionSyncer.CaptionSyncStateChanged += CaptionSyncStateChanged;

            CaptionsFontManager  = new CaptionsFontManager(_captionsGate);
            CaptionsADAManager = new CaptionsADAManager(_captionsGate);
            // Assigning through the property raises AreCaptionsInList and
            // CanMergeSelectedCaptionWithNext. The CollectionChanged handler is attached to this
            // instance only.
            CaptionList = new ObservableCollection<CaptionViewModel>();
            CaptionList.CollectionChanged += CaptionListChangedHandler;
            if (_captionsGate != null)
            {
                _captionsGate.CaptionAdded += CaptionAddedHandler;
                _captionsGate.CaptionRemoved += CaptionRemovedHandler;
                _captionsGate.CaptionTextChanged += CaptionTextChangedHandler;
                _captionsGate.CaptionTimeChanged += CaptionTimeChangedHandler;
                _captionsGate.CaptionIndexChanged += CaptionIndexChangedHandler;
                _captionsGate.CaptionSelectionChanged += CaptionSelectionChangedHandler;
                _captionsGate.CaptionLockedChanged += CaptionLockedChangedHandler;
                _captionsGate.CaptionAddAfterChanged += CaptionAddAfterChangedHandler;
                _captionsGate.ClearAllCaptions += ClearAllCaptionsHandler;
                _captionsGate.PlayStateChanged += PlayStateChangedHandler;
                _captionsGate.CaptionDimensionsChanged += CaptionDimensionsChangedHandler;
                // GateReady triggers font list population, so fonts can only be filled once the
                // gate reports it is ready.
                _captionsGate.GateReady += GateReadyHandler;
            }
            if (_toolManager != null)
            {
                _toolManager.ActiveToolChanged += ActiveToolChangedHandler;
            }

            // Tooltip texts embed the add-caption hotkey and are re-raised when hotkeys change.
            _hotkeyProvider.HotkeysChanged += HotkeyProvider_HotkeysChanged;
            _editorInterop.ForceLostFocus += EditorInterop_ForceLostFocus;
        }

        /// <summary>
        /// Detaches every handler the constructor attached and cleans up the syncer. Call it once
        /// when the panel is discarded, since the event sources hold references to this instance
        /// through these handlers.
        /// </summary>
        public void CleanUp()
        {
            if (_captionSyncer!=null)
            {
                _captionSyncer.CaptionSyncStateChanged-= CaptionSyncStateChanged;
                _captionSyncer.CleanUp();
            }
            
            // Removes the handler from the current CaptionList, which is the instance the
            // constructor subscribed unless the list was replaced.
            CaptionList.CollectionChanged -= CaptionListChangedHandler;
            if (_captionsGate != null)
            {
                _captionsGate.CaptionAdded -= CaptionAddedHandler;
                _captionsGate.CaptionRemoved -= CaptionRemovedHandler;
                _captionsGate.CaptionTextChanged -= CaptionTextChangedHandler;
                _captionsGate.CaptionTimeChanged -= CaptionTimeChangedHandler;
                _captionsGate.CaptionIndexChanged -= CaptionIndexChangedHandler;
                _captionsGate.CaptionSelectionChanged -= CaptionSelectionChangedHandler;
                _captionsGate.CaptionLockedChanged -= CaptionLockedChangedHandler;
                _captionsGate.CaptionAddAfterChanged -= CaptionAddAfterChangedHandler;
                _captionsGate.ClearAllCaptions -= ClearAllCaptionsHandler;
                _captionsGate.PlayStateChanged -= PlayStateChangedHandler;
                _captionsGate.CaptionDimensionsChanged -= CaptionDimensionsChangedHandler;
                _captionsGate.GateReady -= GateReadyHandler;
            }
            if (_toolManager != null)
            {
                _toolManager.ActiveToolChanged -= ActiveToolChangedHandler;
            }

            _hotkeyProvider.HotkeysChanged -= HotkeyProvider_HotkeysChanged;
            _editorInterop.ForceLostFocus -= EditorInterop_ForceLostFocus;
        }

        /// <summary>
        /// Re-raises the two properties that depend on list contents or neighbours, after any list
        /// change or list replacement.
        /// </summary>
        private void updatePropertiesForListChange()
        {
            OnPropertyChanged(nameof(CanMergeSelectedCaptionWithNext));
            OnPropertyChanged(nameof(AreCaptionsInList));
        }

        /// <summary>
        /// Sets each caption's display mode from the sync state. Playing highlights only the last
        /// caption and selects its media in the gate, and disables the rest; for example, with 3
        /// captions indexes 0 and 1 become Disabled and index 2 Highlighting. Paused makes all
        /// Simple. Stopped and any other state, Syncing included, make all Normal. An empty list
        /// does nothing.
        /// </summary>
        private void adjustCaptionModeForSyncState(CaptionSyncState syncState)
        {
            for (int i = 0; i < CaptionList.Count; i++)
            {
                var viewModel = CaptionList[i];
                switch (syncState)
                {
                    case CaptionSyncState.Playing:
                        if (i == CaptionList.Count - 1)
                        {
                            // The gate call sits inside the loop, so it runs once and only for the
                            // last caption.
                            _captionsGate.SelectCaptionMedia(viewModel.CaptionableMediaId);
                            viewModel.CaptionMode = CaptionMode.Highlighting;
                        }
                        else
                            viewModel.CaptionMode = CaptionMode.Disabled;
                        break;
                    case CaptionSyncState.Paused:
                        viewModel.CaptionMode = CaptionMode.Simple;
                        break;
                    case CaptionSyncState.Stopped:
                    default:
                        viewModel.CaptionMode = CaptionMode.Normal;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on every insert, remove, move and clear, so captions arriving mid-sync pick up the
        /// current mode.
        /// </summary>
        private void CaptionListChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
        {
            adjustCaptionModeForSyncState(CurrentSyncState);
            updatePropertiesForListChange();
        }

        /// <summary>
        /// Linear search by keyframe id that returns the first match. It returns null when no
        /// caption matches, so handlers given unknown ids can bail out or clear a selection.
        /// </summary>
        private CaptionViewModel CaptionWithId(ObjectId keyframeId)
        {
            var captions = CaptionList.Where(x => x.CaptionKeyframeId == keyframeId);
            if (captions == null || !captions.Any())
            {
                return null;
            }
            return captions.FirstOrDefault();
        }

        /// <summary>
        /// IsLooping is re-raised only when SetProperty reports an actual change.
        /// </summary>
        public CaptionsViewModel.LoopState CurrentLoopState
        {
            get
            {
                return _currentLoopState;
            }
            set
            {
                if (SetProperty(ref _currentLoopState, value, "CurrentLoopState"))
                {
                    OnPropertyChanged(nameof (IsLooping));
                }
            }
        }

        /// <summary>
        /// Request states count as not looping. Between a play request and the playing event,
        /// AddCaption and SelectCaption therefore neither set the restart flag nor suppress
        /// selection changes.
        /// </summary>
        public bool IsLooping
        {
            get { return CurrentLoopState == CaptionsViewModel.LoopState.Single || CurrentLoopState == CaptionsViewModel.LoopState.Repeat; }
        }

        public ObservableCollection<CaptionViewModel> CaptionList
        {
            get
            {
                return _captionList;
            }
            set
            {
                if (SetProperty(ref _captionList, value, "CaptionList"))
                {
                    updatePropertiesForListChange();
                }
            }
        }
      
        /// <summary>
        /// The popup needs a selection, the captions tool to be active, and sync not in the Playing
        /// state. The short-circuit keeps the tool manager from being queried when nothing is
        /// selected.
        /// </summary>
        public bool ShowCaptionPopup
        {
            get
            {
                return SelectedCaption != null && _toolManager.IsToolActive(ToolMode.CaptionsMode) && CurrentSyncState != CaptionSyncState.Playing;
            }
        }

        public bool HasAddAfterCaption
        {
            get
            {
                return AddAfterCaption != null;
            }
        }

        public bool AreCaptionsInList
        {
            get
            {
                return CaptionList.Count> 0;
            }
        }

        /// <summary>
        /// The gate decides whether a neighbour can be merged. This property is re-raised after
        /// list, selection, time, index and lock changes, since each can alter adjacency or
        /// editability.
        /// </summary>
        public bool CanMergeSelectedCaptionWithNext
        {
            get
            {
                return SelectedCaption != null
                    && _captionsGate.CanMergeWithNextCaption(SelectedCaption.CaptionableMediaId, SelectedCaption.CaptionKeyframeId);
            }
        }

        /// <summary>
        /// Read from the syncer on each access. Change notifications come from
        /// CaptionSyncStateChanged.
        /// </summary>
        public CaptionSyncState CurrentSyncState { get => _captionSyncer.CurrentSyncState; }

        /// <summary>
        /// True while the captions are being synced, when a click on a word splits its caption at
        /// the playhead; raised with CurrentSyncState.
        /// </summary>
        public bool IsSyncing
        {
            get { return CurrentSyncState == CaptionSyncState.Syncing; }
        }

        /// <summary>
        /// Updates local selection flags only and makes no gate call; gate-side selection arrives
        /// through CaptionSelectionChangedHandler. Assigning the same reference returns without
        /// notifying, and the old caption loses both IsSelected and FocusRichText before the new
        /// one is marked selected.
        /// </summary>
        public CaptionViewModel SelectedCaption
        {
            get
            {
                return _selectedCaption;
            }
            set
            {
                if (_selectedCaption==value)
                {
                    return;
                }
                if (_selectedCaption != null)
                {
                    _selectedCaption.FocusRichText = false;
                    _selectedCaption.IsSelected = false;
                }
                _selectedCaption = value;
                if (_selectedCaption != null)
                {
                    _selectedCaption.IsSelected = true;
                }
                OnPropertyChanged(nameof(SelectedCaption));
                OnPropertyChanged(nameof(ShowCaptionPopup));
                OnPropertyChanged(nameof(CanMergeSelectedCaptionWithNext));
                OnPropertyChanged(nameof(CanSplitSelectedCaption));
            }
        }

        /// <summary>
        /// Unlike SelectedCaption, this setter has no equality check, so it always resets flags and
        /// raises both notifications, even for the same value.
        /// </summary>
        public CaptionViewModel AddAfterCaption
        {
            get
            {
                return _addAfterCaption;
            }
            set
            {
                if (_addAfterCaption!=null)
                {
                    _addAfterCaption.AddAfter = false;
                }
                _addAfterCaption = value;
                if (_addAfterCaption!=null)
                {
                    _addAfterCaption.AddAfter = true;
                }
                OnPropertyChanged(nameof(AddAfterCaption));
                OnPropertyChanged(nameof(HasAddAfterCaption));
            }
        }

        public bool IsDraggingValidFile
        {
            get { return _isDraggingValidFile; }
            set { SetProperty(ref _isDraggingValidFile, value, "IsDraggingValidFile"); }
        }

        public System.Windows.Size CaptionDimensions
        {
            get { return _captionDimensions; }
            set { SetProperty(ref _captionDimensions, value, "CaptionDimensions"); }
        }

        public bool ShowSyncHoverTip
        {
            get { return _showSyncHoverTip; }
            set { SetProperty(ref _showSyncHoverTip, value, "ShowSyncHoverTip"); }
        }

        /// <summary>
        /// Combines the resource string with the current add-caption hotkey.
        /// HotkeyProvider_HotkeysChanged re-raises it.
        /// </summary>
        public string CaptionsTooltipText
            => _toolTipProvider.CombineWithHotkey(WPFElementsRes.Properties.Resources.IDS_Tooltip_Caption_AddNew, _hotkeyProvider.HotkeyAddCaption);

        public string SimpleCaptionsTooltipText
            => _toolTipProvider.CombineWithHotkey(WPFElementsRes.Properties.Resources.IDS_Tooltip_Simple_Caption_AddNew, _hotkeyProvider.HotkeyAddCaption);

        #region ICommand Members
        /// <summary>
        /// Adds a caption through the gate, then reads the gate's selected caption back into
        /// SelectedCaption and focuses its text. During an active loop it sets the restart flag and
        /// suppresses selection events raised by the add, so the loop is not stopped by them. If
        /// CaptionAdded has not yet inserted the new caption when the id is read back,
        /// CaptionWithId returns null and the selection is cleared.
        /// </summary>
        private void AddCaption()
        {
            if (IsLooping)
            {
                _restartLoop = true;
            }
            ValueRestorer.CallAction<bool>(ref _suppressSelectedCaptionChange, () =>
            {
                _suppressSelectedCaptionChange = IsLooping;
                _captionsGate?.AddCaption();
            });           
            SelectedCaption=CaptionWithId(_captionsGate.GetSelectedCaptionId());
            FocusSelectedCaption();
        }

        private ICommand _addCaptionCommand;
        public ICommand AddCaptionCommand
        {
            // Lazily created once. It can execute only while the captions-editing feature is
            // enabled.
            get { return _addCaptionCommand ?? (_addCaptionCommand = new RelayCommand(AddCaption, () => _featureManager.IsFeatureEnabled(FeatureName.CaptionsEditing.ToString()))); }
        }
        
        /// <summary>
        /// Ends the current control edit without cancelling it before moving. The edit is restarted
        /// only when a previous caption exists; at index 0 it stays ended.
        /// </summary>
        private void SelectPreviousCaption()
        {
            EndControlEdit(FreezeType.ImmersiveCT, false);
            if (SelectedCaption == null)
            {
                return;
            }
            int index = CaptionList.IndexOf(SelectedCaption);
            if (index != 0)
            {
                // SelectCaption goes through the gate, so SelectedCaption changes only when the
                // gate reports the new selection back.
                SelectCaption(CaptionList[index - 1]);
                StartControlEdit(FreezeType.ImmersiveCT);
            }
        }

        private ICommand _selectPreviousCaptionCommand;
        public ICommand SelectPreviousCaptionCommand
        {
            get { return _selectPreviousCaptionCommand ?? (_selectPreviousCaptionCommand = new RelayCommand(SelectPreviousCaption, () => SelectedCaption != null && CaptionList.IndexOf(SelectedCaption) != 0));}
        }

        /// <summary>
        /// True when a caption follows the selection. For example, with 3 captions, a selection at
        /// index 1 gives 1 &lt; 2, which is true, and at index 2 it is false.
        /// </summary>
        private bool CanSelectNextCaption
        {
            get { return SelectedCaption != null && CaptionList.IndexOf(SelectedCaption) < CaptionList.Count - 1; }
        }

        private void SelectNextCaption()
        {
            if (SelectedCaption == null)
            {
                return;
            }
            int index = CaptionList.IndexOf(SelectedCaption);
            if (index < CaptionList.Count - 1)
            {
                SelectCaption(CaptionList[index + 1]);
            }
        }

        private ICommand _selectNextCaptionCommand;
        public ICommand SelectNextCaptionCommand
        {
            get { return _selectNextCaptionCommand ?? (_selectNextCaptionCommand = new RelayCommand(SelectNextCaption, () => CanSelectNextCaption)); }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true when a next caption exists or when the
        /// selected caption is in Normal mode, which lets the add branch run from the last caption.
        /// </summary>
        private bool CanSelectNextOrAddCaption
        {
            get { return CanSelectNextCaption || SelectedCaption != null && SelectedCaption.CaptionMode == CaptionMode.Normal; }
        }

        /// <summary>
        /// Adds a caption when the selection is flagged AddAfter, and otherwise moves to the next
        /// caption if there is one. The control edit is ended first and restarted in every case,
        /// even when neither branch runs.
        /// </summary>
        private void SelectNextOrAddCaption()
        {
            EndControlEdit(FreezeType.ImmersiveCT, false);
            if (SelectedCaption != null && SelectedCaption.AddAfter)
            {
                AddCaption();
            }
            else if (CanSelectNextCaption)
            {
                SelectNextCaption();
            }
            StartControlEdit(FreezeType.ImmersiveCT);
        }

        private ICommand _selectNextOrAddCaptionCommand;
        public ICommand SelectNextOrAddCaptionCommand
        {
            get { return _selectNextOrAddCaptionCommand ?? (_selectNextOrAddCaptionCommand = new RelayCommand(SelectNextOrAddCaption, () => CanSelectNextOrAddCaption)); }
        }

        /// <summary>
        /// Assumes a selection exists. The command's can-execute check supplies that guard.
        /// </summary>
        private void MergeSelectedCaptionWithPrevious()
        {
            _captionsGate.MergeCaptionWithPrevious(SelectedCaption.CaptionableMediaId, SelectedCaption.CaptionKeyframeId);
        }

        private bool CanMergeSelectedCaptionWithPrevious
        {
            get { return SelectedCaption != null && _captionsGate.CanMergeWithPreviousCaption(SelectedCaption.CaptionableMediaId, SelectedCaption.CaptionKeyframeId); }
        }

        private ICommand _mergeSelectedCaptionWithPreviousCommand;
        public ICommand MergeSelectedCaptionWithPreviousCommand
        {
            get { return _mergeSelectedCaptionWithPreviousCommand ?? (_mergeSelectedCaptionWithPreviousCommand = new RelayCommand(MergeSelectedCaptionWithPrevious, () => CanMergeSelectedCaptionWithPrevious)); }
        }

        private void MergeSelectedCaptionWithNext()
        {
            _captionsGate.MergeCaptionWithNext(SelectedCaption.CaptionableMediaId, SelectedCaption.CaptionKeyframeId);
        }

        private ICommand _MergeSelectedCaptionWithNextCommand;
        public ICommand MergeSelectedCaptionWithNextCommand
        {
            get { return _MergeSelectedCaptionWithNextCommand ?? (_MergeSelectedCaptionWithNextCommand = new RelayCommand(MergeSelectedCaptionWithNext, () => CanMergeSelectedCaptionWithNext)); }
        }

        /// <summary>
        /// Only asks the player to stop. CurrentLoopState is reset later, in
        /// PlayStateChangedHandler, when the not-playing event arrives.
        /// </summary>
        private void StopLooping()
        {
            if (!IsLooping)
                return;
            if (_playerProvider.CanPlayPause())
            {
                _playerProvider.Stop();
            }
        }

        private ICommand _StopLoopingCommand;
        public ICommand StopLoopingCommand
        {
            // Always executable, since StopLooping itself does nothing when no loop is active.
            get { return _StopLoopingCommand ?? (_StopLoopingCommand = new RelayCommand(StopLooping, () => true)); }
        }

        /// <summary>
        /// Looping needs the caption popup condition (selection, captions tool, not Playing) and a
        /// player able to play or pause.
        /// </summary>
        private bool CanLoop()
        {
            return ShowCaptionPopup && _playerProvider.CanPlayPause();
        }

        /// <summary>
        /// Plays the selected caption's frame range once. The state is set to RequestSingle before
        /// Pause, so the not-playing event Pause may raise is ignored by PlayStateChangedHandler.
        /// The playing event later promotes the state to Single, and the end of playback returns it
        /// to None without a restart.
        /// </summary>
        private void StartSingleLoop()
        {
            if (!CanLoop())
            {
                ReusableDialog.ShowModal(new MessageBoxContent(_urlLauncherGate, WPFElementsRes.Properties.Resources.IDS_Unknown_Play_Error, MessageBoxImage.Hand, true));
                return;
            }
            // Must come before Pause and PlaySelection, because the play-state handler keys its
            // early return on the request state.
            CurrentLoopState = CaptionsViewModel.LoopState.RequestSingle;
            _playerProvider.Pause();
            _playerProvider.PlaySelection(SelectedCaption.Frame, SelectedCaption.EndFrame, true);
        }

        private ICommand _StartSingleLoopCommand;
        public ICommand StartSingleLoopCommand
        {
            get { return _StartSingleLoopCommand ?? (_StartSingleLoopCommand = new RelayCommand(StartSingleLoop, CanLoop)); }
        }

        /// <summary>
        /// Repeat variant of StartSingleLoop using RequestRepeat and LoopSelection, with caption
        /// text focused first. PlayStateChangedHandler also queues this method to restart a loop
        /// after the selection changes.
        /// </summary>
        private void StartLooping()
        {
            if (!CanLoop())
            {
                ReusableDialog.ShowModal(new MessageBoxContent(_urlLauncherGate, WPFElementsRes.Properties.Resources.IDS_Unknown_Play_Error, MessageBoxImage.Hand, true));
                return;
            }
            CurrentLoopState = CaptionsViewModel.LoopState.RequestRepeat;
            FocusSelectedCaption();
            _playerProvider.Pause();
            _playerProvider.LoopSelection(SelectedCaption.Frame, SelectedCaption.EndFrame);
        }

        /// <summary>
        /// Fails silently when looping is not possible, whereas StartLooping shows an error dialog
        /// in that case.
        /// </summary>
        private void ToggleLooping()
        {
            if (!CanLoop())
            {
                return;
            }
            if (!IsLooping)
            {
                StartLooping();
            }
            else
            {
                StopLooping();
            }
        }

        private ICommand _toggleLoopingCommand;
        public ICommand ToggleLoopingCommand
        {
            get { return _toggleLoopingCommand ?? (_toggleLoopingCommand = new RelayCommand(ToggleLooping, CanLoop)); }
        }

        /// <summary>
        /// Adds 15 to FullDuration, in whatever unit FullDuration uses. Any effect beyond the view
        /// model is left to CaptionViewModel.
        /// </summary>
        private void IncrementDuration()
        {
            if (SelectedCaption != null)
            {
                SelectedCaption.FullDuration += 15L;
            }
        }

        private ICommand _IncrementDurationCommand;
        public ICommand IncrementDurationCommand
        {
            // ShowCaptionPopup is checked first and requires a selection, so
            // SelectedCaption.CaptionMode is never read on null here.
            get { return _IncrementDurationCommand ?? (_IncrementDurationCommand = new RelayCommand(IncrementDuration, () => ShowCaptionPopup && SelectedCaption.CaptionMode == CaptionMode.Normal)); }
        }

        private void DecrementDuration()
        {
            if (SelectedCaption != null)
            {
                SelectedCaption.FullDuration -= 15L;
            }
        }

        private ICommand _DecrementDurationCommand;
        public ICommand DecrementDurationCommand
        {
            get { return _DecrementDurationCommand ?? (_DecrementDurationCommand = new RelayCommand(DecrementDuration, () => ShowCaptionPopup && SelectedCaption.CaptionMode == CaptionMode.Normal)); }
        }

        /// <summary>
        /// Asks where sync should start. The playhead option is enabled only when
        /// allowStartAtPlayhead is true, while the beginning option is always enabled. Cancelling
        /// returns None, and otherwise the chosen option's Data is cast back to SyncCaptionsStart.
        /// </summary>
        private SyncCaptionsStart showSyncStartDialog(bool allowStartAtPlayhead)
        {
            var dialog = new CommandDialog(
                WPFElementsRes.Properties.Resources.IDS_Caption_Sync_Dialog_Header,
                WPFElementsRes.Properties.Resources.IDS_Caption_Sync_Dialog_Caption,
                string.Empty,
                new List<WPFCommonFiles.ViewModel.CommandOption>()
                {
                    new WPFCommonFiles.ViewModel.CommandOption()
                    {
                        Caption =WPFElementsRes.Properties.Resources.IDS_Caption_Sync_Dialog_Playhead,
                        Instruction =WPFElementsRes.Properties.Resources.IDS_Caption_Sync_Dialog_Playhead_Instruction,
                        Enabled = allowStartAtPlayhead,
                        Data =SyncCaptionsStart.StartAtPlayhead
                    },
                    new WPFCommonFiles.ViewModel.CommandOption()
                    {
                        Caption =WPFElementsRes.Properties.Resources.IDS_Caption_Sync_Dialog_Beginning,
                        Instruction =WPFElementsRes.Properties.Resources.IDS_Caption_Sync_Dialog_Beginning_Instruction,
                        Enabled = true,
                        Data =SyncCaptionsStart.StartAtBeginning
                    }
                });

            if (!ReusableDialog.ShowModal(dialog))
                return SyncCaptionsStart.None;

            return (SyncCaptionsStart)dialog.SelectedCommandData;
        }

        /// <summary>
        /// Sync needs at least one caption and the syncer's permission to start.
        /// </summary>
        private bool CanSync()
        {
            return AreCaptionsInList && _captionSyncer.CanStart();
        }

        /// <summary>
        /// The optional tip dialog comes first, and its show-again choice is saved even when it is
        /// cancelled. With more than one caption the start-point dialog follows; for example, with
        /// exactly 1 caption sync starts at the beginning without asking. The method then shows the
        /// captions tool, has the gate combine captions past the start point, shows the hover tip
        /// and starts the syncer.
        /// </summary>
        private void SyncCaptions()
        {
            if (!CanSync())
                return;

            if (_editorConfig.GeneralConfig.ShowSyncCaptionsTip)
            {
                var dialog = new SyncCaptionsTipDialog(_programInfoGate);

                var result = ReusableDialog.ShowModal(dialog);

                _editorConfig.GeneralConfig.ShowSyncCaptionsTip = dialog.ShowTipAgain();

                if (!result)
                    return;
            }

            var startAt = SyncCaptionsStart.StartAtBeginning;
            if (CaptionList.Count > 1)
            {
                // The playhead option is offered only when the gate reports captions past the
                // playhead.
                startAt = showSyncStartDialog(_captionsGate.AreThereCaptionsPastPlayhead());

                if (startAt == SyncCaptionsStart.None)
                {
                    return;
                }
            }

            _toolManager.ShowToolMode(ToolMode.CaptionsMode);

            // Called with true here, whereas ResumeSync passes StartAtPlayhead with false.
            _captionsGate.CombineAllCaptionsPastOption(startAt, true);

            // The hover tip stays on until SplitTextAtPlayhead or MoveStartOfCaptionToPlayhead
            // turns it off.
            ShowSyncHoverTip = true;

            _captionSyncer.Start();
        }

        private ICommand _SyncCaptionsCommand;
        public ICommand SyncCaptionsCommand 
        { 
            get { return _SyncCaptionsCommand ?? (_SyncCaptionsCommand = new RelayCommand(SyncCaptions, CanSync)); } 
        }

        private bool CanPauseSync()
        {
            return _captionSyncer.CanPause();
        }

        private void PauseSync()
        {
            if (!CanPauseSync())
                return;

            _captionSyncer.Pause();
        }

        private ICommand _pauseSyncCommand;
        public ICommand PauseSyncCommand
        {
            get { return _pauseSyncCommand ?? (_pauseSyncCommand = new RelayCommand(PauseSync, CanPauseSync)); }
        }

        private bool CanResumeSync()
        {
            return _captionSyncer.CanResume();
        }

        /// <summary>
        /// Before resuming, captions past the playhead are combined with the false flag, then the
        /// syncer resumes.
        /// </summary>
        private void ResumeSync()
        {
            if (!CanResumeSync())
                return;

            _captionsGate.CombineAllCaptionsPastOption(SyncCaptionsStart.StartAtPlayhead, false);

            _captionSyncer.Resume();
        }

        private ICommand _resumeSyncCommand;
        public ICommand ResumeSyncCommand
        {
            get { return _resumeSyncCommand ?? (_resumeSyncCommand = new RelayCommand(ResumeSync, CanResumeSync)); }
        }

        private bool CanStopSync()
        {
            return _captionSyncer.CanStop();
        }

        /// <summary>
        /// Public so callers outside the panel can end sync. It does nothing when the syncer
        /// reports it cannot stop.
        /// </summary>
        public void StopSync()
        {
            if (!CanStopSync())
                return;

            _captionSyncer.Stop();
        }

        private ICommand _stopSyncCommand;
        public ICommand StopSyncCommand
        {
            get { return _stopSyncCommand ?? (_stopSyncCommand = new RelayCommand(StopSync, CanStopSync)); }
        }

        /// <summary>
        /// An empty or null path from the helper ends the export silently. A false result from the
        /// gate shows an error dialog owned by the main window.
        /// </summary>
        private void ExportCaptions()
        {
            var savePath = CaptionHelper.GetExportFilePath(_editorConfig, _programInfoGate.GetProjectFolder());

            if (string.IsNullOrEmpty(savePath))
            {
                return;
            }

            if (!_captionsGate.ExportCaptions(savePath))
            {
                var dialog = new ReusableDialog(new MessageBoxContent(WPFElementsRes.Properties.Resources.IDS_Caption_Export_Error, MessageBoxImage.Hand));
                dialog.Owner = Application.Current.MainWindow;
                dialog.ShowDialog();
            }
        }

        private ICommand _ExportCaptionsCommand;
        public ICommand ExportCaptionsCommand
        {
            // Enabled while the list holds any caption.
            get { return _ExportCaptionsCommand ?? (_ExportCaptionsCommand = new RelayCommand(() => { ExportCaptions(); }, () => CaptionList.Any())); }
        }

        /// <summary>
        /// May first show the improve-speech dialog, and cancelling it aborts the whole action. The
        /// option defaults to EntireTimeline, and the user is asked only when audio media is
        /// selected.
        /// </summary>
        private void ApplySpeechToText()
        {
            if (_speechToTextGate.CanShowImproveSpeechToText() && _editorConfig.GeneralConfig.ShowImproveSpeechToTextTip)
            {
                if (!ShowImproveSpeechToTextDialog(false))
                    return;
            }

            var option = SpeechToTextOption.EntireTimeline;
            if (_speechToTextGate.HasSelectedAudioMedia())
            {
                option = SpeechToTextDialog.ShowDialog();
            }
            _speechToTextGate.ApplySpeechToText(option);
        }

        private bool CanApplySpeechToText()
        {
            // Both the gate's readiness and its own permission check must pass.
            return _speechToTextGate.IsReady && _speechToTextGate.CanApplySpeechToText();
        }

        private ICommand _ApplySpeechToTextCommand;
        public ICommand ApplySpeechToTextCommand
        {
            get { return _ApplySpeechToTextCommand ?? (_ApplySpeechToTextCommand = new RelayCommand(ApplySpeechToText, CanApplySpeechToText)); }
        }

        private void ShowSpeechProperties()
        {
            _speechToTextGate.ShowSpeechProperties();
        }

        private ICommand _SpeechPropertiesCommand;
        public ICommand SpeechPropertiesCommand
        {
            get { return _SpeechPropertiesCommand ?? (_SpeechPropertiesCommand = new RelayCommand(ShowSpeechProperties, () => _speechToTextGate.IsSpeechEngineReady())); }
        }

        /// <summary>
        /// From the menu (fromMenu true) the dialog shows an OK button with no secondary button or
        /// don't-show-again box, and the stored preference is left unchanged. Otherwise it shows
        /// Continue plus both controls, and the preference is saved from the dialog. Returns the
        /// dialog's result.
        /// </summary>
        private bool ShowImproveSpeechToTextDialog(bool fromMenu)
        {
            var improveSpeechToTextViewModel = new ImproveSpeechToTextDialogViewModel(_editorConfig, _speechToTextGate);
            improveSpeechToTextViewModel.ShowSecondaryActionButton = !fromMenu;
            improveSpeechToTextViewModel.ShowDontShowAgainCheckbox = !fromMenu;
            improveSpeechToTextViewModel.PrimaryButtonText = fromMenu ? WPFElementsRes.Properties.Resources.IDS_OK : WPFElementsRes.Properties.Resources.IDS_Continue;
            var dialog = new ImproveSpeechToTextDialog(improveSpeechToTextViewModel);
            var result = ReusableDialog.ShowModal(dialog);
            if (!fromMenu)
                _editorConfig.GeneralConfig.ShowImproveSpeechToTextTip = dialog.ShowTipAgain();

            return result;
        }

        /// <summary>
        /// If the engine cannot show the improve UI, a not-supported message is shown and nothing
        /// else happens.
        /// </summary>
        private void ImproveSpeechToText()
        {
            if (!_speechToTextGate.CanShowImproveSpeechToText())
            {
                var message = new MessageBoxContent(WPFElementsRes.Properties.Resources.IDS_Speech_Engine_UI_Not_Supported, MessageBoxImage.Hand);
                ReusableDialog.ShowModal(message);
                return;
            }

            ShowImproveSpeechToTextDialog(true);
        }

        private ICommand _ImproveSpeechToTextCommand;
        public ICommand ImproveSpeechToTextCommand
        {
            get { return _ImproveSpeechToTextCommand ?? (_ImproveSpeechToTextCommand = new RelayCommand(ImproveSpeechToText, () => _speechToTextGate.IsSpeechEngineReady())); }
        }

        private void DeleteAllCaptions()
        {
            _captionsGate.DeleteAllCaptions();
        }

        /// <summary>
        /// True when at least one caption is editable, that is, unlocked.
        /// </summary>
        private bool CanDeleteAllCaptions
        {
            get { return CaptionList.Any(x => x.IsEditable); }
        }

        private ICommand _deleteAllCaptionsCommand;
        public ICommand DeleteAllCaptionsCommand
        {
            get { return _deleteAllCaptionsCommand ?? (_deleteAllCaptionsCommand = new RelayCommand(DeleteAllCaptions, () => CanDeleteAllCaptions)); }
        }

        /// <summary>
        /// Starts in the remembered import folder if it still exists, otherwise in the project
        /// folder. The folder is remembered before importing, so it is kept even if the import
        /// fails.
        /// </summary>
        private void PromptAndImportCaptions()
        {
            var dialog = new OpenFileDialog
            {
                Title = WPFElementsRes.Properties.Resources.IDS_Caption_Import_Title,
                Filter = WPFElementsRes.Properties.Resources.IDS_Caption_Import_Filter,
                InitialDirectory = Directory.Exists(_editorConfig.GeneralConfig.MRUCaptionImportPath) ? _editorConfig.GeneralConfig.MRUCaptionImportPath : _programInfoGate.GetProjectFolder()
            };

            var result = dialog.ShowDialog();
            if (result != true)
            {
                return;
            }

            _editorConfig.GeneralConfig.MRUCaptionImportPath = Path.GetDirectoryName(dialog.FileName);

            ImportCaptionsFromFile(dialog.FileName);
        }

        /// <summary>
        /// Public entry point for importing a given file. An empty path does nothing, and the wait
        /// cursor covers the import call. A false result and any exception are both treated as
        /// failure and show a warning; success switches to the captions tool.
        /// </summary>
        public void ImportCaptionsFromFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            bool failure = false;
            try
            {
                using (new DisposableOverrideCursor(Cursors.Wait))
                {
                    failure = !_captionsGate.ImportCaptions(filePath);
                }
            }
            catch
            {
                failure = true;
            }

            if (failure)
            {
                var dialog = new ReusableDialog(new MessageBoxContent(WPFElementsRes.Properties.Resources.IDS_Caption_Import_Error, MessageBoxImage.Exclamation));
                dialog.Owner = Application.Current.MainWindow;
                dialog.ShowDialog();
            }
            else
            {
                _toolManager.ShowToolMode(ToolMode.CaptionsMode);
            }
        }
        
        private ICommand _importCaptionsCommand;
        public ICommand ImportCaptionsCommand
        {
            get { return _importCaptionsCommand ?? (_importCaptionsCommand = new RelayCommand(PromptAndImportCaptions, () => _featureManager.IsFeatureEnabled(FeatureName.CaptionsEditing.ToString()))); }
        }

        /// <summary>
        /// Passes the caption's current rich text together with its ids. The command allows this
        /// only when CanSplitSelectedCaption is true.
        /// </summary>
        private void SplitCurrentCaption()
        {
            _captionsGate.SplitCaption(SelectedCaption.CaptionableMediaId, SelectedCaption.CaptionKeyframeId, SelectedCaption.RichText);
        }

        /// <summary>
        /// A split needs a visible duration above 1. For example, a duration of 1 cannot be split
        /// and a duration of 2 can.
        /// </summary>
        public bool CanSplitSelectedCaption { get { return SelectedCaption != null && SelectedCaption.VisibleDuration > 1; } }

        private ICommand _SplitCurrentCaptionCommand;
        public ICommand SplitCurrentCaptionCommand
        {
            get { return _SplitCurrentCaptionCommand ?? (_SplitCurrentCaptionCommand = new RelayCommand(() => { SplitCurrentCaption(); }, () => CanSplitSelectedCaption)); }
        }

        /// <summary>
        /// Trims the word first. The command's can-execute rejects null, empty and whitespace-only
        /// text.
        /// </summary>
        private void AddWordToSpeechDictionary(string text)
        {
            _speechToTextGate.AddWordToSpeechDictionary(text.Trim());
        }

        private bool CanAddWordToSpeechDictionary(string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        private ICommand _AddWordToSpeechDictionaryCommand;
        public ICommand AddWordToSpeechDictionaryCommand
        {
            get { return _AddWordToSpeechDictionaryCommand ?? (_AddWordToSpeechDictionaryCommand = new RelayCommand<string>(AddWordToSpeechDictionary, CanAddWordToSpeechDictionary)); }
        }

        #endregion

        #region CaptionsGate Handlers

        /// <summary>
        /// Inserts at the gate's index, so that index must lie within 0 to Count or Insert throws.
        /// A locked caption is created non-editable, and the insert raises CollectionChanged, which
        /// applies the current sync mode.
        /// </summary>
        public void CaptionAddedHandler(object sender, CaptionAddedUIEventArgs args)
        {
            CaptionList.Insert(args.Index, new CaptionViewModel(this, _captionsGate)
            {
                CaptionableMediaId = args.CaptionableMediaId,
                CaptionKeyframeId = args.CaptionKeyframeId,
                Frame = args.Frame,
                EndFrame = args.EndFrame,
                RichText = args.RichText,
                SplitIndex = args.SplitIndex,
                IsEditable = !args.IsLocked,
                FullDuration = args.FullDuration
            });
        }

        /// <summary>
        /// Unknown ids are ignored. The selection is cleared before removal so the removed caption
        /// drops its IsSelected and FocusRichText flags.
        /// </summary>
        public void CaptionRemovedHandler(object sender, CaptionUIEventArgs args)
        {
            var viewModel = CaptionWithId(args.CaptionKeyframeId);
            if (viewModel == null)
            {
                return;
            }
            if (viewModel == SelectedCaption)
            {
                SelectedCaption = null;
            }
            CaptionList.Remove(viewModel);
        }

        /// <summary>
        /// The split index is replaced along with the text, since it belongs to that text.
        /// </summary>
        public void CaptionTextChangedHandler(object sender, CaptionTextChangedUIEventArgs args)
        {
            var viewModel = CaptionWithId(args.CaptionKeyframeId);
            if (viewModel == null)
            {
                return;
            }
            viewModel.RichText = args.RichText;
            viewModel.SplitIndex = args.SplitIndex;
        }

        /// <summary>
        /// Timing changes can alter whether the selection may merge with the next caption or be
        /// split, so both are re-raised.
        /// </summary>
        public void CaptionTimeChangedHandler(object sender, CaptionTimeChangedUIEventArgs args)
        {
            var viewModel = CaptionWithId(args.CaptionKeyframeId);
            if (viewModel == null)
            {
                return;
            }
            viewModel.Frame = args.Frame;
            viewModel.EndFrame = args.EndFrame;
            viewModel.FullDuration = args.FullDuration;
            OnPropertyChanged(nameof(CanMergeSelectedCaptionWithNext));
            OnPropertyChanged(nameof(CanSplitSelectedCaption));
        }

        /// <summary>
        /// Moves the caption from its current position to the gate's index. Move raises
        /// CollectionChanged, which re-applies modes; in Playing state that also changes which
        /// caption is last.
        /// </summary>
        public void CaptionIndexChangedHandler(object sender, CaptionIndexChangedUIEventArgs args)
        {
            var viewModel = CaptionWithId(args.CaptionKeyframeId);
            if (viewModel == null)
            {
                return;
            }
            CaptionList.Move(CaptionList.IndexOf(viewModel), args.Index);
            OnPropertyChanged(nameof(CanMergeSelectedCaptionWithNext));
        }

        /// <summary>
        /// Ignores a change to the caption already selected, and any change while selection is
        /// suppressed. During an active loop, control-misfire updates are ignored and any other
        /// change stops the loop before selecting. An id not in the list clears the selection.
        /// </summary>
        public void CaptionSelectionChangedHandler(object sender, CaptionSelectionChangedUIEventArgs args)
        {
            var id = SelectedCaption?.CaptionKeyframeId;
            if (id == args.CaptionKeyframeId)
            {
                return;
            }
            if (_suppressSelectedCaptionChange)
            {
                return;
            }

            if (IsLooping)
            {
                if (args.CaptionSelectionUpdateType == CaptionSelectionUpdateType.ControlMisfire)
                {
                    // WOR-2128: CaptionSelectionHandler fired as a result of auto-filled text. 
                    // This is extraneous, and it has no intention of changing the selected caption.
                    return;
                }
                // This only requests a stop; the loop state resets when the not-playing event
                // arrives.
                StopLooping();
            }
            SelectedCaption = CaptionWithId(args.CaptionKeyframeId);
        }

        /// <summary>
        /// Locking the selected caption deselects it, while unlocking leaves the selection as it
        /// is. The editable flag is then updated even when the caption was not selected.
        /// </summary>
        public void CaptionLockedChangedHandler(object sender, CaptionLockedChangedUIEventArgs args)
        {
            var id = SelectedCaption?.CaptionKeyframeId;
            if (id == args.CaptionKeyframeId && args.IsLocked)
            {
                SelectedCaption = null;
            }
            var viewModel = CaptionWithId(args.CaptionKeyframeId);
            if (viewModel == null)
            {
                return;
            }
            viewModel.IsEditable = !args.IsLocked;
            OnPropertyChanged(nameof(CanMergeSelectedCaptionWithNext));
        }

        /// <summary>
        /// Returns early when the flagged caption is already the one given. Otherwise the flag
        /// moves, and an unknown id clears it.
        /// </summary>
        public void CaptionAddAfterChangedHandler(object sender, CaptionUIEventArgs args)
        {
            var id = AddAfterCaption?.CaptionKeyframeId;
            if (id == args.CaptionKeyframeId)
            {
                return;
            }
            AddAfterCaption = CaptionWithId(args.CaptionKeyframeId);
        }

        /// <summary>
        /// Selection and the add-after flag are cleared before the list so the departing captions
        /// have their flags reset.
        /// </summary>
        public void ClearAllCaptionsHandler(object sender, EventArgs args)
        {
            SelectedCaption = null;
            AddAfterCaption = null;
            CaptionList.Clear();
        }

        /// <summary>
        /// The gate updates selection and add-after only while the captions tool is active. The
        /// popup visibility depends on the tool too, so it is re-raised.
        /// </summary>
        public void ActiveToolChangedHandler(object sender, ToolChangeEventArgs args)
        {
            _captionsGate.SetShouldUpdateSelectionAndAddAfter(_toolManager.IsToolActive(ToolMode.CaptionsMode));
            OnPropertyChanged(nameof(ShowCaptionPopup));
        }

        #endregion

        #region IFocusReporter Members

        /// <summary>
        /// Asks the gate on every read; nothing is cached.
        /// </summary>
        public bool IsUIUpdating
        {
            get { return _captionsGate.IsUIUpdating(); }
        }

        #endregion

        /// <summary>
        /// Runs the action at once on the UI thread. From any other thread it is queued with
        /// BeginInvoke and runs later, not before this method returns.
        /// </summary>
        private static void InvokeIfNecessary(Action action)
        {
            if (Thread.CurrentThread == Application.Current.Dispatcher.Thread)
            {
                action();
            }
            else
            {
                Application.Current.Dispatcher.BeginInvoke(action);
            }
        }

        /// <summary>
        /// Re-modes every caption for the new sync state and re-raises the three properties derived
        /// from it.
        /// </summary>
        private void CaptionSyncStateChanged(object sender, CaptionSyncStateChangedEventArgs e)
        {
            adjustCaptionModeForSyncState(e.SyncState);
            OnPropertyChanged(nameof(CurrentSyncState));
            OnPropertyChanged(nameof(IsSyncing));
            OnPropertyChanged(nameof(ShowCaptionPopup));
        }

        /// <summary>
        /// Loop state machine. In a request state, a playing event promotes RequestSingle to Single
        /// or RequestRepeat to Repeat, and a not-playing event is ignored so the Pause issued
        /// before playback cannot end the request. When an active loop reports not playing, the
        /// state becomes None, selection is re-read from the gate unless suppressed, and a Repeat
        /// loop is queued to restart if the restart flag was set. Example: RequestRepeat, then
        /// playing gives Repeat; a caption is selected, setting the restart flag; not playing then
        /// gives None, and StartLooping is queued.
        /// </summary>
        private void PlayStateChangedHandler(object sender, TimelinePlayStateEventArgs e)
        {
            if (CurrentLoopState == CaptionsViewModel.LoopState.RequestSingle || CurrentLoopState == CaptionsViewModel.LoopState.RequestRepeat)
            {
                if (e.IsPlaying)
                {

                    InvokeIfNecessary(delegate
                    {
                        CurrentLoopState = CurrentLoopState == CaptionsViewModel.LoopState.RequestSingle ? CaptionsViewModel.LoopState.Single : CaptionsViewModel.LoopState.Repeat;
                    }
                    );
                    return;
                }
                return; //WOR-2119: Do not update to non-looping states if we have not yet finished execution of PlaySelection/LoopSelection.
            }
            if (IsLooping && !e.IsPlaying)
            {
                InvokeIfNecessary(delegate
                {
                    // The previous state is captured before the reset, because only a Repeat loop
                    // is restarted.
                    CaptionsViewModel.LoopState loopStateToRestart = CurrentLoopState;

                    CurrentLoopState = CaptionsViewModel.LoopState.None;

                    if (!_suppressSelectedCaptionChange)
                    {
                        SelectedCaption = CaptionWithId(_captionsGate.GetSelectedCaptionId());
                    }

                    if (_restartLoop)
                    {
                        if (loopStateToRestart == CaptionsViewModel.LoopState.Repeat)
                        {
                            // Queued rather than called directly, so StartLooping runs after this
                            // handler and re-checks CanLoop against the updated selection.
                            Application.Current.Dispatcher.BeginInvoke(new Action(StartLooping));
                        }
                        _restartLoop = false;
                    }
                }
                );
            }
        }

        /// <summary>
        /// Stores the size the gate reports.
        /// </summary>
        public void CaptionDimensionsChangedHandler(object sender, CaptionDimensionsChangedEventArgs args)
        {
            CaptionDimensions = args.Size;
        }

        /// <summary>
        /// The font list is filled only after the gate reports it is ready.
        /// </summary>
        private void GateReadyHandler(object sender, EventArgs e)
        {
            CaptionsFontManager.PopulateFontList();
        }

        /// <summary>
        /// Both tooltip texts include the add-caption hotkey, so both are re-raised.
        /// </summary>
        private void HotkeyProvider_HotkeysChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(CaptionsTooltipText));
            OnPropertyChanged(nameof(SimpleCaptionsTooltipText));
        }

        /// <summary>
        /// Captions are deselected only when focus is forced off the window handle the interop
        /// reports as its canvas.
        /// </summary>
        private void EditorInterop_ForceLostFocus(object sender, ForceLostFocusEventArgs e)
        {
            if (e.Hwnd == _editorInterop.GetCanvasObject())
                DeselectCaptions();
        }

        public void FocusSelectedCaption()
        {
            if (SelectedCaption != null)
            {
                SelectedCaption.FocusRichText = true;
            }
        }

        /// <summary>
        /// Selection goes through the gate: first the caption's media is selected, then the
        /// playhead moves to the caption's start. During an active loop the restart flag is set and
        /// selection events from the media selection are suppressed, so a Repeat loop restarts on
        /// the new caption once playback stops.
        /// </summary>
        public void SelectCaption(CaptionViewModel captionToSelect)
        {
            if (IsLooping)
            {
                _restartLoop = true;
            }
            ValueRestorer.CallAction<bool>(ref _suppressSelectedCaptionChange, () =>
            {
                _suppressSelectedCaptionChange = IsLooping;
                _captionsGate.SelectCaptionMedia(captionToSelect.CaptionableMediaId);
            });
            _captionsGate.MovePlayheadToCaptionStart(captionToSelect.CaptionableMediaId, captionToSelect.CaptionKeyframeId);
        }

        /// <summary>
        /// Ends the control edit without cancelling and asks the gate to deselect the media.
        /// SelectedCaption itself is not cleared here.
        /// </summary>
        public void DeselectCaptions()
        {
            if (SelectedCaption != null)
            {
                EndControlEdit(FreezeType.ImmersiveCT, false);
                _captionsGate.DeselectCaption(SelectedCaption.CaptionableMediaId);
            }
        }

        #region ICaptionsViewModelGate Members

        /// <summary>
        /// Forwards the caption's ids to the gate; the selection is left unchanged.
        /// </summary>
        public void MovePlayheadToStartOfCaption(CaptionViewModel caption)
        {
            _captionsGate.MovePlayheadToCaptionStart(caption.CaptionableMediaId, caption.CaptionKeyframeId);
        }

        public void SplitText(CaptionViewModel caption, int splitIndex)
        {
            _captionsGate.SplitText(caption.CaptionableMediaId, caption.CaptionKeyframeId, splitIndex);
        }

        /// <summary>
        /// Splitting at the playhead during sync hides the sync hover tip first.
        /// </summary>
        public void SplitTextAtPlayhead(CaptionViewModel caption, int splitIndex)
        {
            ShowSyncHoverTip = false;
            _captionsGate.SplitTextAtPlayhead(caption.CaptionableMediaId, caption.CaptionKeyframeId, splitIndex);
        }

        /// <summary>
        /// Like SplitTextAtPlayhead, this hides the hover tip before calling the gate.
        /// </summary>
        public void MoveStartOfCaptionToPlayhead(CaptionViewModel caption)
        {
            ShowSyncHoverTip = false;
            _captionsGate.MoveStartOfCaptionToPlayhead(caption.CaptionableMediaId, caption.CaptionKeyframeId);
        }

        public void ChangeCaptionDuration(ObjectId captionableMediaId, ObjectId captionKeyframeId, long duration)
        {
            _captionsGate.ChangeCaptionDuration(captionableMediaId, captionKeyframeId, duration);
        }

        #endregion

        #region ITimelineEditMode Members

        /// <summary>
        /// Does nothing until the gate is ready. EndControlEdit follows the same rule, so start and
        /// end calls made before readiness are both dropped.
        /// </summary>
        public void StartControlEdit(FreezeType freezeType)
        {
            if (_captionsGate.IsReady)
            {
                _captionsGate.StartControlEdit(freezeType);
            }
        }

        public void EndControlEdit(FreezeType freezeType, bool cancel)
        {
            if (_captionsGate.IsReady)
            {
                _captionsGate.EndControlEdit(freezeType, cancel);
            }
        }

        #region ITextWrapper Members

        /// <summary>
        /// Delegates to the gate. splitIndex is passed by reference, so the gate's value replaces
        /// the caller's.
        /// </summary>
        public int[] WordWrapIndexes(RichText richText, ref int splitIndex)
        {
            return _captionsGate.WordWrapIndexes(richText, ref splitIndex);
        }

        #endregion

        /// <summary>
        /// Request values mean playback of a caption's range has been asked for but playing has not
        /// yet been reported. Single and Repeat are the active loops counted by IsLooping.
        /// </summary>
        public enum LoopState
        {
            None,
            RequestSingle,
            RequestRepeat,
            Single,
            Repeat
        }
        #endregion
    }
}
