/*
 * View model for a license-denied message box with help, where the caller supplies the header,
 * message and primary button text, and there is no secondary text or window close button.
 */
using System;
using InteropDependencies.ExternalWebAccess;
using WPFCommonFiles.ViewModel;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;

namespace CamtasiaStudio.LicenseState
{
    public class LicenseDeniedDlgViewModel : MessageBoxWithHelpViewModel
    {
        public event EventHandler CloseMainWindow;

        public LicenseDeniedDlgViewModel(IUrlLauncherGate urlLauncherGate, HelpTopics helpTopic, string header,
            string message, string primaryButtonText) : base(urlLauncherGate, helpTopic)
        {
            HeaderText = header;
            MessageText = message;
            PrimaryButtonText = primaryButtonText;
            SecondaryButtonText = string.Empty;
            ShowWindowCloseButton = false;
        }

        /// <summary>
        /// Pressing the primary button raises CloseMainWindow, so its subscriber closes the main
        /// window.
        /// </summary>
        protected override void PrimaryButtonHandler()
        {
            // Close main TSC window
            CloseMainWindow(this, new EventArgs());
        }
    }
}
