/*
 * Supplies the sequence of user-data migrators that a startup step runs.
 */
using System.Collections.Generic;

namespace CamtasiaEditor.Initialization
{
    public interface IUserDataMigratorProvider
    {
       IEnumerable<SharedManagedTypes.UserDataMigration.IUserDataMigrator> UserDataMigrators { get; }

    }
}
