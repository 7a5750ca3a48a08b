/*
 * Startup condition that asks the cursor verifier whether the needed WPF capability is present
 * and, if it is not, prompts the user.
 */
using System;
using System.Windows;
using CamtasiaEditor.StartupConditions;
using WPFCommonFiles.Dialogs;
using WPFElementsRes.Properties;
using SharedManagedTypes;

namespace CamtasiaEditor.StartupConditions;

public class DotNetPresentationFramework46Condition : ConditionBase
{
    private readonly ILoadCursorWithDpiScalingVerifier _loadCursorwithDpiScalingVerifier;
    private readonly IMessageBox _messageBox;
    private bool _verified;

    public DotNetPresentationFramework46Condition(ILoadCursorWithDpiScalingVerifier loadCursorWithDpiScalingVerifier, IMessageBox messageBox)
    {
        _loadCursorwithDpiScalingVerifier = loadCursorWithDpiScalingVerifier ?? throw new ArgumentNullException(nameof(loadCursorWithDpiScalingVerifier));
        _messageBox                       = messageBox                       ?? throw new ArgumentNullException(nameof(messageBox));
    }

    public override void Apply()
    {
        // Stored so that Recover, which is called after Apply, can act on the result.
        _verified = _loadCursorwithDpiScalingVerifier.Verify();
    }

    public override bool Recover()
    {
        if (!_verified)
        {
            string msg = string.Format(Resources.IDS_Condition_DotNetOutOfDatePrompt, "Camtasia Editor");
            // When the check failed, Recover returns true only if the user answers No; any other
            // answer returns false and makes ConditionVerifier.Verify return false.
            _verified = _messageBox.Show(msg, "Camtasia Editor", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.No;
        }
        return _verified;
    }
}
