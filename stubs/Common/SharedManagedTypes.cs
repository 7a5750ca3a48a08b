// Stand-in for the maker's SharedManagedTypes library: the called members only, doing the real
// file work.
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SystemInterface.IO;

namespace SharedManagedTypes.IOHelpers
{
    public static partial class IOHelperExtensions
    {
        public static bool ContainsDirectoriesOrFiles(this IDirectory directory, string path)
            => directory.Exists(path) && (directory.GetFiles(path).Any() || directory.GetDirectories(path).Any());

        public static Task CopyAsync(this IFile file, string sourceFileName, string destFileName)
            => Task.Run(() => file.Copy(sourceFileName, destFileName, true));
    }

    public static partial class MigrationPathModifier
    {
        /// <summary>
        /// The previous version kept its data in a folder with "2025" in its name.
        /// </summary>
        public static string ChangeVersionlessPathToV25Path(string path)
            => Path.Combine(Path.GetDirectoryName(path.TrimEnd(Path.DirectorySeparatorChar)) ?? string.Empty,
                            Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar)) + " 2025");
    }
}

namespace SharedManagedTypes.UserDataMigration
{
    public partial interface IUserDataMigrator
    {
        void Migrate();
    }

    public partial interface IGenericMigrator
    {
    }
}
