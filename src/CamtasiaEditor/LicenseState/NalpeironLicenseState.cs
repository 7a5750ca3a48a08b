/*
 * Decides at startup whether the editor must exit for licensing reasons and what to show the user.
 * A valid registration or enabled limited access lets the app run; otherwise it runs only when the
 * user is signed in. Closing is delegated to the close-app handler, and disposing only records
 * that disposal happened.
 */
using System;
using InteropDependencies.Registration;
using NeverTranslateNS;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;
using WPFSharedFiles.Logging;

namespace CamtasiaEditor.LicenseState;

public class NalpeironLicenseState : ILicenseState, IDisposable
{
    private readonly IRegistrationGate           _registrationGate;
    private readonly IIdentityService            _identityService;
    private readonly ICloseAppHandler            _closeAppHandler;
    private readonly IErrorLogger                _errorLogger;
    private bool                                 _disposed;

    public NalpeironLicenseState(IRegistrationGate registrationGate, IIdentityService identityService, ICloseAppHandler closeAppHandler, IErrorLogger errorLogger)
    {
        _registrationGate           = registrationGate ?? throw new ArgumentNullException(nameof(registrationGate));
        _identityService            = identityService  ?? throw new ArgumentNullException(nameof(identityService));
        _closeAppHandler            = closeAppHandler  ?? throw new ArgumentNullException(nameof(closeAppHandler));
        _errorLogger                = errorLogger      ?? throw new ArgumentNullException(nameof(errorLogger));
    }

    public virtual bool ShouldExit()
    {
        if (_registrationGate.IsRegistrationValid())
        {
            return false;
        }

        // Reached only when the registration is invalid; limited access then keeps the app running
        // even when nobody is signed in.
        if (_identityService.EnabledLimitedAccess())
        {
            return false;
        }

        return !_identityService.IsSignedIn();
    }

    public virtual void CloseApp()
    {
        _closeAppHandler.CloseApp();
    }

    public virtual void ShowDialog()
    {
        // The identity window is shown when the registration is invalid or needs a refresh alert,
        // unless limited access is already on; the other two branches only log.
        if (_registrationGate.IsRegistrationValid() && !_registrationGate.NeedAlertForLicenseNeedsRefresh())
        {
            _errorLogger.LogInformation(NeverTranslateClass.NeverTranslate("Registration valid and license does not need refresh"));
        }
        else if (_identityService.EnabledLimitedAccess())
        {
            _errorLogger.LogInformation(NeverTranslateClass.NeverTranslate("Limited access mode already enabled"));
        }
        else
        {
            _identityService.ShowIdentityWindowAtStartUp();
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        // Only the flag is set; nothing else is released on either the dispose or the finalizer
        // path.
        if (!_disposed)
        {
            _disposed = true;
        }
    }

    ~NalpeironLicenseState()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
