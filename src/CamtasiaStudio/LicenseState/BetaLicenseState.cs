/*
 * Supplies the license state for beta builds: validity and exit decisions come entirely from the
 * kill-date gate's beta-expired check, and the only dialog it shows is a modal expiry notice. The
 * factory keeps one shared instance in a static field, so every call returns the object built on
 * the first successful call.
 */
using InteropDependencies.Registration;
using NeverTranslateNS;
using System;
using System.Windows;
using WPFCommonFiles;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;

namespace CamtasiaStudio.LicenseState
{
    public class BetaLicenseStateFactory : ILicenseStateFactory
    {
        /// <summary>
        /// Shared by every factory instance; it stays null if the constructor throws, so a later
        /// call tries again.
        /// </summary>
        static BetaLicenseState _licenseState = null;
        #region ILicenseStateFactory Members
        /// <summary>
        /// Only killDateGate and reusableDialogWrapper are used, and only on the first successful
        /// call; the other parameters exist to match the interface and are ignored.
        /// </summary>
        public ILicenseState CreateLicenseState(IRegistrationGate registrationGate, IKillDateGate killDateGate, IReusableDialogWrapper reusableDialogWrapper, IIdentityService identityService, InteropDependencies.ExternalWebAccess.IUrlLauncherGate urlLauncherGate, InteropDependencies.Render.IPlayerProvider playerProvider, WPFCommonFiles.Survey.ISurveyService surveyService)
        {
            //singleton pattern
            return _licenseState ?? (_licenseState = new BetaLicenseState(killDateGate, reusableDialogWrapper));
        }
        #endregion
    }

    public class BetaLicenseState : ILicenseState
    {
        readonly IKillDateGate _killDateGate;
        readonly IReusableDialogWrapper _reusableDialogWrapper;
        #region Events

        public event EventHandler CloseMainWindow;

        #endregion // Events

        public BetaLicenseState(IKillDateGate killDateGate, IReusableDialogWrapper reusableDialogWrapper)
        {
            _killDateGate = killDateGate ?? throw new ArgumentNullException("killDateGate");
            _reusableDialogWrapper = reusableDialogWrapper ?? throw new ArgumentNullException("reusableDialogWrapper");
        }

        /// <summary>
        /// This and ShouldExit are exact opposites, both read from the gate on every call, so they
        /// flip together once the beta expires.
        /// </summary>
        public bool IsRegistrationValid()
        {
            return !_killDateGate.IsBetaExpired();
        }

        public bool ShouldExit()
        {
            return _killDateGate.IsBetaExpired();
        }

        public void ShowExitDialog()
        {
            _reusableDialogWrapper.ShowModal(NeverTranslateClass.NeverTranslate("This preview of Camtasia has expired."), MessageBoxImage.Exclamation);
        }

        public void ShowDialog()
        {
            //nop
        }

        public void ShowEnterKeyDialog()
        {
            //nop
        }

        public bool UsingRegisteredLicenseKey()
        {
            // A beta never reports a registered key.
            return false;
        }

        public IProductUnlocker GetUnlocker()
        {
            // The flag is true while the beta has not expired, and it is evaluated again each time
            // an unlocker is requested.
            return new BetaProductUnlocker(!ShouldExit());
        }
    }
}
