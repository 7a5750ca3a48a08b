/*
 * Sets up a message box view model as a one-button dialog with no window close button, whose
 * primary button publishes CloseMainWindowEvent to shut down the main window.
 */
using System;
using Prism.Events;
using InteropDependencies.ExternalWebAccess;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Events;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.ViewModel;

namespace CamtasiaEditor.LicenseState;

public class CloseMainWindowDialogViewModel : MessageBoxWithHelpViewModel
{
    private readonly IEventAggregator _eventAggregator;

    public CloseMainWindowDialogViewModel(IUrlLauncherGate urlLauncherGate, HelpTopics helpTopic, string header, string message, string primaryButtonText, IEventAggregator eventAggregator)
        : base(urlLauncherGate, helpTopic)
    {
        HeaderText               = header;
        MessageText              = message;
        PrimaryButtonText        = primaryButtonText;
        SecondaryButtonText      = string.Empty;
        ShowWindowCloseButton    = false;
        _eventAggregator         = eventAggregator ?? throw new ArgumentNullException(nameof(eventAggregator));
    }

    protected override void PrimaryButtonHandler()
    {
        _eventAggregator.GetEvent<CloseMainWindowEvent>()
                        .Publish();
    }

    /// <summary>
    /// Sets DialogResult to false without publishing the close event, so this path does not close
    /// the main window.
    /// </summary>
    public void CloseWinodw()
    {
        DialogResult = false;
    }
}
