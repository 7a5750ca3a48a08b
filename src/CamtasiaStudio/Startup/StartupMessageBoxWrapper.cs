/*
 * Shows startup error boxes captioned with the product display name and using the Hand icon,
 * either without an owner or owned by a given window.
 */
using System.Windows;

namespace CamtasiaStudio.Startup
{
  public class StartupMessageBoxWrapper : IStartupMessageBoxWrapper
  {
    public MessageBoxResult ShowErrorMessage(string message, MessageBoxButton button)
    {
      return MessageBox.Show(message, BrandStrings.CamtasiaEditorDisplayName, button, MessageBoxImage.Hand);
    }

    public MessageBoxResult ShowErrorMessage(Window owner, string message, MessageBoxButton button)
    {
      return MessageBox.Show(owner, message, BrandStrings.CamtasiaEditorDisplayName, button, MessageBoxImage.Hand);
    }
  }
}
