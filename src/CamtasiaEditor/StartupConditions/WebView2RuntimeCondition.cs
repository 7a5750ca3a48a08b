/*
 * Startup condition that records the WebView2 runtime check result in Apply. In Recover, it
 * prompts the user when that result is anything other than Success.
 */
using System;
using System.Windows;
using CamtasiaEditor.StartupConditions;
using SharedManagedTypes;
using WPFCommonFiles.Dialogs;
using WPFCommonFiles.Web;
using WPFElementsRes.Properties;
using CamtasiaStudio.StartupConditions;

namespace CamtasiaEditor.StartupConditions;

public class WebView2RuntimeCondition : ConditionBase
{
    private readonly IMessageBox _messageBox;
    private readonly IWebView2RuntimeVerifier _webView2RuntimeVerifier;

    /// <summary>
    /// Set by Apply and read by Recover, so Apply must run first.
    /// </summary>
    private WebView2RuntimeVerifierResult _result;

    public WebView2RuntimeCondition(IWebView2RuntimeVerifier webView2RuntimeVerifier, IMessageBox messageBox)
    {
        _webView2RuntimeVerifier = webView2RuntimeVerifier ?? throw new ArgumentNullException(nameof(webView2RuntimeVerifier));
        _messageBox = messageBox ?? throw new ArgumentNullException(nameof(messageBox));
    }

    public override void Apply()
    {
        _result = _webView2RuntimeVerifier.IsWebView2RuntimeInstalled();
    }

    public override bool Recover()
    {
        // Starts as true, so a Success result skips every prompt.
        var success = true;

        // Only the prompt text differs between the two branches: WrongVersion gets one message and
        // every other non-Success result gets the other. In both branches the condition passes
        // only if the user answers No.
        if (_result != WebView2RuntimeVerifierResult.Success)
        {
            if (_result == WebView2RuntimeVerifierResult.WrongVersion)
            {
                // Not found because the version in the registry is wrong, but WebView2Runtime is installed
                string msg = String.Format(Resources.IDS_Condition_WrongWebView2RuntimeInstalledPrompt, "Camtasia Editor");
                success = _messageBox.Show(msg, "Camtasia Editor", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.No;
            }
            else
            {
                // Not found because the version isn't installed
                var msg = string.Format(Resources.IDS_Condition_NoWebView2RuntimeInstalledPrompt, "Camtasia Editor");
                success = _messageBox.Show(msg, "Camtasia Editor", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.No;
            }
        }

        return success;
    }
}
