using WPFCommonFiles.DataTypes;

namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// Finds where a caption's text wraps; the split index moves with the wraps.
    /// </summary>
    public interface ITextWrapper
    {
        int[] WordWrapIndexes(RichText richText, ref int splitIndex);
    }
}
