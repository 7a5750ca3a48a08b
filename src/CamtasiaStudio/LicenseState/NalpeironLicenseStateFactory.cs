/*
 * Builds the license state for non-beta builds, choosing the passive or regular variant from
 * EditionConstants.UsePassiveLicensing on the first call. The result is cached in a static field,
 * so later calls from any factory instance return that same object and their arguments have no
 * effect.
 */
using EditionConstantsCS;
using InteropDependencies.ExternalWebAccess;
using InteropDependencies.Registration;
using InteropDependencies.Render;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;

namespace CamtasiaStudio.LicenseState
{
    public class NalpeironLicenseStateFactory : ILicenseStateFactory
    {
        /// <summary>
        /// Typed as the base class, so either variant can be stored here.
        /// </summary>
        static NalpeironLicenseState _licenseState = null;

        #region ILicenseStateFactory Members

        /// <summary>
        /// killDateGate is accepted for the interface but is passed to neither license state.
        /// </summary>
        public ILicenseState CreateLicenseState(IRegistrationGate registrationGate, IKillDateGate killDateGate, IReusableDialogWrapper reusableDialogWrapper, IIdentityService identityService, IUrlLauncherGate urlLauncherGate, IPlayerProvider playerProvider, WPFCommonFiles.Survey.ISurveyService surveyService)
        {
            //singleton pattern
            if (_licenseState == null)
            {
                // Read only while nothing is cached, so the first call fixes which variant the
                // process uses.
                if (EditionConstants.UsePassiveLicensing)
                {
                    _licenseState = new NalpeironPassiveLicenseState(registrationGate, identityService, reusableDialogWrapper, urlLauncherGate, playerProvider, surveyService);
                }
                else
                {
                    _licenseState = new NalpeironLicenseState(registrationGate, identityService, reusableDialogWrapper, urlLauncherGate, playerProvider, surveyService);
                }
            }

            return _licenseState;
        }

        #endregion
    }
}
