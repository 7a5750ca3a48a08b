namespace WPFCamtasia.MediaBin
{
    /// <summary>
    /// The media bin's view model, as the container registers it.
    /// </summary>
    public interface IMediaBinViewModel
    {
    }
}
