/*
 * Restores the user profile from the identity service's cache before the launcher appears, after
 * the user-data migration has run.
 */
using System;
using InteropDependencies.Registration;
using WPFCommonFiles.Identity;

namespace CamtasiaEditor.Initialization
{
    [Initializer(
        DependsOn = typeof(UserDataMigrationRunner)
    )]
    public class IdentityInitializer : ISyncStartupInitializer
    {
        private readonly IIdentityService _identityService;
        private readonly IRegistrationGate _registrationGate;

        public IdentityInitializer(IIdentityService identityService, IRegistrationGate registrationGate)
        {
            _identityService = identityService ?? throw new ArgumentNullException(nameof(identityService));
            _registrationGate = registrationGate ?? throw new ArgumentNullException(nameof(registrationGate));
        }

        /// <summary>
        /// Only the identity service is used here; the registration gate is checked for null in the
        /// constructor but not called.
        /// </summary>
        public void Initialize()
        {
            _identityService.RestoreUserProfileFromCache();
        }

        /// <summary>
        /// True puts this in the pass before the launcher, so UserDataMigrationRunner also runs in
        /// that pass if it has not run yet.
        /// </summary>
        public bool ShouldInitializeBeforeLauncher => true;
    }
}
