/*
 * Shows a help-enabled message box whose only action is the primary button, with no secondary
 * button text and no window close button. Pressing that button raises CloseMainWindow so that a
 * subscriber can close the application window.
 */
namespace CamtasiaStudio.LicenseState
{
    using System;
    using WPFCommonFiles.DataTypes;
    using WPFCommonFiles.Interfaces;
    using WPFCommonFiles.ViewModel;

    public class LicenseBlacklistedDlgViewModel : MessageBoxWithHelpViewModel
    {
        public LicenseBlacklistedDlgViewModel(IUrlLauncherGate urlLauncherGate, HelpTopics helpTopic, string header, string message, string primaryButtonText) : base(urlLauncherGate, helpTopic)
        {
            HeaderText = header;
            MessageText = message;
            PrimaryButtonText = primaryButtonText;
            // Empty text leaves the primary button as the only labelled choice.
            SecondaryButtonText = string.Empty;
            ShowWindowCloseButton = false;
        }

        protected override void PrimaryButtonHandler()
        {
            // The view model passes itself as the sender to subscribers.
            CloseMainWindow(this, new EventArgs());
        }

        public event EventHandler CloseMainWindow;
    }
}
