using System.Collections.ObjectModel;
using System.Windows.Media;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel.ViewModel;
using WPFTimeline.ViewModel.TimelineViewModel;

namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// Feeds the cursor effects tool panel: the cursor effects, with the colour of each cursor
    /// highlight, the click effects of the two click tabs, and the tab shown.
    /// </summary>
    public class ToolPanelEffectsManager : ViewModelBase
    {
        private int _currentCursorTab;

        public ToolPanelEffectsManager(TimelineViewModel timelineViewModel, IEditorInterop editorInterop)
        {
            CursorEffects = new ObservableCollection<ToolPanelEffectControlViewModel>
                {
                    new ToolPanelEffectControlViewModel(EffectType.Cursor, timelineViewModel, Brushes.Red),
                    new ToolPanelEffectControlViewModel(EffectType.CursorYellow, timelineViewModel, Brushes.Yellow),
                    new ToolPanelEffectControlViewModel(EffectType.CursorGreen, timelineViewModel, Brushes.Green),
                    new ToolPanelEffectControlViewModel(EffectType.CursorBlue, timelineViewModel, Brushes.Blue),
                    new ToolPanelEffectControlViewModel(EffectType.MouseTrail, timelineViewModel),
                    new ToolPanelEffectControlViewModel(EffectType.Spotlight, timelineViewModel)
                };
            ClickEffects = new ObservableCollection<ToolPanelEffectControlViewModel>
                {
                    new ToolPanelEffectControlViewModel(EffectType.ClickSoundsNone, timelineViewModel),
                    new ToolPanelEffectControlViewModel(EffectType.ClickSoundsRegular, timelineViewModel),
                    new ToolPanelEffectControlViewModel(EffectType.ClickSoundsClassic, timelineViewModel)
                };
        }

        public ObservableCollection<ToolPanelEffectControlViewModel> CursorEffects { get; }

        /// <summary>
        /// The effects of the left-click and right-click tabs.
        /// </summary>
        public ObservableCollection<ToolPanelEffectControlViewModel> ClickEffects { get; }

        /// <summary>
        /// The CursorTab shown, as its integer value.
        /// </summary>
        public int CurrentCursorTab
        {
            get => _currentCursorTab;
            set => SetProperty(ref _currentCursorTab, value);
        }

        public void ShowCursorTab(CursorTab tab) => CurrentCursorTab = (int)tab;
    }
}
