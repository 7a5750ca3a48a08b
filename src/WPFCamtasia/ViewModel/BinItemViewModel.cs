using WPFCommonFiles.DataTypes;
using WPFCommonFiles.ViewModel;
using WPFElementsRes.Properties;
using System.Windows.Media.Imaging;

namespace WPFCamtasia.ViewModel
{
    // This is the abstract base class of any item showing in the Clips, Assets, Library, and History bins.  
    // It provides IO for the thumbnail as well as the most commonly used bits of information a user would
    // find useful in the thumbnail/grid listing view: name, path, duration, dimensions, and size
    public abstract class BinItemViewModel : RenamableViewModel
    {
        private BitmapSource _thumbnail;
        public BitmapSource Thumbnail { get { return _thumbnail; } set { SetProperty(ref _thumbnail, value); } }

        private string _itemName;
        public string ItemName
        {
            get { return _itemName; }
            set
            {
                if (SetProperty(ref _itemName, value))
                {
                    // DisplayPropertiesString embeds the name, so it is announced whenever the
                    // name changes.
                    OnPropertyChanged(nameof(DisplayPropertiesString));
                }
            }
        }

        // String for the details view
        public string DisplayPropertiesString
        {
            get
            {
                // ex. "Properties - item name"
                return string.Format(NeverTranslateNS.NeverTranslateClass.NeverTranslate("{0} - \"{1}\""), Resources.IDS_Details, ItemName);
            }
        }
        private string _itemPath;
        public string ItemPath { get { return _itemPath; } set { SetProperty(ref _itemPath, value); } }
        public string ItemProperties { get; set; }

        /// <summary>
        /// Null unless overridden; AssetViewModel supplies the copied or linked text.
        /// </summary>
        public virtual string DynamicItemProperties { get; }
        private string _strDuration;
        public string StrDuration { get { return _strDuration; } set { SetProperty(ref _strDuration, value); } }

        /// <summary>
        /// Video shows both dimensions and duration, an image only dimensions, audio only duration.
        /// </summary>
        public virtual bool DisplayDimensions => ItemType == BinItemTypes.Image || ItemType == BinItemTypes.Video;

        public bool DisplayDuration => ItemType == BinItemTypes.Audio || ItemType == BinItemTypes.Video;

        private BinItemTypes _itemType;
        public BinItemTypes ItemType
        {
            get { return _itemType; }
            set
            {
                if (SetProperty(ref _itemType, value))
                {
                    OnPropertyChanged(nameof(DisplayDimensions));
                    OnPropertyChanged(nameof(DisplayDuration));
                }
            }
        }
        
        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Notifies only on an actual change, so setting the same selection state again
                // does not reach the selection state.
                if (SetProperty(ref _isSelected, value))
                {
                    // notify others that *something* has changed; tells selectionState to update
                    SelectionState.NotifySelectionChanged();
                }
            }
        }

        private bool _isOnline;
        public bool IsOnline
        {
            get { return _isOnline; }
            set
            {
                if (SetProperty(ref _isOnline, value))
                {
                    // ShouldShowSize depends on IsOnline; the selection state is told as well, the
                    // same way as for a selection change.
                    OnPropertyChanged(nameof(ShouldShowSize));
                    // notify others that *something* has changed; tells selectionState to update
                    SelectionState.NotifySelectionChanged();
                }
            }
        }

        public virtual bool ShouldShowSize => IsOnline;

        // These are the offline status enums provided by CSEncodeLib.
        // True-Offline status means offline and we have no internet access (i.e. can never get the file back)
        // True-Offline-Downloadeable status means offline and we can possibly download the file
        private BinItemOfflineStatus _itemOfflineStatus;
        public BinItemOfflineStatus ItemOfflineStatus { get { return _itemOfflineStatus; } set { SetProperty(ref _itemOfflineStatus, value); } }

        private string _strDimensions;
        public string StrDimensions { get { return _strDimensions; } set { SetProperty(ref _strDimensions, value); } }

        private string _strSize;
        public string StrSize { get { return _strSize; } set { SetProperty(ref _strSize, value); } }

        /// <summary>
        /// The selection state is required: IsSelected and IsOnline call into it without a null
        /// check, as do renaming and previewing in subclasses.
        /// </summary>
        protected BinItemViewModel(ISelectionState selectionState)
        {
            SelectionState = selectionState;
        }

        public ISelectionState SelectionState { get; private set; }

        public override void RequestRename(string newText)
        {
            // bin items are not renamed solely with bin side action because they have an underlying
            // real file system object that has to be changed first, then the object is refreshed
        }

        // default for items is no; we cannot rename these; they are project level items
        // when conditions to change them are changed, this value may be changed
        public override bool CanRename()
        {
            // Subclasses opt in; AssetViewModel allows it for a single selection.
            return false;
        }
    }
}
