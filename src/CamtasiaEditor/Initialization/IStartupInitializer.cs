/*
 * Contracts for startup steps: each reports whether it runs before the launcher, and runs either
 * synchronously or as a task whose completion may be awaited.
 */
using System.Threading.Tasks;


namespace CamtasiaEditor.Initialization
{
    public interface IStartupInitializer
    {
        bool ShouldInitializeBeforeLauncher { get;} 
    }

    public interface ISyncStartupInitializer : IStartupInitializer
    {
        void Initialize();
    }

    public interface IAsyncStartupInitializer : IStartupInitializer
    {
        Task InitializeAsync();
        bool AwaitCompletion { get; }
    }
}
