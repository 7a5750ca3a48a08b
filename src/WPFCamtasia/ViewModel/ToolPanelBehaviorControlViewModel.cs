/*
 * Represents one behavior entry for the tool panel and menus, such as a cursor highlight, mouse
 * trail, spotlight or click sound, with display names, preview assets, a category and two
 * commands. Both commands share one can-execute check, which asks the timeline's effect manager
 * whether any selected media accepts this effect type. Each command first reports a tracking event
 * looked up from the behavior type, with value 1 from the main menu and 0 from the context menu.
 * It then adds the effect to the selected media and updates the properties view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Helpers;
using WPFCommonFiles.Interfaces;
using WPFTimeline.ViewModel.TimelineViewModel;

namespace WPFCamtasia.ViewModel
{
    public class ToolPanelBehaviorControlViewModel : ViewModelBase
    {
        #region private properties
        private TimelineViewModel TimelineViewModel { get; }

        private IEditorInterop EditorInterop { get; }
        #endregion

        #region public read-only properties
        public EffectType BehaviorType { get; }

        public BehaviorCategory Category { get; }

        public bool IsSeparator { get; set; }

        public string BehaviorMenuName => EffectTypeHelper.EffectMenuNameFromType(BehaviorType);

        public string BehaviorPreviewVideo => EffectTypeHelper.EffectPreviewVideoFromType(BehaviorType);

        public string BehaviorPreviewThumb => EffectTypeHelper.EffectPreviewThumbFromType(BehaviorType);

        /// <summary>
        /// Maps each behavior type to the tracking event signaled when that behavior is added. A
        /// new dictionary is built for each instance.
        /// </summary>
        public readonly Dictionary<EffectType, TrackerbirdEventTypes> BehaviorTypeToTBEventDictionary = new Dictionary<EffectType, TrackerbirdEventTypes>()
        {
            { EffectType.Cursor, TrackerbirdEventTypes.Tracker_Cursor_Red },
            { EffectType.CursorYellow, TrackerbirdEventTypes.Tracker_Cursor_Yellow },
            { EffectType.CursorGreen, TrackerbirdEventTypes.Tracker_Cursor_Green },
            { EffectType.CursorBlue, TrackerbirdEventTypes.Tracker_Cursor_Blue },
            { EffectType.MouseTrail, TrackerbirdEventTypes.Tracker_Mouse_Trail },
            { EffectType.Spotlight, TrackerbirdEventTypes.Tracker_Spotlight },
            { EffectType.ClickSoundsNone, TrackerbirdEventTypes.Tracker_Click_Sound_None},
            { EffectType.ClickSoundsRegular, TrackerbirdEventTypes.Tracker_Click_Sound_Regular },
            { EffectType.ClickSoundsClassic, TrackerbirdEventTypes.Tracker_Click_Sound_Classic }
        };

        #endregion

        public ToolPanelBehaviorControlViewModel(EffectType behaviorType, BehaviorCategory category, TimelineViewModel timelineViewModel, IEditorInterop editorInterop)
        {
            BehaviorType = behaviorType;
            TimelineViewModel = timelineViewModel;
            EditorInterop = editorInterop;
            Category = category;
        }

        /// <summary>
        /// Used for separator entries. With no timeline view model, IsValidMediaSelected returns
        /// false.
        /// </summary>
        public ToolPanelBehaviorControlViewModel()
        {
        }

        /// <summary>
        /// An empty selection returns false. Otherwise the result is true when at least one
        /// selected media is valid for BehaviorType.
        /// </summary>
        public bool IsValidMediaSelected()
        {
            if (TimelineViewModel == null) { return false; }
            var media = TimelineViewModel.MediaProvider.SelectedMedia();
            if (!media.Any()) { return false; }

            return media.Any(m => TimelineViewModel.EffectManager.IsValidMediaForEffect(m.MediaId, BehaviorType));
        }

        #region commands
        private ICommand _addBehaviorToTimelineFromMainMenuCommand;
        public ICommand AddBehaviorToTimelineFromMainMenuCommand
        {
            get { return _addBehaviorToTimelineFromMainMenuCommand ?? (_addBehaviorToTimelineFromMainMenuCommand = new RelayCommand(AddBehaviorToTimelineFromMainManu, IsValidMediaSelected)); }
        }

        private ICommand _addBehaviorToTimelineFromContextMenuCommand;
        public ICommand AddBehaviorToTimelineFromContextMenuCommand
        {
            get { return _addBehaviorToTimelineFromContextMenuCommand ?? (_addBehaviorToTimelineFromContextMenuCommand = new RelayCommand(AddBehaviorToTimelineFromContextMenu, IsValidMediaSelected)); }
        }

        /// <summary>
        /// The effect manager returns the ids of the media that received the effect. Each of those
        /// media is flagged as having an effect being added and shows its own effect-added popup.
        /// Only then does the properties view switch to match the behavior type.
        /// </summary>
        private void AddBehaviorToSelectedMedia()
        {
            var addedEffects = TimelineViewModel.EffectManager.AddEffectToSelectedMedia(BehaviorType);
            foreach (var mediaId in addedEffects)
            {
                var media = TimelineViewModel.MediaProvider.MediaFromId(mediaId);
                media.EffectBeingAdded = true;
                media.ShowEffectAddedPopup(true);
            }
            TimelineViewModel.PropertiesState.ChangeMediaViewOnAddingEffect(BehaviorType);
        }

        private void AddBehaviorToTimelineFromMainManu()
        {
            // The TryGetValue result is not checked, so for a type missing from the dictionary
            // effectEvent holds the enum's default value.
            BehaviorTypeToTBEventDictionary.TryGetValue(BehaviorType, out var effectEvent);
            var trackerGate = EditorInterop.GetTrackerbirdGate();
            // The value 1 marks the main-menu path; the context-menu handler sends 0 for the same
            // event.
            trackerGate.SignalTrackerbirdEventWithValue(effectEvent, 1);
            this.AddBehaviorToSelectedMedia();
        }

        private void AddBehaviorToTimelineFromContextMenu()
        {
            BehaviorTypeToTBEventDictionary.TryGetValue(BehaviorType, out var effectEvent);
            var trackerGate = EditorInterop.GetTrackerbirdGate();
            trackerGate.SignalTrackerbirdEventWithValue(effectEvent, 0);
            this.AddBehaviorToSelectedMedia();
        }
        #endregion
    }
}
