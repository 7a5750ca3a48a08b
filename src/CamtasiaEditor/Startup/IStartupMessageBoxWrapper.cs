/*
 * Shows startup error messages, optionally owned by a window, and returns the message box result.
 */
using System.Windows;


namespace CamtasiaEditor.Startup
{
    public interface IStartupMessageBoxWrapper
    {
        MessageBoxResult ShowErrorMessage(string message, MessageBoxButton button);

        MessageBoxResult ShowErrorMessage(Window owner, string message, MessageBoxButton button);
    }
}
