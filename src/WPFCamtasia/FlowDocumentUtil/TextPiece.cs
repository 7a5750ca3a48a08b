/*
 * Describes one piece of a flow document's text: a run, a line break, an inline UI container or a
 * paragraph end. Each piece carries its start character offset and the text it contributes.
 * Because line breaks and paragraph ends contribute Environment.NewLine, offsets count them at
 * that string's length.
 */
using System.Windows.Documents;
using WPFCommonFiles.DataTypes;

namespace WPFCamtasia.FlowDocumentUtil
{
    public class TextPiece
    {
        public static TextPiece FromInline(Inline inline) { return new TextPiece { Type = TypeOf(inline), Inline = inline }; }
        public static TextPiece FromParagraphEnd() { return new TextPiece { Type = TextPieceType.ParagraphEnd }; }

        public TextPieceType Type { get; set; }
        public Inline Inline { get; set; }

        public int StartCharIndex { get; set; }
        /// <summary>
        /// Exclusive end that depends on StartCharIndex being set first: a run "abc" starting at 10
        /// ends at 13.
        /// </summary>
        public int EndCharIndex { get { return StartCharIndex + Text.Length; } }
        public IntegerRange CharRange { get { return new IntegerRange(StartCharIndex, EndCharIndex); } }

        public Run Run { get { return Inline as Run; } }
        /// <summary>
        /// Paragraph-end pieces have no Inline, so they get null here.
        /// </summary>
        public TextRange TextRange { get { return Inline == null ? null : new TextRange(Inline.ContentStart, Inline.ContentEnd); } }
        public string Text
        {
            get 
            { 
                switch (Type)
                {
                    case TextPieceType.Run:
                        return Run.Text;
                    case TextPieceType.LineBreak:
                    case TextPieceType.ParagraphEnd:
                        return System.Environment.NewLine;
                    case TextPieceType.InlineUIElement:
                        return NeverTranslateNS.NeverTranslateClass.NeverTranslate(@" ");
                    default:
                        return string.Empty;
                }
            }
        }
        public static TextPieceType TypeOf(Inline inline) 
        {
            if (inline is Run) return TextPieceType.Run;
            if (inline is LineBreak) return TextPieceType.LineBreak;
            if (inline is InlineUIContainer) return TextPieceType.InlineUIElement;
            // Unknown pieces contribute empty text, so they take up no offset.
            return TextPieceType.Unknown;
        }
    }
}
