/*
 * Starts the check for in-product messages after the launcher appears, once user-data migration
 * has run. AwaitCompletion is false, so the runner does not wait for the check to finish.
 */
using System;
using System.Threading.Tasks;
using WPFCommonFiles.Notifications;

namespace CamtasiaEditor.Initialization
{
    [Initializer(
        DependsOn = typeof(UserDataMigrationRunner)
    )]
    public class InProductMessagingInitializer : IAsyncStartupInitializer
    {
        private readonly IInProductMessageChecker _inProductMessageChecker;

        /// <summary>
        /// False makes the runner start InitializeAsync without awaiting it; a faulted task is only
        /// logged.
        /// </summary>
        public bool AwaitCompletion => false;

        public InProductMessagingInitializer(IInProductMessageChecker inProductMessageChecker)
        {
            _inProductMessageChecker = inProductMessageChecker ?? throw new ArgumentNullException(nameof(inProductMessageChecker));
        }

        public async Task InitializeAsync()
        {
            await _inProductMessageChecker.CheckForMessageAsync();
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
