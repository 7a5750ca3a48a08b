namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// What the start-up registers NarrationViewModel under.
    /// </summary>
    public interface INarrationViewModel
    {
    }
}
