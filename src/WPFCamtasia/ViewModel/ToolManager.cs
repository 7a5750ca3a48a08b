using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using WPFCamtasia.Library;
using WPFCommonFiles;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.Library;
using WPFElementsRes.Properties;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using WPFTimeline.Interfaces;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using WPFCamtasia.MediaBin;

namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// Main ViewModel that holds all the tools, sub-tools and editors
    /// </summary>
    public class ToolManager : ViewModelBase, IToolManager
    {
        private ObservableCollection<ToolViewModel> _tools;
        private ToolViewModel _currentTool;
        private ToolViewModel _currentMoreButton;
        private int _currentLibraryMediaBinTabIndex;
        private ICommand _toolButtonClickCommand;

        #region ctor
        public ToolManager(ITimelineContainer timelineContainer,
                           IDragState dragState,
                           IMainWindowCommandProvider mainWindowCommandProvider,
                           IEditorInterop editorInterop,
                           EditorConfig config,
                           IFeatureManager featureManager,
                           IEnabledState enabledState,
                           IHotkeyProvider hotkeyProvider,
                           IToolTipProvider toolTipProvider)
        {
            _featureManager = featureManager;

            // Create the sub component ViewModels
            SplashScreenHelper.ShowText(SplashMessage.LoadingCalloutManager);
            CalloutManager = new CalloutManager(editorInterop);

            SplashScreenHelper.ShowText(SplashMessage.LoadingTransitionManager);
            TransitionManager = new TransitionManager(editorInterop, config);

            SplashScreenHelper.ShowText(SplashMessage.LoadingMediaBinViewModel);
            MediaBinVM = new MediaBinViewModel(editorInterop, dragState, this, config, mainWindowCommandProvider, enabledState);

            SplashScreenHelper.ShowText(SplashMessage.LoadingLibraryViewModel);
            //switch between new and old library at the construction
            if (this.IsRemarkableLibraryEnabled())
            {
                LibraryVM = new RemarkableLibraryViewModel(editorInterop, dragState, this, config);
            }
            else
            {
                LibraryVM = new LibraryViewModel(editorInterop, dragState, this, config);
            }

            SplashScreenHelper.ShowText(SplashMessage.LoadingZoomPanViewModel);
            ZoomPanTabVM = new ZoomPanTabViewModel(editorInterop);

            SplashScreenHelper.ShowText(SplashMessage.LoadingNarrationManager);
            NarrationVM = new NarrationViewModel(editorInterop, enabledState, editorInterop);

            SplashScreenHelper.ShowText(SplashMessage.LoadingEffectsManager);
            ToolPanelEffectsManager = new ToolPanelEffectsManager(timelineContainer.GetTimelineViewModel(), editorInterop);

            SplashScreenHelper.ShowText(SplashMessage.LoadingAnimationsManager);
            ToolPanelAnimationsManager = new ToolPanelAnimationsManager(timelineContainer.GetTimelineViewModel(), editorInterop);

            SplashScreenHelper.ShowText(SplashMessage.LoadingBehaviorManager);
            BehaviorManager = new BehaviorManager(timelineContainer.GetTimelineViewModel(), editorInterop, config);

            SplashScreenHelper.ShowText(SplashMessage.LoadingCaptionsVM);
            CaptionsVM = new CaptionsViewModel(editorInterop, featureManager, editorInterop, this, config, enabledState, hotkeyProvider, toolTipProvider);

            MainWindowCommandProvider = mainWindowCommandProvider;
            _editorInterop = editorInterop;
            _editorConfig = config;

            // Listen for feature changes: this currently only supports changes to the captions feature
            _featureManager.UpdateFeature += UpdateFeature;
            EnabledState = enabledState;
        }


        #endregion

        public bool IsRemarkableLibraryEnabled()
        {
            // Features are looked up by the enum member's name as a string.
            return _featureManager.IsFeatureEnabled(FeatureName.RemarkableLibrary.ToString());
        }

        private IEditorInterop _editorInterop { get; set; }
        private IFeatureManager _featureManager { get; set; }
        private EditorConfig _editorConfig { get; set; }

        public IEnabledState EnabledState { get; private set; }

        #region public ToolManager Properties

        /// <summary>
        /// File scope for editing the current callout
        /// </summary>
        public CalloutManager CalloutManager { get; private set; }

        /// <summary>
        /// File scope for editing the current transition
        /// </summary>
        public TransitionManager TransitionManager { get; private set; }

        /// <summary>
        /// File scope for editing the current Behavior
        /// </summary>
        public BehaviorManager BehaviorManager { get; private set; }

        /// <summary>
        /// File scope for recording and editing the current narration
        /// </summary>
        public NarrationViewModel NarrationVM { get; private set; }

        /// <summary>
        /// ViewModel for the Media Bin Panel
        /// </summary>
        public MediaBinViewModel MediaBinVM { get; private set; }

        /// <summary>
        /// ViewModel for the Library Panel
        /// </summary>
        public LibraryViewModelBase LibraryVM { get; private set; }

        /// <summary>
        /// ViewModel for the "Pan and Zoom" tab in the "Animations" Tab and DragTarget for inserting Pan and Zoom effects
        /// </summary>
        public ZoomPanTabViewModel ZoomPanTabVM { get; private set; }

        /// <summary>
        /// ViewModel for the visual and audio effects in the "Effects" tab and DragTarget for inserting those effects 
        /// </summary>
        public ToolPanelEffectsManager ToolPanelEffectsManager { get; private set; }

        /// <summary>
        /// ViewModel for the Animations in the "Animations" Tab and DragTarget for inserting those animations
        /// </summary>
        public ToolPanelAnimationsManager ToolPanelAnimationsManager { get; private set; }

        public CaptionsViewModel CaptionsVM { get; private set; }

        /// <summary>
        /// Gets a command provider for providing main window commands.
        /// </summary>
        public IMainWindowCommandProvider MainWindowCommandProvider { get; private set; }

        /// <summary>
        /// Observable collection to hold all the tools.
        /// </summary>
        public ObservableCollection<ToolViewModel> Tools
        {
            get { return _tools; }
            set
            {
                if (_tools == value)
                    return;

                _tools = value;
            }
        }

        /// <summary>
        /// Gets whether the library media bin panel is the active panel.
        /// </summary>
        public bool IsLibraryMediaBinPanelActive
        {
            get { return IsToolActive(CurrentTool) && (CurrentTool.ToolMode == ToolMode.MediaBin); }
        }

        /// <summary>
        /// Gets whether the callout panel is the active panel.
        /// </summary>
        public bool IsCalloutPanelActive
        {
            get { return IsToolActive(CurrentTool) && (CurrentTool.ToolMode == ToolMode.Callouts); }
        }

        /// <summary>
        /// Gets whether the visual effect panel is the active panel.
        /// </summary>
        public bool IsVisualEffectPanelActive
        {
            get { return IsToolActive(CurrentTool) && (CurrentTool.ToolMode == ToolMode.VisualEffects); }
        }

        /// <summary>
        /// Gets whether the audio effect panel is the active panel.
        /// </summary>
        public bool IsAudioEffectPanelActive
        {
            get { return IsToolActive(CurrentTool) && (CurrentTool.ToolMode == ToolMode.AudioEffects); }
        }

        /// <summary>
        /// Gets whether the cursor effect panel is the active panel.
        /// </summary>
        public bool IsCursorEffectPanelActive
        {
            get { return IsToolActive(CurrentTool) && (CurrentTool.ToolMode == ToolMode.CursorEffects); }
        }

        /// <summary>
        /// Gets whether the transition panel is the active panel.
        /// </summary>
        public bool IsTransitionPanelActive
        {
            get { return IsToolActive(CurrentTool) && (CurrentTool.ToolMode == ToolMode.Transitions); }
        }

        /// <summary>
        /// Gets whether the animation panel is the active panel.
        /// </summary>
        public bool IsAnimationPanelActive
        {
            // The animation panel corresponds to ToolMode.ZoomNPan.
            get { return IsToolActive(CurrentTool) && (CurrentTool.ToolMode == ToolMode.ZoomNPan); }
        }

        /// <summary>
        /// Gets whether the behavior panel is the active panel.
        /// </summary>
        public bool IsBehaviorPanelActive
        {
            get { return IsToolActive(CurrentTool) && (CurrentTool.ToolMode == ToolMode.Behaviors); }
        }

        /// <summary>
        /// Gets whether the voice narration panel is the active panel.
        /// </summary>
        public bool IsVoiceNarrationActive
        {
            get { return IsToolActive(CurrentTool) && (CurrentTool.ToolMode == ToolMode.VoiceNarration); }
        }

        /// <summary>
        /// Gets whether the captions panel is the active panel.
        /// </summary>
        public bool IsCaptionsActive
        {
            get { return IsToolActive(CurrentTool) && (CurrentTool.ToolMode == ToolMode.Captions); }
        }

        /// <summary>
        /// Gets whether the interactivity panel is the active panel.
        /// </summary>
        public bool IsInteractivityActive
        {
            get { return IsToolActive(CurrentTool) && (CurrentTool.ToolMode == ToolMode.Interactivity); }
        }

        /// <summary>
        /// Gets whether the any tool panel is the active panel.
        /// </summary>
        public bool IsAnyToolActive
        {
            get { return IsToolActive(CurrentTool); }
        }

        /// <summary>
        /// Gets the most recently active tool, prior to the current active tool
        /// </summary>
        public ToolViewModel PreviousTool { get; private set; }

        /// <summary>
        /// Gets the current active tool.
        /// Side effect: Updates the currently selected tool in the view.
        /// </summary>
        public ToolViewModel CurrentTool
        {
            get
            {
                return _currentTool;
            }
            set
            {
                if (_currentTool == value)
                {
                    return;
                }

                // This runs before _currentTool is replaced, so IsVoiceNarrationActive and
                // IsCaptionsActive still describe the outgoing tool. That is what lets narration
                // recording or caption sync stop for the panel being left.
                EndCurrentTool();

                // Captured before the overwrite so RestorePreviousTool can return to it. Setting
                // CurrentTool to null still records the tool that was closed.
                PreviousTool = _currentTool;

                // A tool that is not shown in the main panel is surfaced through the overflow
                // button when activated. A null value leaves CurrentMoreButton unchanged.
                if (value != null && !value.VisibleInMainPanel && CurrentMoreButton != value)
                {
                    CurrentMoreButton = value;
                }

                // Tools must already exist here, so CurrentTool can only be set after Initialize
                // has built the collection.
                _currentTool = value;

                // Mark only the current tool as selected in the tool panel
                Tools.ToList().ForEach(tool => tool.IsSelected = (tool == value));

                // Make the volume meter state match the audio preview state
                NarrationVM.ControlVolumeMonitor(IsVoiceNarrationActive);

                // Every Is*Active property is re-announced on each change, since any of them can
                // flip when the current tool changes.
                NotifyActivePanelChanged();
                // Only entering the Behaviors panel sends this signal. The gate may be null, in
                // which case nothing is sent.
                if (CurrentTool?.ToolMode == ToolMode.Behaviors) // disable this hot key when in behavior mode
                {
                    var trackerGate = _editorInterop.GetTrackerbirdGate();
                    trackerGate?.SignalTrackerbirdEvent(TrackerbirdEventTypes.DeactivateSplitTrackHotkey);
                }
                // Listeners receive ToolMode.Invalid rather than null when no tool is active.
                OnActiveToolChanged(new ToolChangeEventArgs { CurrentToolMode = CurrentTool?.ToolMode ?? ToolMode.Invalid });
            }
        }

        public ToolViewModel CurrentMoreButton
        {
            get
            {
                return _currentMoreButton;
            }
            set
            {
                if (_currentMoreButton == value)
                {
                    return;
                }

                // The old value is kept so that both the new and the previous overflow tools
                // refresh their button contents.
                var oldValue = _currentMoreButton;
                _currentMoreButton = value;

                if (CurrentMoreButton != null)
                {
                    CurrentMoreButton.OverflowButtonContentsChanged();
                }

                if (oldValue != null)
                {
                    oldValue.OverflowButtonContentsChanged();
                }

                OnPropertyChanged("CurrentMoreButton");
            }
        }

        /// <summary>
        /// Gets or sets the current tab on the library media bin.
        /// </summary>
        public int CurrentLibraryMediaBinTabIndex
        {
            get { return _currentLibraryMediaBinTabIndex; }
            set { SetProperty(ref _currentLibraryMediaBinTabIndex, value, "CurrentLibraryMediaBinTabIndex"); }
        }

        /// <summary>
        /// Gets the last tool button in the list of tools.
        /// </summary>
        public ToolViewModel LastToolButton
        {
            // Null when the collection is empty.
            get { return Tools.LastOrDefault(); }
        }
        #endregion

        #region Events

        /// <summary>
        /// Event to indicate a change in the active tool.
        /// </summary>
        public event EventHandler<ToolChangeEventArgs> ActiveToolChanged;

        /// <summary>
        /// Fires the ToolChangeEvent.
        /// </summary>
        protected virtual void OnActiveToolChanged(ToolChangeEventArgs e)
        {
            ActiveToolChanged?.Invoke(this, e);
        }

        #endregion

        #region public ToolManager Methods

        /// <summary>
        /// Unlike the private overload, this compares ToolMode and ignores IsSelected.
        /// </summary>
        public bool IsToolActive(ToolMode toolMode)
        {
            return CurrentTool != null && CurrentTool.ToolMode == toolMode;
        }

        /// <summary>
        /// Sets the current tool to the tool panel corresponding to the given toolMode.
        /// </summary>
        public void ShowToolMode(ToolMode toolMode)
        {
            // Unknown modes are a no-op, and ToolMode.Invalid is never selected even if a tool
            // carries it.
            var toolToSet = Tools.FirstOrDefault(tool => tool.ToolMode == toolMode);

            if (toolToSet != null && toolMode != ToolMode.Invalid)
            {
                CurrentTool = toolToSet;
            }
        }

        /// <summary>
        /// Tells the correct panel to select or focus a specific object
        /// </summary>
        public void TriggerSelectOrFocus()
        {
            if (CurrentTool == null)
            {
                return;
            }
            if (CurrentTool.ToolMode == ToolMode.Captions)
            {
                CaptionsVM.FocusSelectedCaption();
            }
        }

        /// <summary>
        /// Returns whether the tool name passed in is the tool that is currently selected in the overflow menu
        /// </summary>
        /// <returns>True if the tool specified is the currently selected tool in the overflow menu, false if it isn't</returns>
        public bool IsCurrentMoreButton(string toolName)
        {
            // toolName must not be null. When there is no overflow tool, Equals(null) returns
            // false.
            return toolName.Equals(CurrentMoreButton?.ToolName);
        }

        /// <summary>
        /// Initializes all the sub components of the ToolManager.
        /// </summary>
        public void Initialize()
        {
            createTools();
        }

        /// <summary>
        /// Cleanup the ToolManager.
        /// </summary>
        public void CleanUp()
        {
            // Unsubscribing from UpdateFeature keeps feature changes from queueing tool additions
            // or removals after cleanup.
            MediaBinVM.CleanUp();
            CaptionsVM.CleanUp();
            TransitionManager.CleanUp();
            BehaviorManager.CleanUp();
            Tools.CollectionChanged -= ToolsCollectionChangedHandler;
            _featureManager.UpdateFeature -= UpdateFeature;
        }

        public void ShowLibraryMediaBinTab(LibraryMediaBinTabMode mode)
        {
            // The tab index is the integer value of the enum, so tab order must match the
            // LibraryMediaBinTabMode values.
            CurrentLibraryMediaBinTabIndex = (int)mode;
        }

        /// <summary>
        /// Wind down and close the current tool
        /// </summary>
        public void EndCurrentTool()
        {
            // Only the current tool's ongoing work is stopped. Both checks rely on IsSelected, so
            // this must run before the selection changes.
            if (IsVoiceNarrationActive)
            {
                NarrationVM.StopRecording();
            }
            if (IsCaptionsActive)
            {
                CaptionsVM.StopSync();
            }
        }

        public void StartupComplete()
        {
            LibraryVM.StartupComplete();
        }

        #endregion

        /// <summary>
        /// Create a collection of tools and at the start.
        /// </summary>
        private void createTools()
        {
            // Unsubscribe from the collection changed event so we don't double-add
            if (Tools != null)
                Tools.CollectionChanged -= ToolsCollectionChangedHandler;

            // Order here is the order in the tool panel. MediaBin being first also makes it the
            // fallback in ToolsCollectionChangedHandler when the current tool is removed.
            Tools = new ObservableCollection<ToolViewModel>
                {
                    new ToolViewModel(ToolMode.MediaBin, Resources.IDS_Tools_MediaBin_Library, _editorConfig, false, MainWindowCommandProvider, this),
                    new ToolViewModel(ToolMode.Callouts, Resources.IDS_Tools_Annotations, _editorConfig, true, MainWindowCommandProvider, this),
                    new ToolViewModel(ToolMode.Transitions, Resources.IDS_Tools_Transitions, _editorConfig, true, MainWindowCommandProvider, this),
                    new ToolViewModel(ToolMode.Behaviors, Resources.IDS_Tools_Behaviors, _editorConfig, true, MainWindowCommandProvider, this),
                    new ToolViewModel(ToolMode.ZoomNPan, Resources.IDS_Tools_ZoomNPan_Animations, _editorConfig, true, MainWindowCommandProvider, this),
                    new ToolViewModel(ToolMode.CursorEffects, Resources.IDS_Tools_CursorEffects, _editorConfig, true, MainWindowCommandProvider, this),
                    new ToolViewModel(ToolMode.VoiceNarration, Resources.IDS_Tools_VoiceNarration, _editorConfig, false, MainWindowCommandProvider, this),
                    new ToolViewModel(ToolMode.AudioEffects, Resources.IDS_Tools_AudioEffects, _editorConfig, true, MainWindowCommandProvider, this),
                    new ToolViewModel(ToolMode.VisualEffects, Resources.IDS_Tools_VisualEffects, _editorConfig, true, MainWindowCommandProvider, this),
                    new ToolViewModel(ToolMode.Interactivity, Resources.IDS_Tools_Interactivity, _editorConfig, true, MainWindowCommandProvider, this)
                };

            // NOTE: conditionally add features here
            if (_featureManager.IsFeatureEnabled(FeatureName.CaptionsAdded.ToString()))
            {
                // Captions is added before the subscription loop below, so it gets its
                // PropertyChanged handler there and does not raise ToolsCollectionChangedHandler.
                Tools.Add(new ToolViewModel(ToolMode.Captions, Resources.IDS_Tools_Captions, _editorConfig, true, MainWindowCommandProvider, this));
            }
            var toolToSet = Tools.FirstOrDefault(x => x.ToolMode == ToolMode.MediaBin);
            // MediaBin is the starting panel. On the first call PreviousTool becomes null.
            CurrentTool = toolToSet;

            foreach (var tool in Tools)
            {
                tool.PropertyChanged += ToolButtonPropertyChanged;
            }

            // This is attached last, so building the initial collection never reaches
            // ToolsCollectionChangedHandler. Each tool is therefore subscribed once, by the loop
            // above.
            Tools.CollectionChanged += ToolsCollectionChangedHandler;
        }

        private void AddTool(ToolViewModel toolToAdd)
        {
            // The change is posted to the UI dispatcher, so it happens after UpdateFeature
            // returns. The duplicate check runs inside the posted action, so it sees the
            // collection as it is at that time. Two queued additions of the same mode yield one
            // tool.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (Tools.FirstOrDefault(x => x.ToolMode == toolToAdd.ToolMode) == null)
                {
                    Tools.Add(toolToAdd);
                }
            }));
        }

        private void RemoveTool(ToolMode toolMode)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Also deferred to the dispatcher. If the removed tool is current,
                // ToolsCollectionChangedHandler moves the selection elsewhere.
                var toolToRemove = Tools.FirstOrDefault(x => x.ToolMode == toolMode);
                if (toolToRemove != null)
                {
                    Tools.Remove(toolToRemove);
                }
            }));
        }

        /// <summary>
        /// Called from the outside, used to update tools in the ViewModel when features are added.
        /// </summary>
        /// <param name="sender">The sending object</param>
        /// <param name="updateArgs">The args involved in sending off the FeatureUpdate</param>
        public void UpdateFeature(object sender, FeatureUpdateEventArgs updateArgs)
        {
            // Only the CaptionsAdded feature is handled, and every other feature name is ignored.
            // The Captions tool is created with the same arguments as in createTools.
            if (updateArgs.FeatureName == FeatureName.CaptionsAdded.ToString())
            {
                if (updateArgs.IsFeatureEnabled)
                {
                    AddTool(new ToolViewModel(ToolMode.Captions, Resources.IDS_Tools_Captions, _editorConfig, true, MainWindowCommandProvider, this));
                }
                else
                {
                    RemoveTool(ToolMode.Captions);
                }
            }
        }

        /// <summary>
        /// Handles changes to hte tool collection
        /// </summary>
        /// <param name="sender">the object that sent the event</param>
        /// <param name="args">the event args</param>
        private void ToolsCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.Action == NotifyCollectionChangedAction.Add)
            {
                //subscribe to the property changed event for the newly added item
                foreach (ToolViewModel tool in args.NewItems)
                {
                    tool.PropertyChanged += ToolButtonPropertyChanged;
                }
            }
            else if (args.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (ToolViewModel tool in args.OldItems)
                {
                    tool.PropertyChanged -= ToolButtonPropertyChanged;

                    // When the removed tool was current, the selection falls back to the first
                    // remaining tool, or to none if the collection is empty. The setter's
                    // EndCurrentTool still sees the removed tool as current, so caption sync is
                    // stopped.
                    if (CurrentTool?.ToolMode == tool.ToolMode)
                    {
                        if (Tools.Count > 0)
                        {
                            ShowToolMode(Tools.First().ToolMode);
                        }
                        else
                        {
                            CurrentTool = null;
                        }
                    }
                    // Nor can RestorePreviousTool return to it.
                    if (PreviousTool?.ToolMode == tool.ToolMode)
                    {
                        PreviousTool = null;
                    }
                    // Clears the overflow button when it pointed at the removed tool, so it cannot
                    // keep showing a tool that no longer exists.
                    if ((CurrentMoreButton != null) && CurrentMoreButton.ToolMode == tool.ToolMode)
                    {
                        CurrentMoreButton = null;
                    }
                }
            }
            // Raised for every kind of collection change, because any add, remove, move or reset
            // can change which tool is last.
            OnPropertyChanged("LastToolButton");
        }

        /// <summary>
        /// Gets whether the specified tools evaluates to the current tool.
        /// </summary>

        private bool IsToolActive(ToolViewModel tool)
        {
            // Activity is judged by IsSelected, which the CurrentTool setter keeps true only for
            // the current tool.
            return tool != null && tool.IsSelected;
        }

        /// <summary>
        /// Notifies the change in the active panel.
        /// </summary>
        private void NotifyActivePanelChanged()
        {
            OnPropertyChanged("IsLibraryMediaBinPanelActive");
            OnPropertyChanged("IsCalloutPanelActive");
            OnPropertyChanged("IsVisualEffectPanelActive");
            OnPropertyChanged("IsAudioEffectPanelActive");
            OnPropertyChanged("IsCursorEffectPanelActive");
            OnPropertyChanged("IsTransitionPanelActive");
            OnPropertyChanged("IsAnimationPanelActive");
            OnPropertyChanged("IsBehaviorPanelActive");
            OnPropertyChanged("IsVoiceNarrationActive");
            OnPropertyChanged("IsCaptionsActive");
            OnPropertyChanged("IsInteractivityActive");
            OnPropertyChanged("IsAnyToolActive");
        }

        public void RestorePreviousTool()
        {
            CurrentTool = PreviousTool;
        }

        /// <summary>
        /// Created lazily and reused. It can always execute.
        /// </summary>
        public ICommand ToolButtonClickCommand =>
            _toolButtonClickCommand ??
            (_toolButtonClickCommand = new RelayCommand<ToolViewModel>(ToolButtonClick, (ToolViewModel unused) => { return true; }));

        /// <summary>
        /// Clicking the active tool's button closes its panel by clearing CurrentTool. PreviousTool
        /// then holds that tool.
        /// </summary>
        private void ToolButtonClick(ToolViewModel toolVM)
        {
            //de-select the tool
            CurrentTool = (CurrentTool == toolVM) ? null : toolVM;
        }

        private void ToolButtonPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            var button = sender as ToolViewModel;
            // Only changes to VisibleInMainPanel affect the overflow button.
            if (button == null || args.PropertyName != "VisibleInMainPanel")
                return;

            //in the case that the current tool is visible before but not any more, set as a "More" button
            if (!button.VisibleInMainPanel && (button == CurrentTool))
            {
                CurrentMoreButton = button;
            }

            //in the case that the current tool is not visible before but becomes visible, remove it as the "More" button
            if (button.VisibleInMainPanel && (CurrentMoreButton == button))
            {
                // Change to null
                CurrentMoreButton = null;
            }
        }
    }
}
