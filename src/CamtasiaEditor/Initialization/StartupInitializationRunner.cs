/*
 * Finds every exported startup initializer in the assembly, resolves each through the injected
 * resolver, and runs them in two passes chosen by ShouldInitializeBeforeLauncher. Before an
 * initializer runs, the types named by its InitializerAttribute marks are run first, recursively,
 * whatever pass they belong to. The runner records the type of each initializer it has run in a
 * list, so no type runs twice across passes, and it throws when a dependency chain loops back on
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using WPFSharedFiles.Logging;

namespace CamtasiaEditor.Initialization
{
    public class StartupInitializationRunner
    {
        private readonly Func<Type, object> _resolveDependencyFunc;
        private readonly IErrorLogger _errorLogger;

        /// <summary>
        /// Settable so another assembly can be scanned instead of the executing one.
        /// </summary>
        public Func<Assembly> GetExecutingAssemblyFunc { get; set; } = () => Assembly.GetExecutingAssembly();

        /// <summary>
        /// Holds the types that have run, in the order they ran; both passes and every dependency
        /// check read it.
        /// </summary>
        private readonly List<Type> _initializedDependencies = new List<Type>();
        /// <summary>
        /// Lazy, so scanning and resolving happen only when a pass first reads Value.
        /// </summary>
        private readonly Lazy<IEnumerable<IStartupInitializer>> _initializers;

        public StartupInitializationRunner(Func<Type, object> resolveDependencyFunc, IErrorLogger errorLogger)
        {
            _resolveDependencyFunc = resolveDependencyFunc ?? throw new ArgumentNullException(nameof(resolveDependencyFunc));
            _errorLogger = errorLogger ?? throw new ArgumentNullException(nameof(errorLogger));
            _initializers = new Lazy<IEnumerable<IStartupInitializer>>(OnInitInitializers);
        }

        /// <summary>
        /// Async initializers with AwaitCompletion true are awaited here, and their exceptions
        /// reach the caller. Those with false are started and left running: their type is recorded
        /// at once, so dependents may run before they finish.
        /// </summary>
        private async Task InitializeAsync(IStartupInitializer initializer)
        {
            if (initializer is IAsyncStartupInitializer asyncStartupInitializer)
            {
                if (asyncStartupInitializer.AwaitCompletion)
                {
                    await asyncStartupInitializer.InitializeAsync();
                }
                else
                {
                    // Together these options let the continuation run only when the task faults;
                    // it then logs the initializer's type name and the task's AggregateException.
                    asyncStartupInitializer.InitializeAsync().ContinueWith(t => _errorLogger.LogError("The initializer " + initializer.GetType().Name + " threw an exception: " + t.Exception), CancellationToken.None, TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
                }
            }
            else
            {
                ((ISyncStartupInitializer) initializer).Initialize();
            }

            // This is reached only if the start or run did not throw, so a failing sync or awaited
            // initializer is never recorded.
            _initializedDependencies.Add(initializer.GetType());
        }

        /// <summary>
        /// Called once per pass, with true for initializers before the launcher and false for those
        /// after. A dependency already run in an earlier pass is skipped.
        /// </summary>
        public async Task InitializeStartupDependenciesAsync(bool shouldInitializeBeforeLauncher)
        {
            foreach (var initializer in _initializers.Value)
            {
                if (initializer.ShouldInitializeBeforeLauncher == shouldInitializeBeforeLauncher && !_initializedDependencies.Contains(initializer.GetType()))
                {
                    // Each root starts its own chain list, so cycle detection covers one chain at
                    // a time.
                    var queuedInitializers = new List<IStartupInitializer>(1) { initializer };
                    await InitializeDependencyChainAsync(initializer, queuedInitializers);
                }
            }
        }

        /// <summary>
        /// Depth first: each unrun dependency goes through its own chain before the initializer
        /// itself runs. For example, FavoritesInitializer first runs UserDataMigrationRunner, then
        /// itself.
        /// </summary>
        private async Task InitializeDependencyChainAsync(IStartupInitializer initializer, List<IStartupInitializer> queuedInitializers)
        {
            var attributes = initializer.GetType().GetCustomAttributes(typeof(InitializerAttribute), false).Cast<InitializerAttribute>();
            foreach (var attribute in attributes)
            {
                if (!_initializedDependencies.Any(type => type == attribute.DependsOn))
                {
                    var dependency = _initializers.Value.FirstOrDefault(i => i.GetType() == attribute.DependsOn);
                    // Meeting an initializer already in this chain means the marks form a cycle,
                    // such as A depends on B and B on A, and no order can satisfy it.
                    if (queuedInitializers.Contains(dependency)) throw new InvalidOperationException("Cyclic dependency in the initializers and it cannot be sorted");
                    queuedInitializers.Add(dependency);
                    await InitializeDependencyChainAsync(dependency, queuedInitializers);
                }
            }
            await InitializeAsync(initializer);
        }

        private IEnumerable<IStartupInitializer> OnInitInitializers()
        {
            // Every exported non-interface type that implements IStartupInitializer is passed to
            // the resolver, and a null result drops that type from the list.
            return GetExecutingAssemblyFunc.Invoke().GetExportedTypes().Where(t => typeof(IStartupInitializer).IsAssignableFrom(t) && !t.IsInterface).Select(t => (IStartupInitializer) _resolveDependencyFunc.Invoke(t)).Where(t => t != null);
        }
    }
}
