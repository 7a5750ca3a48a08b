namespace WPFCamtasia.FlowDocumentUtil
{
    /// <summary>
    /// What a piece of a flow document's text is.
    /// </summary>
    public enum TextPieceType
    {
        Unknown,
        Run,
        LineBreak,
        ParagraphEnd,
        InlineUIElement,
    }
}
