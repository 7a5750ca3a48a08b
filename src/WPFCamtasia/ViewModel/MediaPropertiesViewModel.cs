/*
 * Builds a properties dialog for one media item. The header is formatted with the item name, only
 * the OK button is shown, and the given properties text is displayed as is. If the asset is not
 * yet copied, the copy command passes the stored asset path to the caller's delegate and then
 * turns copying off.
 */
using WPFCommonFiles.ViewModel;
using System.Windows.Input;
using WPFCommonViewModel.Command;

namespace WPFCamtasia.ViewModel
{
    public class MediaPropertiesViewModel : ReusableDialogViewModel
    {
        /// <summary>
        /// The callback gets the asset's full path when CopyToLibrary runs.
        /// </summary>
        public delegate void ConvertLinkedAssetToCopied(string assetFullPath);
        private ConvertLinkedAssetToCopied _convertLinkedAssetToCopiedDelegate;
        private string _assetFullPath;

        public MediaPropertiesViewModel(string itemName, string itemProperties, string assetFullPath, bool isCopied, ConvertLinkedAssetToCopied convertLinkedAssetToCopied)
        {
            HeaderText = string.Format(WPFElementsRes.Properties.Resources.IDS_Media_Properties_Dialog_Title, itemName);
            ShowHelpButton = false;
            ShowPrimaryActionButton = true;
            ShowSecondaryActionButton = false;
            PrimaryButtonText = WPFElementsRes.Properties.Resources.IDS_OK;
            ItemProperties = itemProperties;
            // The flag is the inverse of isCopied, so an asset that is already copied starts with
            // copying turned off.
            CanCopyToLibrary = !isCopied;
            _convertLinkedAssetToCopiedDelegate = convertLinkedAssetToCopied;
            _assetFullPath = assetFullPath;
        }

        /// <summary>
        /// Passes isCopied as true, so CanCopyToLibrary starts false; the asset path and delegate
        /// are left null.
        /// </summary>
        public MediaPropertiesViewModel(string itemName, string itemProperties)
            : this(itemName, itemProperties, null, true, null)
        {
            
        }

        #region Properties

        private string _itemProperties;
        public string ItemProperties
        {
            get { return _itemProperties; }
            set { SetProperty(ref _itemProperties, value); }
        }

        private bool _canCopyToLibrary;
        public bool CanCopyToLibrary
        {
            get { return _canCopyToLibrary; }
            set { SetProperty(ref _canCopyToLibrary, value); }
        }

        #endregion

        #region ICommand
        
        private ICommand _copyToLibraryCommand;
        public ICommand CopyToLibraryCommand
        {
            get
            {
                // The command is created on the first get and reused after that; its can-execute
                // lambda returns true and does not check CanCopyToLibrary.
                return _copyToLibraryCommand ??
                       (_copyToLibraryCommand = new RelayCommand(CopyToLibrary, () => true));
            }
        }
        #endregion

        private void CopyToLibrary()
        {
            // The delegate runs before the flag is cleared, so if the delegate throws,
            // CanCopyToLibrary stays true.
            _convertLinkedAssetToCopiedDelegate(_assetFullPath);
            CanCopyToLibrary = false;
        }
    }
}
