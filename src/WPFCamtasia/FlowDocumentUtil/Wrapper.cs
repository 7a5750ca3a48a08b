using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using WPFCommonFiles.DataTypes;

namespace WPFCamtasia.FlowDocumentUtil
{
    public static class Wrapper
    {
        // Wrap points are marked with the Unicode line separator, which is stripped out again when the text is read back.
        private const char WrapChar = '\u2028';
        /// <summary>
        /// Must hold the same character as WrapChar.
        /// </summary>
        private const string WrapStr = "\u2028";

        // Get the document text without wrap characters or the trailing newline.
        public static string GetText(FlowDocument doc) {
            var fullRange = new TextRange(doc.ContentStart, doc.ContentEnd);
            var text = fullRange.Text.Replace(WrapStr, "");
            // Drops the final paragraph end; the length of 2 assumes Environment.NewLine is the
            // carriage return and line feed pair.
            if (text.EndsWith(System.Environment.NewLine))
                text = text.Substring(0, text.Length - 2);
            return text;
        }

        public static void SetText(FlowDocument doc, RichText richText) {
            var fullRange = new TextRange(doc.ContentStart, doc.ContentEnd);
            // Replacing the whole text removes earlier wrap characters and formatted runs before
            // the ranges are applied.
            fullRange.Text = richText.Text;
            // A null list applies nothing of its kind; the other list is still applied.
            if (richText.BoldRanges == null && richText.ItalicRanges == null)
                return;
            foreach (var range in richText.BoldRanges ?? new List<IntegerRange>()) {
                // Each endpoint walks the whole document again, so the cost grows with ranges
                // times pieces; ranges that resolve to no pointer are skipped.
                var startPoint = Util.FromCharIndex(doc, range.Start);
                var endPoint = Util.FromCharIndex(doc, range.End);
                if (startPoint == null || endPoint == null)
                    continue;
                var axRange = new TextRange(startPoint, endPoint);
                axRange.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
            }
            foreach (var range in richText.ItalicRanges ?? new List<IntegerRange>()) {
                var startPoint = Util.FromCharIndex(doc, range.Start);
                var endPoint = Util.FromCharIndex(doc, range.End);
                if (startPoint == null || endPoint == null)
                    continue;
                var axRange = new TextRange(startPoint, endPoint);
                axRange.ApplyPropertyValue(TextElement.FontStyleProperty, FontStyles.Italic);
            }            
        }

        // Do not force a line feed or carriage return at the previous character, or at the character in question.
        public static IEnumerable<int> WithoutHardWraps(this IEnumerable<int> wrapPoints, string text) {
            // Example: for "ab\r\ncd", index 1 is kept while 2, 3 and 4 are dropped, as are 0 and
            // any index at or past the length.
            return wrapPoints.Where(idx => idx >= 1 && idx < text.Length && text[idx - 1] != '\n' && text[idx] != '\r' && text[idx] != '\n');
        } 

        // The document indexes of the wrap characters that ApplyWrapping places at these wrap-free indexes: each earlier
        // wrap adds one character, so wraps at 10, 20 and 30 sit at 10, 21 and 32.
        public static List<int> WrapCharIndexes(IEnumerable<int> wrapIndexes) {
            return wrapIndexes.Select((idx, wrapsBefore) => idx + wrapsBefore).ToList();
        }

        // Place a wrap character at each of the provided points, replacing any existing wrap characters.
        public static void ApplyWrapping(FlowDocument doc, IEnumerable<int> wrapIndexes) {
            // First, find the TextPointers of all existing added characters and determine their indexes.
            var existingRanges = new List<TextRange>();
            // Indexes are recorded in wrap-free text, the same space as wrapIndexes; the early
            // exit compares the two in order and enumerates wrapIndexes a second time.
            var existingIndexes = new List<int>();

            for (var startPtr = doc.ContentStart; startPtr != null; startPtr = startPtr.GetNextContextPosition(LogicalDirection.Forward)) {
                var texts = startPtr.GetTextInRun(LogicalDirection.Forward);
                for (int i=0; i < texts.Length; i++) {
                    if (texts[i] == WrapChar) {
                        var charRange = new TextRange(startPtr.GetPositionAtOffset(i), startPtr.GetPositionAtOffset(i + 1));
                        existingRanges.Add(charRange);
                        var existingCount = existingIndexes.Count;
                        // Subtracting the wraps already found removes their shift: wraps at
                        // document indexes 5 and 11 record 5 and 10.
                        existingIndexes.Add(Util.ToCharIndex(doc, charRange.Start) - existingCount);
                    }
                }
            }

            // Exit early if we didn't find any wrap character positions to change.
            if (wrapIndexes.SequenceEqual(existingIndexes))
                return;

            // If the wrapped positions are different, clear out our existing wrap characters.
            foreach (var existingRange in existingRanges)
                existingRange.Text = string.Empty;
            
            // Then, set wrap characters at all the provided positions. For performance, caller is responsible for ensuring that the parameter collection is immutable if it may get changed while we're working with it. ToList forces immediate evaluation and generation of the index list.
            foreach (var ptr in Util.FromCharIndex(doc, wrapIndexes.ToList()))
                ptr.InsertTextInRun(WrapStr);
        }

        // The character offset is measured where WrapStr characters are ignored.
        public static TextPointer FromWrapIgnoringCharIndex(FlowDocument doc, int index) {
            // The index is counted in wrap-free text; matchedCharsIgnored totals the wrap
            // characters in earlier runs. An index at or past the last run's wrap-free end returns
            // null.
            var matchedCharsIgnored = 0;

            // Only runs are considered; line breaks and paragraph ends are skipped.
            foreach (var piece in Util.DocTextPieces(doc)) {
                if (piece.Type != TextPieceType.Run)
                    continue;

                var indexesToIgnore = piece.Text.Count(ch => ch == WrapChar);
                // Example: a run holding "ab", a wrap and "cd" spans 0 to 5 with a wrap-free end
                // of 4, so index 3 maps to offset 4, just before 'd'.
                if (index < piece.EndCharIndex - matchedCharsIgnored - indexesToIgnore) {
                    var modIndex = FromWrapIgnoringCharIndexToCharIndex(piece.Text, index - (piece.StartCharIndex - matchedCharsIgnored));
                    return piece.Run.ContentStart.GetPositionAtOffset(modIndex);
                } else
                    matchedCharsIgnored += indexesToIgnore;
            }

            return null;
        }

        /// <summary>
        /// The index of the pointer in the text GetText returns, where WrapStr characters are
        /// ignored: a pointer just after wraps at document indexes 5 and 11 gives its index less 2.
        /// </summary>
        public static int ToWrapIgnoringCharIndex(FlowDocument doc, TextPointer ptr) {
            return new TextRange(doc.ContentStart, ptr).Text.Replace(WrapStr, "").Length;
        }

        // Precondition: wrapIgnoringIndex is a 0-based index relative to the beginning of the string.
        public static int FromWrapIgnoringCharIndexToCharIndex(string text, int wrapIgnoringIndex)
        {
            // Negative input maps to 0, and an index past the last non-wrap character maps to -1.
            if (wrapIgnoringIndex < 0)
                return 0;
            for (int i = 0; i < text.Length; i++) {
                if (text[i] != WrapChar) {
                    if (wrapIgnoringIndex == 0)
                        return i;
                    wrapIgnoringIndex--;
                }
            }
            return -1;
        }
    }
}
