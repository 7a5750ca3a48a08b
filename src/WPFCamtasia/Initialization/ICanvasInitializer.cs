namespace WPFCamtasia.Initialization
{
    /// <summary>
    /// Sets the canvas up once a project is open in the editor window.
    /// </summary>
    public interface ICanvasInitializer
    {
        void InitializeCanvasState();
    }
}
