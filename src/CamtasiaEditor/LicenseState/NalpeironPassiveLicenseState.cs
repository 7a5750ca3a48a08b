/*
 * Applies a license policy driven entirely by the registration gate's activation error code, which
 * is read afresh in each method. Any code other than NONE means the editor should exit. CloseApp
 * then explains the exit with a dialog for a missing or expired license and closes silently for
 * any other code. ShowDialog opens the identity window only for an expired account.
 */
using System;
using InteropDependencies.Registration;
using NeverTranslateNS;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;
using WPFElementsRes.Properties;
using WPFSharedFiles.Logging;
using SharedManagedTypes;

namespace CamtasiaEditor.LicenseState;

public class NalpeironPassiveLicenseState : ILicenseState
{
    private readonly IRegistrationGate           _registrationGate;
    private readonly IIdentityService            _identityService;
    private readonly ICloseAppHandler            _closeAppHandler;
    private readonly IErrorLogger                _errorLogger;

    public NalpeironPassiveLicenseState(IRegistrationGate registrationGate, IIdentityService identityService, ICloseAppHandler closeAppHandler, IErrorLogger errorLogger)
    {
        _registrationGate           = registrationGate ?? throw new ArgumentNullException(nameof(registrationGate));
        _identityService            = identityService  ?? throw new ArgumentNullException(nameof(identityService));
        _closeAppHandler            = closeAppHandler  ?? throw new ArgumentNullException(nameof(closeAppHandler));
        _errorLogger                = errorLogger      ?? throw new ArgumentNullException(nameof(errorLogger));
    }

    public bool ShouldExit()
    {
        if (_registrationGate.GetActivationErrorCode() == ActivationErrorCode.NONE)
        {
            return false;
        }

        // This message is logged for every code other than NONE, not only for expiry or
        // certificate cases.
        _errorLogger.LogInformation(NeverTranslateClass.NeverTranslate("Expired license or invalid certificate"));
        return true;
    }

    public void CloseApp()
    {
        var activationError = _registrationGate.GetActivationErrorCode();
        if (activationError == ActivationErrorCode.LICENSE_NOT_FOUND || activationError == ActivationErrorCode.LICENSE_EXPIRED)
        {
            // The localized message is formatted with the product name and passed on, so the
            // handler shows the warning dialog instead of closing directly.
            var msg = string.Format(Resources.IDS_Passive_License_Invalid, "Camtasia");
            _closeAppHandler.ShowExitDialogAndCloseApp(msg);
        }
        else
        {
            _closeAppHandler.CloseApp();
        }
    }

    public void ShowDialog()
    {
        if (_registrationGate.GetActivationErrorCode() == ActivationErrorCode.ACCOUNT_EXPIRED)
        {
            _identityService.ShowIdentityWindowAtStartUp();
        }
    }
}
