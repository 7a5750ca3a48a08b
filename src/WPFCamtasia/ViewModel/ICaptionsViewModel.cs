namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// What the start-up registers CaptionsViewModel under.
    /// </summary>
    public interface ICaptionsViewModel
    {
    }
}
