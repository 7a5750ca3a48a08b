/*
 * Creates the splash-screen window, returned behind a window wrapper interface.
 */
using WPFSharedFiles.Wrappers;


namespace CamtasiaEditor.Startup
{
    public interface ISplashScreenFactory
    {
        IWindow CreateSplashScreenWindow();
    }
}
