/*
 * Chooses the license-state factory from whether the kill-date gate reports a beta build: beta
 * builds get BetaLicenseStateFactory, and all others get NalpeironLicenseStateFactory. A new
 * factory object is returned on each call, but both factories keep their license state in a static
 * field, so the state itself is shared.
 */
using InteropDependencies.Registration;
using System;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;

namespace CamtasiaStudio.LicenseState
{
    public static class LicenseStateFactoryProvider
    {
        public static ILicenseStateFactory GetLicenseStateFactory(IKillDateGate killDateGate)
        {
            if (killDateGate == null)
            {
                throw new ArgumentNullException("killDateGate");
            }

            if (killDateGate.IsBetaBuild())
            {
                return new BetaLicenseStateFactory();
            }

            // else
            return new NalpeironLicenseStateFactory();
        }
    }

    public interface ILicenseStateFactory
    {
        ILicenseState CreateLicenseState(IRegistrationGate registrationGate, IKillDateGate killDateGate, IReusableDialogWrapper reusableDialogWrapper, IIdentityService identityService, InteropDependencies.ExternalWebAccess.IUrlLauncherGate urlLauncherGate, InteropDependencies.Render.IPlayerProvider playerProvider, WPFCommonFiles.Survey.ISurveyService surveyService);
    }
}
