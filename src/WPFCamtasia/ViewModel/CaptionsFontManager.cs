/*
 * Holds the global caption style (font family, text color, size, fill color with alpha, and
 * alignment) and mirrors each change to the captions gate. The setters skip unchanged values,
 * store the new value, push it through the matching SetGlobal call, and raise property change.
 * Font family, size and alignment changes also raise RichTextSizeChanged, which CaptionViewModel
 * raises as well for bold and italic. The constructor subscribes to the gate's
 * CaptionGlobalPropertiesChanged event, and CleanUp removes that subscription. Incoming values
 * flow back through the same setters, so only values that differ are sent to the gate again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using WPFCommonFiles;
using WPFCommonFiles.AttachedProperties;
using WPFCommonFiles.CustomControls;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Helpers;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel.ViewModel;

namespace WPFCamtasia.ViewModel
{
    public class CaptionsFontManager : ViewModelBase, IFocusReporter
    {
        public event EventHandler RichTextSizeChanged;
        
        #region Member Variables

        /// <summary>
        /// Can be null. The constructor, CleanUp, FontFamily, SetToDefaultFont and PopulateFontList
        /// check for that, but the other setters and the edit methods call it directly.
        /// </summary>
        private ICaptionsGate _captionsGate;
        private List<HeaderSeparatorComboBoxItemBase> _availableFontFamilies = new List<HeaderSeparatorComboBoxItemBase>();
        private string _fontFamily;
        private Color _textColor = Colors.White;
        private int _fontSize = 16;
        private Color _captionFillColor = Colors.Black;
        /// <summary>
        /// 191 out of 255 is about 75% opacity.
        /// </summary>
        private byte _fillAlpha = 191; // 128 is 50%
        private FontAlignment _fontAlignment;
        private bool _isTextAlignJustify;
        private bool _isTextAlignLeft;
        private bool _isTextAlignCenter;
        private bool _isTextAlignRight;

        #endregion Member Variables

        #region Constructors

        public CaptionsFontManager(ICaptionsGate captionsGate)
        {
            _captionsGate = captionsGate;

            if (_captionsGate != null)
            {
                _captionsGate.CaptionGlobalPropertiesChanged += GlobalPropertiesChangedHandler;
            }
        }

        #endregion Constructors

        #region Functions

        public void CleanUp()
        {
            if (_captionsGate != null)
            {
                _captionsGate.CaptionGlobalPropertiesChanged -= GlobalPropertiesChangedHandler;                
            }
        }

        public void OnRichTextSizeChanged(EventArgs e)
        {
            // Listeners are invoked synchronously on the calling thread, and with no subscribers
            // nothing happens.
            RichTextSizeChanged?.Invoke(this, e);
        }

        public void SetToDefaultFont()
        {
            // With a null gate, this passes null to FontFamily, whose setter then returns without
            // changing anything.
            FontFamily = _captionsGate?.GetDefaultADAFont();
        }

        #endregion Functions

        #region Properties

        #region Common

        public string FontFamily
        {
            get { return _fontFamily; }
            set
            {                
                // The field keeps the UI form of the name, and the gate receives the English form.
                // GlobalPropertiesChangedHandler converts incoming names back with ToUIFontFamily.
                if (_fontFamily == value || _captionsGate == null)
                {
                    return;
                }
                _fontFamily = value;
                _captionsGate.SetGlobalFontFamily(FontHelper.ToEnglishFontFamily(value));
                OnPropertyChanged("FontFamily");
                OnPropertyChanged("FontFamilyItem");
                OnRichTextSizeChanged(EventArgs.Empty);
            }
        }

        #endregion Common

        #region Font Family

        /// <summary>
        /// The item is found by matching stringVal against the stored name. It is null when nothing
        /// matches, for example before PopulateFontList has filled the list. The setter needs a
        /// non-null item.
        /// </summary>
        public HeaderSeparatorComboBoxItemBase FontFamilyItem
        {
            get 
            {
                if (AvailableFontFamilies == null)
                {
                    return null;
                }
                
                return AvailableFontFamilies.FirstOrDefault(x => x.stringVal == _fontFamily);
            }
            set
            {
                FontFamily = value.stringVal;
            }
        }

        public List<HeaderSeparatorComboBoxItemBase> AvailableFontFamilies
        {
            get { return _availableFontFamilies; }
            set
            {
                if (SetProperty(ref _availableFontFamilies, value, "AvailableFontFamilies"))
                {
                    OnPropertyChanged("FontFamilyItem");
                }
            }
        }

        public void PopulateFontList()
        {
            // Runs only when the gate is ready and the list is still null or empty, so repeated
            // calls after a successful load do nothing.
            if (_captionsGate != null && _captionsGate.IsReady
                && (_availableFontFamilies == null ||  _availableFontFamilies.Count == 0))
            {                               
                // Assigns the field directly rather than the property setter, which is why the two
                // notifications are raised by hand at the end.
                _availableFontFamilies = FontHelper.LoadFontFamilies();

                var headerSeparator = new List<HeaderSeparatorComboBoxItemBase>();
                headerSeparator.Add(new HeaderSeparatorComboBoxItemBase() { stringVal = WPFElementsRes.Properties.Resources.IDS_Recommended_Fonts, IsHeader = true });
                headerSeparator.AddRange(HeaderSeparatorComboBoxItemBase.GetHeaderSeparatorForStrings(_captionsGate.GetADAFontList()));
                headerSeparator.Add(new HeaderSeparatorComboBoxItemBase() { stringVal = WPFElementsRes.Properties.Resources.IDS_All_Fonts, IsHeader = true });

                // The final order is a Recommended header, the gate's ADA font entries, an All
                // Fonts header, then every loaded family.
                _availableFontFamilies.InsertRange(0, headerSeparator);

                OnPropertyChanged("AvailableFontFamilies");
                OnPropertyChanged("FontFamilyItem");
            }
        }

        #endregion Font Family

        #region Text Color

        public Color TextColor
        {
            get { return _textColor; }
            set
            {
                if (_textColor == value)
                {
                    return;
                }
                _textColor = value;
                _captionsGate.SetGlobalTextColor(value);
                OnPropertyChanged("TextColor");
            }
        }

        #endregion Text Color

        #region Font Size

        public int FontSize
        {
            get { return _fontSize; }
            set
            {
                if (_fontSize == value)
                {
                    return;
                }
                _fontSize = value;
                _captionsGate.SetGlobalFontSize(value);
                OnPropertyChanged("FontSize");
                OnRichTextSizeChanged(EventArgs.Empty);
            }
        }

        #endregion Font Size

        #region Fill

        public Color CaptionFillColor
        {
            get { return _captionFillColor;  }
            set
            {
                if (_captionFillColor == value)
                {
                    return;
                }
                _captionFillColor = value;
                SetFillColor();
                OnPropertyChanged("CaptionFillColor");
            }
        }

        public byte FillAlpha
        {
            get { return _fillAlpha; }
            set
            {
                if (_fillAlpha == value)
                {
                    return;
                }
                _fillAlpha = value;
                SetFillColor();
                OnPropertyChanged("FillAlpha");
            }
        }

        void SetFillColor()
        {
            // Only the RGB channels of CaptionFillColor are used, and the alpha comes from
            // FillAlpha. For example, Black with alpha 191 is sent as ARGB(191, 0, 0, 0).
            _captionsGate.SetGlobalFillColor(Color.FromArgb(_fillAlpha, _captionFillColor.R, _captionFillColor.G, _captionFillColor.B));
        }

        #endregion Fill

        #region Alignment

        public FontAlignment FontAlignment
        {
            get { return _fontAlignment; }
            set
            {
                // There is no equality check, so every assignment pushes to the gate and raises
                // both events, even when the value is the same.
                _fontAlignment = value;
                _captionsGate.SetGlobalTextAlignment(value);
                OnPropertyChanged("FontAlignment");
                OnRichTextSizeChanged(EventArgs.Empty);
            }
        }

        public bool IsTextAlignJustify
        {
            get { return _isTextAlignJustify; }
            set
            {
                // Setting the flag to true selects the matching alignment. Setting it to false
                // only clears the flag, and the other three flags are not touched here.
                if (_isTextAlignJustify != value)
                {
                    _isTextAlignJustify = value;

                    if (value)
                    {
                        FontAlignment = FontAlignment.Justified;
                    }

                    OnPropertyChanged("IsTextAlignJustify");
                }
            }
        }

        public bool IsTextAlignLeft
        {
            get { return _isTextAlignLeft; }
            set
            {
                if (_isTextAlignLeft != value)
                {
                    _isTextAlignLeft = value;

                    if (value)
                    {
                        FontAlignment = FontAlignment.Left;
                    }

                    OnPropertyChanged("IsTextAlignLeft");
                }
            }
        }

        public bool IsTextAlignCenter
        {
            get { return _isTextAlignCenter; }
            set
            {
                if (_isTextAlignCenter != value)
                {
                    _isTextAlignCenter = value;

                    if (value)
                    {
                        FontAlignment = FontAlignment.Center;
                    }

                    OnPropertyChanged("IsTextAlignCenter");
                }
            }
        }

        public bool IsTextAlignRight
        {
            get { return _isTextAlignRight; }
            set
            {
                if (_isTextAlignRight != value)
                {
                    _isTextAlignRight = value;

                    if (value)
                    {
                        FontAlignment = FontAlignment.Right;
                    }

                    OnPropertyChanged("IsTextAlignRight");
                }
            }
        }

        #endregion Alignment

        #region Public Methods
        public void StartControlEdit(FreezeType freezeType)
        {
            // The call is forwarded only while the gate reports IsReady; otherwise it is dropped.
            // EndControlEdit applies the same check.
            if (_captionsGate.IsReady)
            {
                _captionsGate.StartControlEdit(freezeType);
            }
        }

        public void EndControlEdit(FreezeType freezeType, bool cancel)
        {
            if (_captionsGate.IsReady)
            {
                _captionsGate.EndControlEdit(freezeType, cancel);
            }
        }

        #endregion Public Methods

        #region EventHandlers

        public void GlobalPropertiesChangedHandler(object sender, CaptionGlobalPropertiesChangedUIEventArgs args)
        {
            // update properties
            FontFamily = FontHelper.ToUIFontFamily(args.FontFamily);
            TextColor = args.TextColor;
            FontSize = args.FontSize;
            // The packed fill color is split: its RGB goes to CaptionFillColor and its alpha to
            // FillAlpha, so SetFillColor rebuilds the same ARGB.
            CaptionFillColor = Color.FromRgb(args.FillColor.R, args.FillColor.G, args.FillColor.B);
            FillAlpha = args.FillColor.A;
            // All four flags are assigned, with exactly one true for a known alignment. A flag's
            // setter only moves FontAlignment when that flag changes to true.
            IsTextAlignJustify = args.Alignment == FontAlignment.Justified;
            IsTextAlignLeft = args.Alignment == FontAlignment.Left;
            IsTextAlignCenter = args.Alignment == FontAlignment.Center;
            IsTextAlignRight = args.Alignment == FontAlignment.Right;
        }

        #endregion EventHandlers

        #endregion Properties
    }
}
