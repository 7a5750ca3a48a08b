using System;
using System.Diagnostics;
using System.Windows;
using NeverTranslateNS;
using WPFCamtasia.ToolPanel;
using WPFCommonFiles;
using WPFCommonFiles.Dialogs;
using WPFCommonFiles.DataTypes;

namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// MediaSource ViewModel
    /// </summary>
    public class MediaSourceViewModel : BinItemViewModel
    {
        public MediaSourceViewModel(ISelectionState selectionState)
            : base(selectionState)
        {
            // Starts as an empty image, not null, so a project item counts as audio-only only
            // after Thumbnail is set to null.
            Thumbnail = new System.Windows.Media.Imaging.BitmapImage();
        }

        #region Properties

        // Whether the item has audio
        private bool _hasAudio;
        public bool HasAudio
        {
            get { return _hasAudio; }
            set { SetProperty(ref _hasAudio, value); }
        }

        // Whether the item is being imported or not
        private bool _isTransfer;
        public bool IsTransfer
        {
            get { return _isTransfer; }
            set { SetProperty(ref _isTransfer, value); }
        }

        // Tranfer progress (0 to 100)
        private int _transferProgress;
        public int TransferProgress
        {
            get { return _transferProgress; }
            set { SetProperty(ref _transferProgress, value); }
        }

        // Adds support for Indeterminate progress bars. This is set externally.
        private bool _isProgressIndeterminate;
        public bool IsProgressIndeterminate
        {
            get { return _isProgressIndeterminate; }
            set { SetProperty(ref _isProgressIndeterminate, value); }
        }

        // ID to identify the transfer
        private int _transferID;
        /// <summary>
        /// Unlike the other properties, this setter raises no change notification.
        /// </summary>
        public int TransferID
        {
            get { return _transferID; }
            set
            {
                if (_transferID == value)
                    return;

                _transferID = value;
            }
        }

        // Item dimenstions: height and width
        private Tuple<int, int> _itemDimensions;
        public Tuple<int, int> ItemDimensions
        {
            get { return _itemDimensions; }
            set { SetProperty(ref _itemDimensions, value); }
        }

        // Duration in seconds
        private double _itemDuration;
        public double ItemDuration
        {
            get { return _itemDuration; }
            set { SetProperty(ref _itemDuration, value); }
        }

        // Size in bytes of the asset
        private ulong _itemSize;
        public ulong ItemSize
        {
            get { return _itemSize; }
            set { SetProperty(ref _itemSize, value); }
        }

        // The sequence number this item has been added in the bin
        private int _itemAddedOrder;
        public int ItemAddedOrder
        {
            get { return _itemAddedOrder; }
            set { SetProperty(ref _itemAddedOrder, value); }
        }


        // The date this item has been added in the bin
        private DateTime _addedDate;
        public DateTime AddedDate
        {
            get { return _addedDate; }
            set { SetProperty(ref _addedDate, value); }
        }

        // Whether this item is just an Audio
        public bool IsAudioOnly
        {
            // Offline items are never audio-only. Project items count only when they have no
            // thumbnail.
            get { return IsOnline && (ItemType == BinItemTypes.kAudio || (ItemType == BinItemTypes.kProject && Thumbnail == null)); }
        }

        public bool IsRecording
        {
            // ItemPath must not be null here. The match ignores case, so "Clip.CAMREC" counts as a
            // recording.
            get { var lwrcaseItemPath = ItemPath.ToLower();  return IsOnline && (lwrcaseItemPath.EndsWith(NeverTranslateClass.NeverTranslate(".camrec")) || lwrcaseItemPath.EndsWith(NeverTranslateClass.NeverTranslate(".trec"))); }
        }
        
        // Gets or sets the position of the group of items added in the bin
        public int AddedPosition { get; set; }

        #endregion

        #region Actions

        // Opens explorer pointing to this item's file.
        public void OpenFileLocation()
        {
            try
            {
                // "/select," opens Explorer with the file highlighted. The path is quoted so
                // spaces survive, for example /select,"C:\My Clips\a.mp4".
                Process.Start(NeverTranslateClass.NeverTranslate("explorer.exe"), string.Format(NeverTranslateClass.NeverTranslate("/select,\"{0}\""), ItemPath));
            }
            catch (Exception)
            {
                // Any failure to start Explorer is shown to the user instead of being thrown.
                MessageBox.Show(WPFElementsRes.Properties.Resources.IDS_Open_Explorer_Error);
            }
        }

        // Action to trigger display media information
        public void ShowDetailsDialog()
        {
            // Uses the two-argument constructor, so this dialog never offers to copy into the
            // library. It shows the static properties with the dynamic text appended.
            ReusableDialog.ShowModal(new MediaPropertiesDialog(new MediaPropertiesViewModel(ItemName, ItemProperties + DynamicItemProperties)));
        }
        #endregion
    }
}
