/*
 * Builds and holds the two lists of animation entries for the tool panel and the animation menu,
 * plus the index of the visible animation tab. The constructor fills the menu list, then the panel
 * list, and then writes the add-animation hotkey text; that last step needs the menu list to exist
 * already. Each list gets its own entry objects, so state set on a menu entry, such as hotkey
 * text, does not appear on the panel entry of the same type. Every entry shares the manager's
 * timeline view model and editor interop.
 */
using System.Collections.ObjectModel;
using System.Linq;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel.ViewModel;
using WPFTimeline.ViewModel.TimelineViewModel;

namespace WPFCamtasia.ViewModel
{
    public class ToolPanelAnimationsManager : ViewModelBase, WPFCommonFiles.IToolPanelAnimationsManager
    {
        #region private fields
        private ObservableCollection<ToolPanelAnimationControlViewModel> _MenuAnimations;
        private ObservableCollection<ToolPanelAnimationControlViewModel> _PanelAnimations;
        /// <summary>
        /// Holds the integer value of an AnimationTab, set by ShowAnimationTab.
        /// </summary>
        private int _currentAnimationTab;
        #endregion

        #region public properties
        public ObservableCollection<ToolPanelAnimationControlViewModel> MenuAnimations
        {
            get => _MenuAnimations;
            set => SetProperty(ref _MenuAnimations, value);
        }

        public ObservableCollection<ToolPanelAnimationControlViewModel> PanelAnimations
        {
            get => _PanelAnimations;
            set => SetProperty(ref _PanelAnimations, value);
        }

        public TimelineViewModel TimelineViewModel { get; }

        public IEditorInterop EditorInterop { get; }

        public int CurrentAnimationTab
        {
            get => _currentAnimationTab;
            set => SetProperty(ref _currentAnimationTab, value);
        }
        #endregion
        
        #region constructors
        public ToolPanelAnimationsManager(TimelineViewModel timelineViewModel, IEditorInterop editorInterop)
        {
            TimelineViewModel = timelineViewModel;
            EditorInterop = editorInterop;

            PopulateMenuAnimations();
            PopulatePanelAnimations();

            UpdateHotkeys();
        }
        #endregion
        #region public methods
        /// <summary>
        /// Only the Entrance menu entry gets hotkey text, taken from the add-animation hotkey's
        /// display string. The text is assigned as a plain string, so this method must run again
        /// after the hotkey changes for the menu to show the new text.
        /// </summary>
        public void UpdateHotkeys()
        {
            SetAnimationMenuHotkeyText(CannedAnimationType.Entrance, TimelineViewModel.HotkeyProvider.HotkeyAddAnimation.DisplayString);
        }

        /// <summary>
        /// Stores the tab's integer value; SetProperty raises a change notification.
        /// </summary>
        public void ShowAnimationTab(AnimationTab tab)
        {
            CurrentAnimationTab = (int)tab;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Searches only MenuAnimations and takes the first entry of the given type. If the list is
        /// null or has no such entry, nothing happens. The Entrance entry comes before the
        /// separator, so the search reaches it first whatever type the separator carries.
        /// </summary>
        private void SetAnimationMenuHotkeyText(CannedAnimationType type, string hotkeyText)
        {
            var animationMenuItem = MenuAnimations?.FirstOrDefault(x => x.CannedAnimationType == type);
            if (animationMenuItem != null)
            {
                animationMenuItem.AnimationMenuHotkeyText = hotkeyText;
            }
        }
        /// <summary>
        /// The menu list has eleven entries: Entrance, then a separator, then the other nine types
        /// in the same order as the panel list.
        /// </summary>
        private void PopulateMenuAnimations()
        {
            MenuAnimations = new ObservableCollection<ToolPanelAnimationControlViewModel>()
            {
                new ToolPanelAnimationControlViewModel(CannedAnimationType.Entrance, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel() { IsSeparator = true },
                new ToolPanelAnimationControlViewModel(CannedAnimationType.EntranceMmm, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.EntranceD, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.EntranceP, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.MotionP, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.Exit, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.Attention, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.Look, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.Emphasis, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.SmartFocus, TimelineViewModel, EditorInterop)
            };
        }

        /// <summary>
        /// The panel list holds the same ten types as the menu, without a separator, and each entry
        /// is a new instance.
        /// </summary>
        private void PopulatePanelAnimations()
        {
            PanelAnimations = new ObservableCollection<ToolPanelAnimationControlViewModel>()
            {
                new ToolPanelAnimationControlViewModel(CannedAnimationType.Entrance, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.EntranceMmm, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.EntranceD, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.EntranceP, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.MotionP, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.Exit, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.Attention, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.Look, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.Emphasis, TimelineViewModel, EditorInterop),
                new ToolPanelAnimationControlViewModel(CannedAnimationType.SmartFocus, TimelineViewModel, EditorInterop)
            };
        }
        #endregion
    }
}
