/*
 * Keeps a RichText value and a RichTextBox's FlowDocument in step in both directions. It inserts
 * soft line wraps where the bound ITextWrapper says and dims any text past the wrapper's split
 * index. Edits in the box are sanitized, read back into RichText and re-wrapped. A RichText set
 * from outside is written into the document and re-wrapped. _RichTextSyncingInProgress keeps each
 * direction from re-entering the other. The wrap and split indexes from the last re-wrap are
 * cached, both to detect a deleted wrap and to fade text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interactivity;
using System.Windows.Media;
using JetBrains.Annotations;
using WPFCamtasia.FlowDocumentUtil;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.DataTypes;
using Application = System.Windows.Application;
using CSUtil = WPFCamtasia.FlowDocumentUtil.CSUtil;
using Monitor = System.Windows.Forms.Screen;
using Util = WPFCamtasia.FlowDocumentUtil.Util;

namespace WPFCamtasia.AttachedBehaviors
{
    [UsedImplicitly]
    internal class CaptionTextWrapBehavior : Behavior<RichTextBox>
    {
        /// <summary>
        /// Set both by RichTextBox_TextChanged and from outside. Only outside sets reach the
        /// document, because the callback ignores changes made while the sync flag is up.
        /// </summary>
        public static readonly DependencyProperty RichTextProperty = DependencyProperty.Register("RichText",
            typeof(RichText), typeof(CaptionTextWrapBehavior),
            new PropertyMetadata(OnRichTextChanged));

        /// <summary>
        /// Optional. With no wrapper, ReWrapDocument applies an empty wrap list and no split index,
        /// so no text is dimmed.
        /// </summary>
        public static readonly DependencyProperty TextWrapperProperty = DependencyProperty.Register("TextWrapper",
            typeof(ITextWrapper), typeof(CaptionTextWrapBehavior));

        /// <summary>
        /// The brush value itself is never read. A change only re-runs the fade, which takes its
        /// colour from the document's Foreground.
        /// </summary>
        public static readonly DependencyProperty TextBrushProperty = DependencyProperty.Register("TextBrush",
            typeof(Brush), typeof(CaptionTextWrapBehavior), new PropertyMetadata(null, OnTextBrushChanged));

        private bool _RichTextSyncingInProgress;

        /// <summary>
        /// Wrap i sits i characters later in the document than its cached index, because i earlier
        /// wraps come before it. Example: a cache of [5, 12] places wraps at document characters 5
        /// and 13.
        /// </summary>
        private List<int> _CachedWrapIndexes;
        /// <summary>
        /// -1 means no split, so the whole document keeps full colour.
        /// </summary>
        private int _CachedSplitIndex = -1;

        protected override void OnAttached()
        {
            AssociatedObject.TextChanged += RichTextBox_TextChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.TextChanged -= RichTextBox_TextChanged;
        }

        void RichTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_RichTextSyncingInProgress)
                return;
            _RichTextSyncingInProgress = true;
            // Order matters. A deleted wrap is repaired before the text is read, and RichText is
            // read with the cached wrap indexes before they are replaced by ReWrapDocument. The
            // cache counts no wrap characters, while the bold and italic ranges are document
            // positions, so the wraps are mapped to where they sit in the document.
            IfUserDeletedALineWrapFixIt(e);
            CSUtil.SanitizeText(AssociatedObject.Document);
            RichText = CSUtil.GetRichText(AssociatedObject.Document, Wrapper.WrapCharIndexes(_CachedWrapIndexes));
            ReWrapDocument();    
            _RichTextSyncingInProgress = false;
        }

        public RichText RichText
        {
            get { return (RichText)GetValue(RichTextProperty); }
            set { SetValue(RichTextProperty, value); }
        }

        private static void OnRichTextChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (o is CaptionTextWrapBehavior)
            {
                (o as CaptionTextWrapBehavior).OnRichTextChanged((RichText)e.NewValue);
            }
        }

        /// <summary>
        /// A null value is ignored and the document keeps its content. The flag stops the
        /// TextChanged events raised by SetText and wrapping from being read straight back into
        /// RichText.
        /// </summary>
        private void OnRichTextChanged(RichText newRichText)
        {
            if (newRichText == null)
                return;
            if (!_RichTextSyncingInProgress)
            {
                _RichTextSyncingInProgress = true;
                Wrapper.SetText(AssociatedObject.Document, newRichText);
                ReWrapDocument();
                _RichTextSyncingInProgress = false;
            }
        }

        public ITextWrapper TextWrapper
        {
            get { return (ITextWrapper) GetValue(TextWrapperProperty); }
            set { SetValue(TextWrapperProperty, value); }
        }

        public Brush TextBrush
        {
            get { return (Brush) GetValue(TextBrushProperty); }
            set { SetValue(TextBrushProperty, value); }
        }

        private static void OnTextBrushChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var behavior = sender as CaptionTextWrapBehavior;
            if (behavior != null)
                behavior.OnTextBrushChanged((Brush)e.NewValue);
        }

        public void OnTextBrushChanged(Brush newValue)
        {
            FadeOutExcessText();
        }

        /// <summary>
        /// When the removed character was a wrap, the edit erased only that wrap. The character one
        /// step from the caret, in the caret's logical direction, is removed as well, so the
        /// keystroke deletes visible text. Nothing more is removed if the caret is at an end of the
        /// document.
        /// </summary>
        private void IfUserDeletedALineWrapFixIt(TextChangedEventArgs e)
        {
            if (!DidUserDeleteALineWrapChar(e))
                return;
            var textPointer =
                AssociatedObject.CaretPosition.GetPositionAtOffset(AssociatedObject.CaretPosition.LogicalDirection == LogicalDirection.Forward
                    ? 1
                    : -1);
            if (textPointer != null)
                new TextRange(AssociatedObject.CaretPosition, textPointer).Text = "";
        }

        private bool DidUserDeleteALineWrapChar(TextChangedEventArgs e)
        {
            // Only a single change that removed exactly one symbol can be a deleted wrap. Typing,
            // pasting and removing longer ranges pass through.
            if (e.Changes.Count != 1) return false;

            if (e.Changes.First().RemovedLength != 1) return false;

            var characterIndex =
                Util.ToCharIndex(AssociatedObject.Document, AssociatedObject.Document.ContentStart.GetPositionAtOffset(e.Changes.First().Offset));

            if (_CachedWrapIndexes != null)
            {
                for (int i = 0; i < _CachedWrapIndexes.Count; i++)
                {
                    // Compares against the wrap's document position: the cached index shifted by
                    // the i wraps before it.
                    if (characterIndex == _CachedWrapIndexes[i] + i)
                        return true;
                }
            }

            return false;
        }

        private void ReWrapDocument()
        {
            int splitIndex = -1;
            string docText = Wrapper.GetText(AssociatedObject.Document);

            var textWrapper = TextWrapper;
            List<int> wrapIndexes = textWrapper == null
                ? new List<int>()
                : textWrapper.WordWrapIndexes(RichText, ref splitIndex).WithoutHardWraps(docText).ToList();

            // Any TextChanged that ApplyWrapping raises is turned away by the sync flag, which
            // both callers hold. If no wrapper reports a split, splitIndex stays -1.
            Wrapper.ApplyWrapping(AssociatedObject.Document, wrapIndexes);
            _CachedWrapIndexes = wrapIndexes;
            _CachedSplitIndex = splitIndex;

            FadeOutExcessText();
        }

        /// <summary>
        /// Splits the document at the cached split index. Text before the split gets the document's
        /// Foreground, and text after it gets the same colour at 30% alpha. Example: an opaque
        /// alpha of 255 becomes 255 × 0.3 = 76.5, which Math.Round takes to 76. If the index cannot
        /// be mapped to a position, the whole document keeps full colour.
        /// </summary>
        private void FadeOutExcessText()
        {
            // Also reached from the TextBrush callback, which can run before the behavior is
            // attached.
            if (AssociatedObject == null)
                return;
            FlowDocument document = AssociatedObject.Document;
            TextPointer splitPointer = _CachedSplitIndex < 0
                ? document.ContentEnd
                : Wrapper.FromWrapIgnoringCharIndex(document, _CachedSplitIndex);

            if (splitPointer == null)
                splitPointer = document.ContentEnd;
            var usableText = new TextRange(document.ContentStart, splitPointer);
            var excessText = new TextRange(splitPointer, document.ContentEnd);
            usableText.ApplyPropertyValue(FlowDocument.ForegroundProperty, document.Foreground);
            excessText.ApplyPropertyValue(FlowDocument.ForegroundProperty,
                BrushTimesOpacity(document.Foreground, 0.3));
        }

        private static Brush BrushTimesOpacity(Brush brush, double opacity)
        {
            // Only a SolidColorBrush can be dimmed; any other brush gives null.
            var stockBrush = brush as SolidColorBrush;
            if (stockBrush == null)
                return null;
            return new SolidColorBrush(ColorTimesOpacity(stockBrush.Color, opacity));
        }

        private static Color ColorTimesOpacity(Color color, double opacity)
        {
            return Color.FromArgb((byte)Math.Round(opacity * color.A), color.R, color.G, color.B);
        }
    }
}
