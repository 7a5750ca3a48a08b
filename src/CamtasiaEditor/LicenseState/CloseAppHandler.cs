/*
 * Closes the editor by publishing CloseMainWindowEvent, either at once or after a modal warning
 * dialog whose OK button publishes the same event.
 */
using System;
using InteropDependencies.ExternalWebAccess;
using Prism.Events;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Events;
using WPFCommonFiles.Interfaces;
using WPFElementsRes.Properties;

namespace CamtasiaEditor.LicenseState;

public class CloseAppHandler : ICloseAppHandler
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IUrlLauncherGate _urlLauncherGate;
    private readonly IReusableDialogWrapper _reusableDialogWrapper;

    public CloseAppHandler(IEventAggregator eventAggregator, IUrlLauncherGate urlLauncherGate, IReusableDialogWrapper reusableDialogWrapper)
    {
        _eventAggregator       = eventAggregator       ?? throw new ArgumentNullException(nameof(eventAggregator));
        _urlLauncherGate       = urlLauncherGate       ?? throw new ArgumentNullException(nameof(urlLauncherGate));
        _reusableDialogWrapper = reusableDialogWrapper ?? throw new ArgumentNullException(nameof(reusableDialogWrapper));
    }

    public void CloseApp()
    {
        _eventAggregator.GetEvent<CloseMainWindowEvent>()
                        .Publish();
    }

    public void ShowExitDialogAndCloseApp(string message)
    {
        // A null or empty message skips the dialog and closes immediately.
        if (string.IsNullOrEmpty(message))
        {
            CloseApp();
        }
        else
        {
            // The dialog is titled Camtasia Editor and shows the given message with a single OK
            // button. It keeps the help topic but hides the help button, and closing happens when
            // the dialog's primary button publishes the event.
            var vm = new CloseMainWindowDialogViewModel(_urlLauncherGate, HelpTopics.PasiveTrialLicenseExpired, "Camtasia Editor", message, Resources.IDS_OK, _eventAggregator)
                     {
                         ShowHelpButton = false
                     };
            _reusableDialogWrapper.ShowModal(WPFCommonFiles.DataTypes.MessageBoxContentImage.Warning, vm);
        }
    }
}
