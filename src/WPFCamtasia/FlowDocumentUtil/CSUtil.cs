using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using WPFCommonFiles.DataTypes;

namespace WPFCamtasia.FlowDocumentUtil
{
    public static class CSUtil
    {
        // This method returns the supplied ranges "unshifted" by the positions of the wrap characters; that is, based on where the ranges would be
        // if the wrap characters did not exist in the string. indexesToIgnore are char indexes where wrap characters exist. Although ignoring all 
        // wrap characters would be simpler and just as effective, this approach presumes a limited number of wrap characters and many ranges
        // (so the times this is to optimize for are when there are a relatively small number of wrap characters to worry about and a relatively
        // large number of ranges). This approach of "slipping around" wrap characters allows for a loop that runs in O(n) where n is the number of ranges.
        // If the approach were just to drop out the character indexes, our approach would be O(n * w) where w is the number of wrap characters.
        public static IEnumerable<IntegerRange> WithWrapCharsIgnored(IEnumerable<IntegerRange> ranges, List<int> indexesToIgnore) {
            // Both indexesToIgnore and the range endpoints must ascend, because ignoreIdx only
            // moves forward. A wrap exactly at an endpoint does not shift it. Example: ignoring
            // [3], ranges 1 to 3 and 5 to 8 become 1 to 3 and 4 to 7.
            int ignoreIdx = 0; // This index is to track where we are through the indexesToIgnore.
            System.Func<int, int> mapIndex = idx =>
                {
                    while (ignoreIdx < indexesToIgnore.Count && indexesToIgnore[ignoreIdx] < idx)
                        ignoreIdx++;
                    return (idx - ignoreIdx);
                };

            foreach (var range in ranges) {
                var begin = mapIndex(range.Start);
                var end = mapIndex(range.End);
                yield return new IntegerRange(begin, end);
            }
        }

        // Create a RichText from our flow document.
        public static RichText GetRichText(FlowDocument doc, List<int> indexesToIgnore) {
            return new RichText(Wrapper.GetText(doc),
                WithWrapCharsIgnored(Util.GetBoldRanges(doc), indexesToIgnore).ToList(), 
                WithWrapCharsIgnored(Util.GetItalicRanges(doc), indexesToIgnore).ToList());
        }

        // Strip our flow document down to paragraphs of plain runs, keeping only flow direction, language, text,
        // font weight, font style and foreground as local values.
        public static void SanitizeText(FlowDocument doc)
        {
            // Order matters: UI containers are emptied before spans are flattened, and flattening
            // runs before local values are cleared, because it stores span weight and style on the
            // runs as locals that the filter below keeps.
            Util.DeleteNonTextBlocks(doc);
            var runs = Util.DocTextPieces(doc).ToList();
            foreach (var run in runs) {
                if (run.Type == TextPieceType.InlineUIElement)
                    run.TextRange.Text = string.Empty;
            }
            Util.FlattenSpans(doc);
            var dependencyObjects = Util.DocDependencyObjects(doc).ToList(); 
            foreach (var propObject in dependencyObjects) {
                var propertyEnumerator = propObject.GetLocalValueEnumerator();
                while (propertyEnumerator.MoveNext()) {
                    var prop = propertyEnumerator.Current.Property;
                    // Clearing a read-only property would throw. The FlowDocument identifiers are
                    // shared with the text elements, so they also match values set on runs.
                    if (!prop.ReadOnly &&
                        prop != FrameworkElement.FlowDirectionProperty &&
                        prop != FrameworkElement.LanguageProperty &&
                        prop != Run.TextProperty &&
                        prop != FlowDocument.FontWeightProperty &&
                        prop != FlowDocument.FontStyleProperty &&
                        prop != FlowDocument.ForegroundProperty)
                        propObject.ClearValue(propertyEnumerator.Current.Property);
                }
            }
        }
    }
}
