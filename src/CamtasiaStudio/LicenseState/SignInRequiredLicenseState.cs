/*
 * Provides a license state in which the product may keep running only with a registered license
 * key, or with a signed-in account while registration has not expired. The factory builds one
 * shared instance. That instance answers registration questions through the registration gate,
 * handles sign-in and unlocking through the identity service, and shows the exit message through
 * the dialog wrapper.
 */
namespace CamtasiaStudio.LicenseState
{
    using CamtasiaStudio;
    using System;
    using System.Windows;
    using ObsaDex.Hyde.Common;
    using WPFCommonFiles.Identity;
    using WPFCommonFiles.Interfaces;
    using WPFElementsRes.Properties;

    public class SignInRequiredLicenseStateFactory : ILicenseStateFactory
    {
        /// <summary>
        /// Static, so every factory instance shares one license state.
        /// </summary>
        private static SignInRequiredLicenseState _licenseState;

        public ILicenseState CreateLicenseState(IRegistrationGate registrationGate, IKillDateGate killDateGate, IReusableDialogWrapper reusableDialogWrapper, IIdentityService identityService, IUrlLauncherGate urlLauncherGate, IPlayerProvider playerProvider)
        {
            // Only the first call builds the state; later calls return it and ignore their
            // arguments. The kill-date gate, URL launcher and player provider are never used.
            return _licenseState ?? (_licenseState = new SignInRequiredLicenseState(registrationGate, identityService, reusableDialogWrapper));
        }
    }

    public class SignInRequiredLicenseState : ILicenseState
    {
        private readonly IRegistrationGate _registrationGate;
        private readonly IIdentityService _identityService;
        private readonly IReusableDialogWrapper _reusableDialogWrapper;

        public SignInRequiredLicenseState(IRegistrationGate registrationGate, IIdentityService identityService, IReusableDialogWrapper reusableDialogWrapper)
        {
            _registrationGate = registrationGate ?? throw new ArgumentNullException(nameof(registrationGate));
            _identityService = identityService ?? throw new ArgumentNullException(nameof(identityService));
            _reusableDialogWrapper = reusableDialogWrapper ?? throw new ArgumentNullException(nameof(reusableDialogWrapper));
        }

        public bool IsRegistrationValid()
        {
            return _registrationGate.IsRegistrationValid();
        }

        public void ShowEnterKeyDialog()
        {
            _identityService.ShowEnterKeyDialog();
        }

        public bool UsingRegisteredLicenseKey()
        {
            return _registrationGate.IsRegistered();
        }

        public void SendRegistrationInfo()
        {
            _registrationGate.SendRegistrationInfo();
        }

        public bool ShouldExit()
        {
            // A registered key keeps the app running whatever the expiry or account status.
            if (_registrationGate.IsRegistered()) // Software is valid (registered license key)
            {
                return false;
            }
            // An unregistered, expired copy exits even when an account exists.
            if (_registrationGate.IsExpired())
            {
                return true;
            }
            // Trace: unregistered, not expired, no account gives true; the same with an account
            // gives false.
            if (!_identityService.HasAccount())
            {
                return true;
            }
            return false;
        }

        public void ShowExitDialog()
        {
            // The localized message is formatted with the product name as its first argument and
            // shown modally with an exclamation icon.
            _reusableDialogWrapper.ShowModal(string.Format(Resources.IDS_Sign_In_Or_Enter_Key, "Camtasia"), MessageBoxImage.Exclamation);
        }

        public void ShowDialog()
        {
            // Relies on the ExpirationDateStatus ordering: a state at or above NotExpired skips
            // the sign-in dialog, and only states below it show the dialog.
            if (_registrationGate.CheckActivationState() >= ExpirationDateStatus.NotExpired)
            {
                return;
            }
            _identityService.ShowSignInRequiredRegistrationDialog();
        }

        public IProductUnlocker GetUnlocker()
        {
            return _identityService.GetUnlocker();
        }

        public event EventHandler CloseMainWindow;
    }
}
