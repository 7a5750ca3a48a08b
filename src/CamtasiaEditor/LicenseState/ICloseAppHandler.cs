/*
 * Closes the application, either directly or after showing an exit message.
 */
namespace CamtasiaEditor.LicenseState
{
    public interface ICloseAppHandler
    {
        void CloseApp();
        
        void ShowExitDialogAndCloseApp(string message);
    }
}
