using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using WPFCommonFiles.DataTypes;

namespace WPFCamtasia.FlowDocumentUtil
{
    public static class Util
    {
        // Given an Inline, set its start char index and return the Inline as a TextPiece.
        private static TextPiece MakeInlinePiece(Inline inline, System.Func<TextPiece, int> advanceCharIndex)
        {
            var piece = TextPiece.FromInline(inline);
            piece.StartCharIndex = advanceCharIndex(piece);
            return piece;
        }

        // Given a paragraph, set its start char index and return the Paragraph as a TextPiece.
        private static TextPiece MakeParagraphEndPiece(System.Func<TextPiece, int> advanceCharIndex)
        {
            var piece = TextPiece.FromParagraphEnd();
            piece.StartCharIndex = advanceCharIndex(piece);
            return piece;
        }

        // Get all Inline pieces, setting the StartCharIndex of each to its index in the document.
        // Inlines nested in Spans are included in place of the Spans themselves.
        public static IEnumerable<TextPiece> DocTextPieces(InlineCollection inlines, System.Func<TextPiece, int> advanceCharIndex) {
            // Each inline claims its start index as it is yielded, so pieces are indexed only when
            // enumerated, in document order.
            foreach (var inline in inlines) {
                if (inline is Span) {
                    foreach (var piece in DocTextPieces((inline as Span).Inlines, advanceCharIndex))
                        yield return piece;
                } else {
                    yield return MakeInlinePiece(inline, advanceCharIndex);
                }
            }
        }

        // Get all pieces for a flow document, setting the StartCharIndex of each to its index in the document.
        public static IEnumerable<TextPiece> DocTextPieces(FlowDocument doc)
        {
            // First, walk through all blocks to determine the char index of each.
            var charIndex = 0;
            // charIndex lives in the iterator, so each enumeration of the result restarts at 0.
            // Example: paragraphs "ab" and "c" give runs 0 to 2 and 4 to 5, with paragraph ends 2
            // to 4 and 5 to 7.
            System.Func<TextPiece, int> advanceCharIndex =
                piece => {
                    var result = charIndex;
                    charIndex += piece.Text.Length;
                    return result;
                };

            foreach (var block in doc.Blocks) {
                var paragraph = block as Paragraph;
                // Blocks that are not paragraphs are skipped.
                if (paragraph != null) {
                    // If the block is a paragraph, then we want the text of all contained runs as well as 1 character for the paragraph end.
                    foreach (var piece in DocTextPieces(paragraph.Inlines, advanceCharIndex)) 
                        yield return piece;
                    yield return MakeParagraphEndPiece(advanceCharIndex); 
                } 
            }
        }

        public static void DeleteNonTextBlocks(FlowDocument doc)
        {
            // Copied to a list because the block collection is modified while looping.
            foreach (var block in doc.Blocks.ToList())
                if (!(block is Paragraph)) 
                    doc.Blocks.Remove(block);
        }

        public static void FlattenSpans(FlowDocument doc)
        {
            foreach (var block in doc.Blocks.ToList()) {
                var paragraph = block as Paragraph;
                if (paragraph != null && paragraph.Inlines.Any(inline => inline is Span)) {
                    // The leaves are collected before Clear, which detaches the spans they are
                    // read from.
                    var inlines = InlineLeafNodes(paragraph.Inlines, null, null).ToList();
                    paragraph.Inlines.Clear();
                    paragraph.Inlines.AddRange(inlines);
                }
            }
        }

        /// <summary>
        /// Leaves under a span get that span's weight and style as local values, so the formatting
        /// survives flattening; top-level leaves are left as they are.
        /// </summary>
        public static IEnumerable<Inline> InlineLeafNodes(InlineCollection inlines, FontWeight? spanFontWeight, FontStyle? spanFontStyle)
        {
            foreach (var inline in inlines.ToList()) {
                var span = inline as Span;
                if (span != null) {
                    foreach (var leafInline in InlineLeafNodes(span.Inlines, span.FontWeight, span.FontStyle))
                        yield return leafInline;
                } else {
                    if (spanFontWeight != null)
                        inline.FontWeight = (FontWeight)spanFontWeight;
                    if (spanFontStyle != null)
                        inline.FontStyle = (FontStyle)spanFontStyle;
                    yield return inline;
                }
            }
        }

        // Get the TextPointer matching the char index, using a character for paragraph end.
        public static TextPointer FromCharIndex(this FlowDocument doc, int index) {
            var ptrs = FromCharIndex(doc, new List<int> { index });
            return ptrs.Count >= 1 ? ptrs[0] : null;
        }

        // For each of a batch of char indexes, get the TextPointer matching the char index, using a character for paragraph end.
        public static List<TextPointer> FromCharIndex(FlowDocument doc, IEnumerable<int> indexes) {
            // Indexes must be ascending. Each resolves in the first run ending at or after it, so
            // an index at a run's end maps to that run's end. Indexes past the last run, or whose
            // pointer is null, yield nothing, so the result may be shorter than the input.
            var results = new List<TextPointer>();
            var indexesEnumerator = indexes.GetEnumerator();
            if (!indexesEnumerator.MoveNext())
                return results;

            foreach (var piece in DocTextPieces(doc)) {
                if (piece.Type != TextPieceType.Run)
                    continue; // Save a little time by skipping non-Run inlines.

                while (indexesEnumerator.Current <= piece.EndCharIndex) {
                    var ptr = piece.Run.ContentStart.GetPositionAtOffset(indexesEnumerator.Current - piece.StartCharIndex);

                    if (ptr != null)
                        results.Add(ptr);

                    // We're done when there's no more left to process.
                    if (!indexesEnumerator.MoveNext()) 
                        return results;
                }
            }

            return results;
        }

        /// <summary>
        /// Returns the end index of the first run ending at or after the pointer, minus the
        /// distance back. Example: a run from 4 to 9 with the pointer two symbols before its end
        /// gives 7. Past the last run the result is -1.
        /// </summary>
        public static int ToCharIndex(this FlowDocument doc, TextPointer ptr) {
            foreach (var piece in DocTextPieces(doc)) {
                if (piece.Type != TextPieceType.Run)
                    continue;

                var offset = piece.Run.ContentEnd.GetOffsetToPosition(ptr);
                if (offset <= 0)
                    return piece.EndCharIndex + offset;
            }

            return -1;
        }

        // Allow caller to specify what kind of ranges.
        public static List<IntegerRange> GetRanges(FlowDocument doc, System.Func<TextPiece, bool> wantThisPiece) {
            return (from piece in DocTextPieces(doc) where wantThisPiece(piece) select piece.CharRange).ToList();
        }

        public static List<IntegerRange> GetBoldRanges(FlowDocument doc) {
            // Any weight other than Normal counts, SemiBold included.
            return GetRanges(doc, piece => piece.Type == TextPieceType.Run && piece.Run.FontWeight != FontWeights.Normal);
        }

        public static List<IntegerRange> GetItalicRanges(FlowDocument doc) {
            // Only Italic counts; Oblique does not.
            return GetRanges(doc, piece => piece.Type == TextPieceType.Run && piece.Run.FontStyle == FontStyles.Italic);
        }

        public static IEnumerable<DependencyObject> DocDependencyObjects(InlineCollection inlines) {
            if (inlines == null)
                yield break;
            foreach (var inline in inlines) {
                yield return inline;
                var span = inline as Span;
                if (span != null)
                    foreach (var obj in DocDependencyObjects(span.Inlines))
                        yield return obj;
            }            
        }

        /// <summary>
        /// Yields each block before its inlines and each span before its children; the document
        /// itself is not included.
        /// </summary>
        public static IEnumerable<DependencyObject> DocDependencyObjects(FlowDocument doc) {
            foreach (var block in doc.Blocks) {
                yield return block;
                var paragraph = block as Paragraph;
                if (paragraph != null)
                    foreach (var obj in DocDependencyObjects(paragraph.Inlines))
                        yield return obj;
            }            
        }
    }
}
