namespace WPFCamtasia.Helpers
{
    /// <summary>
    /// What the start-up registers CaptionSyncer under.
    /// </summary>
    public interface ICaptionSyncer
    {
    }
}
