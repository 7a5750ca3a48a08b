/*
 * Shows modal error message boxes with an error icon and a fixed caption, either unowned or owned
 * by a given window so the box appears in front of that window.
 */
using System.Windows;
using WPFCamtasia;

namespace CamtasiaEditor.Startup;

public class StartupMessageBoxWrapper : IStartupMessageBoxWrapper
{
    public MessageBoxResult ShowErrorMessage(string message, MessageBoxButton button)
    {
        return MessageBox.Show(
            message,
            "Camtasia Editor",
            button,
            MessageBoxImage.Error);
    }

    public MessageBoxResult ShowErrorMessage(Window owner, string message, MessageBoxButton button)
    {
        return MessageBox.Show(
            owner,
            message,
            "Camtasia Editor",
            button,
            MessageBoxImage.Error);
    }
}
