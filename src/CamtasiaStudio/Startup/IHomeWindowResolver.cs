/*
 * Declares how startup code obtains the home and main windows and their view models, with the main
 * pair returned as concrete types.
 */
using System.Windows;
using WPFCamtasia;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.CamtasiaHome;

namespace CamtasiaStudio.Startup
{
    public interface IHomeWindowResolver
    {
        Window ResolveHomeWindow();

        IHomeWindowViewModel ResolveHomeWindowViewModel();

        MainWindow ResolveMainWindow();

        MainWindowViewModel ResolveMainWindowViewModel();
    }
}
