/*
 * Builds the view state of the behaviors tool panel: one list of nine behavior entries for the
 * menu, a second list of the same nine for the panel, and the category choices for a combo box.
 * The chosen category filters the panel list through BehaviorDisplayCollection, which is built
 * fresh on each read and announced again whenever CurrentBehaviorCategoryItem changes. The chosen
 * category is read from EditorConfig when the manager is built and written back only when CleanUp
 * runs. The constructor's call order matters, because restoring the saved category needs the
 * category list to exist.
 */
using WPFCommonFiles.CustomControls;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel.ViewModel;
using WPFElementsRes.Properties;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WPFTimeline.ViewModel.TimelineViewModel;

namespace WPFCamtasia.ViewModel
{
    public class BehaviorManager : ViewModelBase
    {
        private readonly IEditorInterop _editorInterop;
        private List<ToolPanelBehaviorControlViewModel> _allBehaviors;
        private readonly TimelineViewModel _timelineViewModel;

        public BehaviorManager(TimelineViewModel timelineViewModel, IEditorInterop editorInterop, EditorConfig config)
        {
            _editorInterop = editorInterop;
            _timelineViewModel = timelineViewModel;
            Config = config;
            // Starts with a placeholder item so the backing field is never null, which the
            // setter's category comparison relies on. If Config is null the placeholder stays, and
            // because none of the nine behaviors has the Default category, the panel shows an
            // empty list.
            CurrentBehaviorCategoryItem = new BehaviorCategoryComboBoxItem { Category = BehaviorCategory.Default, stringVal = string.Empty };
            // Must run before LoadSettings, because SetCurrentSelectionToCategory searches
            // AvailableCategories.
            LoadAvailableCategories();
            LoadSettings();
            UpdateBehaviorVisibility();
            // MenuBehaviors and _allBehaviors are built as separate instances, so state held by a
            // menu entry is not shared with the matching panel entry.
            PopulateMenuBehaviors();
            // BehaviorDisplayCollection reads _allBehaviors, so its getter must not be evaluated
            // before this line has run.
            PopulatePanelBehaviors();
        }

        #region Properties

        /// <summary>
        /// Contains all behaviors of all possible categories.
        /// </summary>
        public ObservableCollection<ToolPanelBehaviorControlViewModel> MenuBehaviors { get; private set; }

        /// <summary>
        /// Populate all of the behaviors of all categories to the <see cref="MenuBehaviors"/> collection.
        /// </summary>
        private void PopulateMenuBehaviors()
        {
            MenuBehaviors = new ObservableCollection<ToolPanelBehaviorControlViewModel>
                {
                    new ToolPanelBehaviorControlViewModel(EffectType.Blink, BehaviorCategory.Text,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.Zoom, BehaviorCategory.Generic,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.DropIn, BehaviorCategory.Text,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.LeanBack, BehaviorCategory.Text,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.Bounce, BehaviorCategory.Text,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.Pivot, BehaviorCategory.Text,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.Rotate, BehaviorCategory.Generic,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.Skew, BehaviorCategory.Text,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.Pan, BehaviorCategory.Text,  _timelineViewModel, _editorInterop)
                };

        }

        /// <summary>
        /// Populate all of the behaviors of all categories to the <see cref="_allBehaviors"/> collection.
        /// </summary>
        private void PopulatePanelBehaviors()
        {
            _allBehaviors = new List<ToolPanelBehaviorControlViewModel>
                {
                    new ToolPanelBehaviorControlViewModel(EffectType.Blink, BehaviorCategory.Text,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.Zoom, BehaviorCategory.Generic,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.DropIn, BehaviorCategory.Text,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.LeanBack, BehaviorCategory.Text,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.Bounce, BehaviorCategory.Text,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.Pivot, BehaviorCategory.Text,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.Rotate, BehaviorCategory.Generic,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.Skew, BehaviorCategory.Text,  _timelineViewModel, _editorInterop),
                    new ToolPanelBehaviorControlViewModel(EffectType.Pan, BehaviorCategory.Text,  _timelineViewModel, _editorInterop)
                };
        }

        /// <summary>
        /// Loads stored settings.
        /// </summary>
        private void LoadSettings()
        {
            if (Config != null)
            {
                // The stored int is cast back to the enum unchecked. Any int round-trips through
                // SaveSettings, but only a value that matches an entry in AvailableCategories can
                // be restored.
                SetCurrentSelectionToCategory((BehaviorCategory)Config.BehaviorsConfig.BehaviorCategory);
            }
        }

        private void SetCurrentSelectionToCategory(BehaviorCategory category)
        {
            // First throws InvalidOperationException when no entry matches. The separator entry
            // leaves Category at the enum's default value, so a stored value equal to that default
            // would select the separator.
            CurrentBehaviorCategoryItem =
                AvailableCategories.First(
                    x => x.Category == category);
        }

        private void SaveSettings()
        {
            if (Config != null)
            {
                // Stores the enum as an int, the form LoadSettings casts back from.
                Config.BehaviorsConfig.BehaviorCategory = (int)CurrentBehaviorCategoryItem.Category;
            } 
        }


        public void CleanUp()
        {
            // save editor config settings
            SaveSettings();
        }

        /// <summary>
        /// Contains all grouping options for behaviors.
        /// </summary>
        public class BehaviorCategoryComboBoxItem : HeaderSeparatorComboBoxItemBase
        {
            public BehaviorCategory Category { get; set; }
        }

        /// <summary>
        /// Loads all of the available category options to the <see cref="AvailableCategories"/> collection.
        /// </summary>
        private void LoadAvailableCategories()
        {
            // The order of this list is the combo box order, with a separator entry after "All".
            // The separator sets no Category of its own.
            AvailableCategories = new List<BehaviorCategoryComboBoxItem>
                {
                    new BehaviorCategoryComboBoxItem { Category = BehaviorCategory.All, stringVal = Resources.IDS_Behavior_Cat_All},
                    new BehaviorCategoryComboBoxItem { IsSeparator = true},
                    new BehaviorCategoryComboBoxItem { Category = BehaviorCategory.Text, stringVal = Resources.IDS_Behavior_Cat_Text},
                    new BehaviorCategoryComboBoxItem { Category = BehaviorCategory.Generic, stringVal = Resources.IDS_Behavior_Cat_Generic},
                    new BehaviorCategoryComboBoxItem { Category = BehaviorCategory.User, stringVal = Resources.IDS_Behavior_Cat_User}
                };
        }


        private void UpdateBehaviorVisibility()
        {
            OnPropertyChanged(nameof(BehaviorDisplayCollection));
        }


        // Default Editor Config
        private EditorConfig Config { get; set; }

        /// <summary>
        /// A collection of all the available <see cref="BehaviorCategoryComboBoxItem"/>s for the behaviors tool panel view.
        /// </summary>
        public List<BehaviorCategoryComboBoxItem> AvailableCategories { get; set; }

        /// <summary>
        /// A collection of all the available <see cref="ToolPanelBehaviorControlViewModel"/>s for the behaviors tool panel view.
        /// </summary>
        public ObservableCollection<ToolPanelBehaviorControlViewModel> BehaviorDisplayCollection
        {
            get
            {
                // Is it category 'All'?
                if (CurrentBehaviorCategoryItem.Category == BehaviorCategory.All)
                {
                    // For "All", every one of the nine behaviors is shown.
                    return new ObservableCollection<ToolPanelBehaviorControlViewModel>(_allBehaviors);
                }

                // For a single category, the entries whose Category matches are returned. Text
                // gives seven (every effect except Zoom and Rotate), Generic gives two (Zoom and
                // Rotate), and User gives an empty collection.
                return new ObservableCollection<ToolPanelBehaviorControlViewModel>(
                    _allBehaviors.Where(t => t.Category == CurrentBehaviorCategoryItem.Category));
            }
        }

        private BehaviorCategoryComboBoxItem _CurrentBehaviorCategoryItem;
        public BehaviorCategoryComboBoxItem CurrentBehaviorCategoryItem
        {
            get { return _CurrentBehaviorCategoryItem; }
            set
            {
                // Compares by Category, not by reference, so choosing an equal item again changes
                // nothing and raises no notifications. The value must be non-null, because its
                // Category is read here.
                if (_CurrentBehaviorCategoryItem != null && _CurrentBehaviorCategoryItem.Category == value.Category)
                {
                    return;
                }

                _CurrentBehaviorCategoryItem = value;
                // Raises the change for BehaviorDisplayCollection so the view asks again and gets
                // a list filtered by the new category.
                UpdateBehaviorVisibility();
                OnPropertyChanged(nameof(CurrentBehaviorCategoryItem));
            }
        }

        #endregion
    }
}
