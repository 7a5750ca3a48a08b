/*
 * Runs each migrator from the provider, in the order the provider yields them, as a synchronous
 * startup step that runs after the launcher.
 */
using System;
using CamtasiaEditor.Initialization;


namespace CamtasiaEditor.Initialization
{
    public class UserDataMigrationRunner : ISyncStartupInitializer
    {
        private readonly IUserDataMigratorProvider _userDataMigratorProvider;

        public UserDataMigrationRunner(IUserDataMigratorProvider userDataMigratorProvider)
        {
            _userDataMigratorProvider = userDataMigratorProvider ?? throw new ArgumentNullException(nameof(userDataMigratorProvider));
        }

        public void Initialize()
        {
            Migrate();
        }

        private void Migrate()
        {
            // No exception is caught here, so a migrator that throws stops the loop and the
            // remaining migrators do not run.
            foreach (var migrator in _userDataMigratorProvider.UserDataMigrators)
            {
                migrator.Migrate();
            }
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
