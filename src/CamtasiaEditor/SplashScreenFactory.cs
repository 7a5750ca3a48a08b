/*
 * Builds the splash screen window, with each call creating a new window and view model.
 */
using CamtasiaEditor.Startup;
using WPFCamtasia;
using WPFCamtasia.UI;

namespace CamtasiaEditor;

public class SplashScreenFactory : ISplashScreenFactory
{
    public WPFSharedFiles.Wrappers.IWindow CreateSplashScreenWindow()
    {
        return new SplashScreenWindow(new WPFCamtasia.ViewModel.SplashScreenViewModel());
    }
}
