/*
 * Represents one effect entry for the tool panel and menus, with display names, preview assets, an
 * optional brush and a command that adds the effect to the selected media. The command is enabled
 * when at least one selected media accepts the effect type. Running it adds the effect, flags each
 * affected media, may show a hotspot tip, shows one timeline-wide effect-added popup and updates
 * the properties view.
 */
using System;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using WPFTimeline.ViewModel.TimelineViewModel;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Helpers;

namespace WPFCamtasia.ViewModel
{
    public class ToolPanelEffectControlViewModel : ViewModelBase
    {
        #region public read-only properties

        public EffectType EffectType { get; private set; }
        /// <summary>
        /// Optional; the constructor leaves it null when no brush is passed.
        /// </summary>
        public SolidColorBrush BrushType { get; private set; }
        private TimelineViewModel TimelineViewModel { get; set; }
        public bool IsSeparator { get; set; }
        public string EffectName => EffectTypeHelper.EffectNameFromType(EffectType);

        public string EffectMenuName => EffectTypeHelper.EffectMenuNameFromType(EffectType);

        public string EffectPreviewVideo => EffectTypeHelper.EffectPreviewVideoFromType(EffectType);

        public string EffectPreviewThumb => EffectTypeHelper.EffectPreviewThumbFromType(EffectType);

        #endregion

        public ToolPanelEffectControlViewModel(EffectType effectType, TimelineViewModel timelineViewModel, SolidColorBrush brushType = null)
        {
            EffectType = effectType;
            TimelineViewModel = timelineViewModel;
            BrushType = brushType;
        }

        /// <summary>
        /// Used for separator entries. TimelineViewModel stays null, so IsValidMediaSelected
        /// returns false.
        /// </summary>
        public ToolPanelEffectControlViewModel()
        {
        }

        public bool IsValidMediaSelected()
        {
            if(TimelineViewModel == null) { return false; }
            var media = TimelineViewModel.MediaProvider.SelectedMedia();
            if (media.Count <= 0) { return false; }

            return media.Any(m => TimelineViewModel.EffectManager.IsValidMediaForEffect(m.MediaId, EffectType));
        }

        #region commands
        private ICommand _addEffectToTimelineCommand;
        public ICommand AddEffectToTimelineCommand
        {
            get { return _addEffectToTimelineCommand ?? (_addEffectToTimelineCommand = new RelayCommand(AddEffectToTimeline, IsValidMediaSelected)); }
        }

        /// <summary>
        /// Each media id returned by the effect manager is flagged as having an effect being added.
        /// The hotspot tip appears only when the timeline says it should for this effect type. The
        /// effect-added popup is then shown once, on the timeline with false, rather than once per
        /// media.
        /// </summary>
        private void AddEffectToTimeline()
        {
            var addedEffects = TimelineViewModel.EffectManager.AddEffectToSelectedMedia(EffectType);
            foreach (var mediaId in addedEffects)
            {
                var media = TimelineViewModel.MediaProvider.MediaFromId(mediaId);
                media.EffectBeingAdded = true;
            }

            if (this.TimelineViewModel.ShouldShowHotspotTipDialog(EffectType))
            {
                this.TimelineViewModel.ShowHotspotTipDialog();
            }

            TimelineViewModel.ShowEffectAddedPopup(false);
            TimelineViewModel.PropertiesState.ChangeMediaViewOnAddingEffect(EffectType);
        }
        #endregion
    }
}
