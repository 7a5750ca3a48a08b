namespace WPFCamtasia
{
    /// <summary>
    /// The main window as the starter shows it.
    /// </summary>
    public interface IMainWindow
    {
        void Show();
        void SetEditorWnd();
        void AdjustWindowPropertiesOnFirstShow();
    }
}
