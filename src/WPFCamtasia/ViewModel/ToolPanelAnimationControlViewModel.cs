/*
 * Represents one canned-animation entry for the tool panel and menus, exposing display names,
 * preview assets and a command that applies the animation. The command's can-execute check asks
 * the timeline for the selected media and asks the editor's track gate whether any of it accepts
 * an animation; SmartFocus instead uses the timeline gate's answer. Running the command passes the
 * animation type to the timeline gate, which either adds it at the playhead or applies SmartFocus.
 */
using System;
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
    public class ToolPanelAnimationControlViewModel : ViewModelBase
    {
        #region private properties
        private TimelineViewModel TimelineViewModel { get; }

        private IEditorInterop EditorInterop { get; }
        #endregion
        
        #region public read-only properties
        public CannedAnimationType CannedAnimationType { get; }

        /// <summary>
        /// Separator entries return an empty string, so the menu row shows no text and the helper
        /// is not consulted for them.
        /// </summary>
        public string AnimationMenuName => IsSeparator ? String.Empty : CannedAnimationTypeHelper.MenuNameFromAnimationType(CannedAnimationType);

        public string AnimationName => IsSeparator ? String.Empty : CannedAnimationTypeHelper.NameFromAnimationType(CannedAnimationType);

        public string AnimationPreviewVideo => CannedAnimationTypeHelper.PreviewVideoFromAnimationType(CannedAnimationType);

        public string AnimationPreviewThumb => CannedAnimationTypeHelper.PreviewThumbFromAnimationType(CannedAnimationType);

        public bool IsSeparator { get; set; }
        #endregion

        #region public properties

        private string _AnimationMenuHotkeyText;
        public string AnimationMenuHotkeyText
        {
            get => _AnimationMenuHotkeyText;
            set => SetProperty(ref _AnimationMenuHotkeyText, value);
        }
        #endregion
        
        public ToolPanelAnimationControlViewModel(CannedAnimationType animationType, TimelineViewModel timelineViewModel, IEditorInterop editorInterop)
        {
            CannedAnimationType = animationType;
            TimelineViewModel = timelineViewModel;
            EditorInterop = editorInterop;
        }

        /// <summary>
        /// Used for separator entries. Both dependencies stay null, so IsValidMediaSelected returns
        /// false at its first check.
        /// </summary>
        public ToolPanelAnimationControlViewModel()
        {
        }

        /// <summary>
        /// The checks run in order: a missing timeline, an empty selection or a missing track gate
        /// each return false before any per-media test. SmartFocus skips the per-media test and
        /// uses only the timeline gate's answer. Other types are valid when at least one selected
        /// media passes.
        /// </summary>
        public bool IsValidMediaSelected()
        {
            if(TimelineViewModel == null) { return false; }
            var media = TimelineViewModel.MediaProvider.SelectedMedia();
            if (!media.Any()) { return false; }

            if (EditorInterop.GetTrackGate() == null) { return false; }
            if (CannedAnimationType == CannedAnimationType.SmartFocus)
            {
                return EditorInterop.GetTimelineGate().CanApplySmartFocus();
            } 

            return media.Any(m => EditorInterop.GetTrackGate().IsValidMediaForAddAnimation(m.MediaId));
        }

        #region commands
        private ICommand _addAnimationToTimelineCommand;
        public ICommand AddAnimationToTimelineCommand
        {
            // Created on first access and then cached, so every binding shares one command whose
            // can-execute is IsValidMediaSelected.
            get { return _addAnimationToTimelineCommand ?? (_addAnimationToTimelineCommand = new RelayCommand(AddAnimationToTimeline, IsValidMediaSelected)); }
        }

        private void AddAnimationToTimeline()
        {
            var timelineGate = EditorInterop.GetTimelineGate();

            if (CannedAnimationType == CannedAnimationType.SmartFocus)
            {
                timelineGate.ApplySmartFocus();
            }
            else
            {
                timelineGate.AddAnimationAtPlayhead(CannedAnimationType);
            }
        }
        #endregion
    }
}
