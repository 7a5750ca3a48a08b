/*
 * Resolves the main window and its view model through separate calls during startup.
 */
using WPFCamtasia;
using WPFCamtasia.ViewModel;


namespace CamtasiaEditor.Startup
{
    public interface IMainWindowResolver
    {
        IMainWindow ResolveMainWindow();
        IMainWindowViewModel ResolveMainWindowViewModel();
    }
}
