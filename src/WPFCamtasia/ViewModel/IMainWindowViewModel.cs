namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// The main window's view model, initialized by the starter once the start-up
    /// initializers have run.
    /// </summary>
    public interface IMainWindowViewModel
    {
        void Initialize();
    }
}
