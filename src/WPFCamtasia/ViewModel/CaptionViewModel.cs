/*
 * Backs a single caption entry: it holds the caption's media and keyframe ids, its start and end
 * frames, its duration, its rich text and its UI flags, and exposes the commands the view binds
 * to. Text edits, clearing and merging go straight through the captions gate. Duration changes,
 * selection, playhead moves, splits and control-edit brackets are delegated to the owning
 * CaptionsViewModel. The derived VisibleDuration and SplitButtonVisibility values are never
 * stored; the setters of Frame, EndFrame, FullDuration and SplitIndex raise change notifications
 * for them instead. Each command is created on first access and cached in its field.
 */
using System.Windows;
using System.Windows.Input;
using WPFCommonFiles.AttachedProperties;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace WPFCamtasia.ViewModel
{
    public class CaptionViewModel : ViewModelBase, IFocusReporter
    {
        #region Member Variables

        /// <summary>
        /// Used directly for the text, clear and merge operations; all other edits go through
        /// CaptionManager.
        /// </summary>
        private readonly ICaptionsGate _captionsGate;

        private ObjectId _captionableMediaId;
        private ObjectId _captionKeyframeId;
        private long _frame;
        private long _endFrame;
        private long _fullDuration;
        private RichText _richText;
        private bool _isSelected;
        private bool _isEditable;
        private bool _focusRichText;
        private bool _addAfter;
        /// <summary>
        /// Starts at -1, meaning no split position; SplitButtonVisibility stays collapsed for any
        /// value of 0 or below.
        /// </summary>
        private int _splitIndex = -1;
        private bool _textSelectionBold;
        private bool _textSelectionItalicize;
        private CaptionMode _captionMode;

        #endregion Member Variables

        #region Constructors
        /// <summary>
        /// CaptionManager is dereferenced by FullDuration, the bold and italic setters and most
        /// commands, so it has to be non-null for those to work.
        /// </summary>
        public CaptionViewModel(CaptionsViewModel captionManager, ICaptionsGate captionsGate)
        {
            CaptionManager = captionManager;
            _captionsGate = captionsGate;
        }

        #endregion Constructors

        #region Properties

        public CaptionsViewModel CaptionManager { get; private set; }

        public ObjectId CaptionableMediaId
        {
            get { return _captionableMediaId; }
            set
            {
                SetProperty(ref _captionableMediaId, value, "CaptionableMediaId");
            }
        }

        public ObjectId CaptionKeyframeId
        {
            get { return _captionKeyframeId; }
            set
            {
                SetProperty(ref _captionKeyframeId, value, "CaptionKeyframeId");
            }
        }

        public long Frame
        {
            get { return _frame; }
            set
            {
                // The dependent properties are re-notified only when SetProperty reports a change,
                // so assigning the same frame raises nothing.
                if (SetProperty(ref _frame, value, "Frame"))
                {
                    OnPropertyChanged("VisibleDuration");
                    OnPropertyChanged("SplitButtonVisibility");
                }

            }
        }

        public long EndFrame
        {
            get { return _endFrame; }
            set
            {
                if (SetProperty(ref _endFrame, value, "EndFrame"))
                {
                    OnPropertyChanged("VisibleDuration");
                    OnPropertyChanged("SplitButtonVisibility");
                }
            }
        }

        /// <summary>
        /// Outside a UI update, the setter does not store the value; it only asks the manager to
        /// change the caption duration. The field and its notifications change only when the value
        /// is assigned again while CaptionManager.IsUIUpdating is true.
        /// </summary>
        public long FullDuration
        {
            get { return _fullDuration; }
            set
            {
                if (_fullDuration == value)
                {
                    return;
                }
                if (CaptionManager.IsUIUpdating)
                {
                    _fullDuration = value;
                    OnPropertyChanged("FullDuration");
                    OnPropertyChanged("SplitButtonVisibility");
                    return;
                }
                CaptionManager.ChangeCaptionDuration(CaptionableMediaId, CaptionKeyframeId, value);
            }
        }

        /// <summary>
        /// Computed on every read with no clamping: Frame 100 and EndFrame 130 give 30, and an
        /// EndFrame below Frame gives a negative value.
        /// </summary>
        public long VisibleDuration
        {
            get
            {
                return EndFrame - Frame;
            }

        }

        public RichText RichText
        {
            get { return _richText; }
            set
            {
                // The gate is told about the new text only when the value actually changed, and
                // IsTextEmpty is re-notified after the gate call.
                if (SetProperty(ref _richText, value, "RichText"))
                {
                    _captionsGate.ChangeCaptionText(CaptionableMediaId, CaptionKeyframeId, value);
                    OnPropertyChanged("IsTextEmpty");
                }
            }
        }

        public bool IsTextEmpty
        {
            // Reads RichText.Text, so RichText must already be assigned when the view reads this
            // property.
            get { return string.IsNullOrEmpty(RichText.Text); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                SetProperty(ref _isSelected, value, "IsSelected");
            }
        }

        public int SplitIndex
        {
            get { return _splitIndex; }
            set
            {
                if (SetProperty(ref _splitIndex, value, "SplitIndex"))
                {
                    OnPropertyChanged("SplitButtonVisibility");
                }
            }
        }

        public bool IsEditable
        {
            get { return _isEditable; }
            set
            {
                SetProperty(ref _isEditable, value, "IsEditable");
            }
        }

        public bool FocusRichText
        {
            get { return _focusRichText; }
            set
            {
                SetProperty(ref _focusRichText, value, "FocusRichText");
            }
        }

        public bool AddAfter
        {
            get { return _addAfter; }
            set
            {
                SetProperty(ref _addAfter, value, "AddAfter");
            }
        }

        public Visibility SplitButtonVisibility
        {
            get
            {
                // The button shows only when SplitIndex is at least 1 and the visible span is at
                // least 2 frames. For example, SplitIndex 3 with Frame 10 and EndFrame 11 gives a
                // duration of 1, so the button is collapsed.
                if (SplitIndex <= 0 || VisibleDuration <= 1)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public bool TextSelectionBold
        {
            get { return _textSelectionBold; }
            set
            {
                // A change to the flag raises the font manager's RichTextSizeChanged through the
                // shared CaptionsFontManager, the same event the font manager raises for font,
                // size and alignment changes.
                if (SetProperty(ref _textSelectionBold, value, "TextSelectionBold"))
                {
                    CaptionManager.CaptionsFontManager.OnRichTextSizeChanged(System.EventArgs.Empty);
                }
            }
        }

        public bool TextSelectionItalicize
        {
            get { return _textSelectionItalicize; }
            set
            {
                if (SetProperty(ref _textSelectionItalicize, value, "TextSelectionItalicize"))
                {
                    CaptionManager.CaptionsFontManager.OnRichTextSizeChanged(System.EventArgs.Empty);
                }
            }
        }

        public CaptionMode CaptionMode
        {
            get { return _captionMode; }
            set
            {
                SetProperty(ref _captionMode, value, "CaptionMode");
            }
        }
        #endregion

        #region Commands Functions

        /// <summary>
        /// The manager selects the caption first, then FocusRichText is set so the bound editor can
        /// take focus.
        /// </summary>
        void SelectAndFocusCaption()
        {
            CaptionManager.SelectCaption(this);
            FocusRichText = true;
        }

        ICommand _selectAndFocusCaptionCommand;
        public ICommand SelectAndFocusCaptionCommand
        {
            get
            {
                // Can execute only while CaptionMode is Standard or Simple.
                return _selectAndFocusCaptionCommand ??
                    (_selectAndFocusCaptionCommand = new RelayCommand(SelectAndFocusCaption,
                    () => CaptionMode == CaptionMode.Standard || CaptionMode == CaptionMode.Simple));
            }
        }

        void MovePlayheadToStartOfCaption()
        {
            CaptionManager.MovePlayheadToStartOfCaption(this);
        }

        ICommand _movePlayheadToStartOfCaptionCommand;
        public ICommand MovePlayheadToStartOfCaptionCommand
        {
            get
            {
                // Can execute only while CaptionMode is Simple.
                return _movePlayheadToStartOfCaptionCommand ??
                    (_movePlayheadToStartOfCaptionCommand = new RelayCommand(MovePlayheadToStartOfCaption,
                    () => CaptionMode == CaptionMode.Simple));
            }
        }

        void SplitText(object splitIndex)
        {
            // A boxed int parameter wins. Any other parameter, including null or the string "5",
            // falls back to the SplitIndex property.
            CaptionManager.SplitText(this, splitIndex is int ? (int)splitIndex : SplitIndex);
        }

        ICommand _splitTextCommand;
        public ICommand SplitTextCommand
        {
            get
            {
                return _splitTextCommand ??
                    (_splitTextCommand = new RelayCommand<object>(index => SplitText(index),
                    index => true));
            }
        }

        void SplitTextAtPlayhead(int splitIndex)
        {
            // Index 0 does not split; it moves the caption's start to the playhead. Every other
            // index is passed on as a split position.
            if (splitIndex == 0)
            {
                CaptionManager.MoveStartOfCaptionToPlayhead(this);
            }
            else
            {
                CaptionManager.SplitTextAtPlayhead(this, splitIndex);
            }
        }

        ICommand _splitTextAtPlayheadCommand;
        public ICommand SplitTextAtPlayheadCommand
        {
            get
            {
                return _splitTextAtPlayheadCommand ??
                    (_splitTextAtPlayheadCommand = new RelayCommand<int>(SplitTextAtPlayhead,
                    index => true));
            }
        }

        private void DeleteCaptionText()
        {
            // Sends an empty RichText to the gate without going through the RichText setter, so
            // _richText and IsTextEmpty are not changed here.
            _captionsGate.ChangeCaptionText(CaptionableMediaId, CaptionKeyframeId, new RichText());
        }

        private bool CanDeleteCaptionText
        {
            get
            {
                // Enabled only when the caption is editable and has non-empty text.
                return IsEditable && !string.IsNullOrEmpty(RichText.Text);
            }
        }

        ICommand _deleteCaptionTextCommand;
        public ICommand DeleteCaptionTextCommand
        {
            get
            {
                return _deleteCaptionTextCommand ??
                    (_deleteCaptionTextCommand = new RelayCommand(DeleteCaptionText,
                    () => CanDeleteCaptionText));
            }
        }

        private void MergeCaptionWithPrevious()
        {
            _captionsGate.MergeCaptionWithPrevious(CaptionableMediaId, CaptionKeyframeId);
        }

        private bool CanMergeCaptionWithPrevious
        {
            get
            {
                // The gate is queried each time the command evaluates CanExecute, so this result
                // is not cached.
                return _captionsGate.CanMergeWithPreviousCaption(CaptionableMediaId, CaptionKeyframeId);
            }
        }

        ICommand _mergeCaptionWithPreviousCommand;
        public ICommand MergeCaptionWithPreviousCommand
        {
            get
            {
                return _mergeCaptionWithPreviousCommand ??
                    (_mergeCaptionWithPreviousCommand = new RelayCommand(MergeCaptionWithPrevious,
                    () => CanMergeCaptionWithPrevious));
            }
        }

        #endregion Commands Functions

        #region Public Methods

        /// <summary>
        /// Forwards to the manager and is paired with EndControlEdit using the same freeze type.
        /// </summary>
        public void StartControlEdit(FreezeType freezeType)
        {
            CaptionManager.StartControlEdit(freezeType);            
        }

        public void EndControlEdit(FreezeType freezeType, bool cancel)
        {
            CaptionManager.EndControlEdit(freezeType, cancel);
        }

        #endregion Public Methods
    }
}
