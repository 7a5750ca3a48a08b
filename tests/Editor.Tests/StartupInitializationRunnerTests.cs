/*
 * Tests how the startup runner orders and runs initializers. The runner is given a resolver
 * function, is pointed at this test assembly, and runs the initializers marked for before and
 * after the launcher in separate phases. Within a phase it orders them by their DependsOn
 * attributes. Each logging initializer adds its type name to one shared list, so the list order is
 * the run order. The asynchronous initializer fails after its first await, and its failure is
 * either thrown to the caller or logged, depending on AwaitCompletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CamtasiaEditor.Initialization;
using Xunit;

namespace Editor.Tests
{
    public class StartupInitializationRunnerTests
    {
        /// <summary>
        /// GetType().Name records the concrete subclass, so each entry names the initializer that
        /// ran.
        /// </summary>
        public abstract class LoggingInitializer : ISyncStartupInitializer
        {
            private readonly List<string> _log;
            protected LoggingInitializer(List<string> log) { _log = log; }
            public virtual bool ShouldInitializeBeforeLauncher => false;
            public void Initialize() => _log.Add(GetType().Name);
        }

        /// <summary>
        /// DependsOn names BaseInitializer, so that one has to run first.
        /// </summary>
        [Initializer(DependsOn = typeof(BaseInitializer))]
        public class DependentInitializer : LoggingInitializer
        {
            public DependentInitializer(List<string> log) : base(log) { }
        }

        public class BaseInitializer : LoggingInitializer
        {
            public BaseInitializer(List<string> log) : base(log) { }
        }

        public class BeforeLauncherInitializer : LoggingInitializer
        {
            public BeforeLauncherInitializer(List<string> log) : base(log) { }
            public override bool ShouldInitializeBeforeLauncher => true;
        }

        /// <summary>
        /// CycleA and CycleB each depend on the other, so no order can satisfy them.
        /// </summary>
        [Initializer(DependsOn = typeof(CycleB))]
        public class CycleA : LoggingInitializer
        {
            public CycleA(List<string> log) : base(log) { }
        }

        [Initializer(DependsOn = typeof(CycleA))]
        public class CycleB : LoggingInitializer
        {
            public CycleB(List<string> log) : base(log) { }
        }

        public class FailingInitializer : IAsyncStartupInitializer
        {
            public FailingInitializer(List<string> log, bool awaitCompletion) { AwaitCompletion = awaitCompletion; }
            public bool ShouldInitializeBeforeLauncher => false;
            public bool AwaitCompletion { get; }

            public async Task InitializeAsync()
            {
                // Task.Yield makes the throw happen after the first await, so the exception lands
                // in the returned task and is not thrown by the call itself.
                await Task.Yield();
                throw new InvalidOperationException("broken");
            }
        }

        /// <summary>
        /// Each listed type is built by Activator with the shared log as its only constructor
        /// argument.
        /// </summary>
        private static StartupInitializationRunner Runner(List<string> log, FakeErrorLogger errorLogger, params Type[] initializers)
            => Runner(initializers.ToDictionary(t => t, t => (Func<object>)(() => Activator.CreateInstance(t, log))), errorLogger);

        /// <summary>
        /// Resolves each initializer once, as the container's singletons do.
        /// </summary>
        private static StartupInitializationRunner Runner(Dictionary<Type, Func<object>> initializers, FakeErrorLogger errorLogger)
        {
            var resolved = new Dictionary<Type, object>();
            // A type that is not in the dictionary resolves to null. A listed type is created on
            // its first request.
            return new StartupInitializationRunner(t => initializers.TryGetValue(t, out var create) ? resolved.TryGetValue(t, out var i) ? i : resolved[t] = create() : null, errorLogger)
            {
                GetExecutingAssemblyFunc = () => typeof(StartupInitializationRunnerTests).Assembly
            };
        }

        [Fact]
        public async Task Each_phase_runs_only_its_own_initializers()
        {
            var log = new List<string>();
            var runner = Runner(log, new FakeErrorLogger(), typeof(BeforeLauncherInitializer), typeof(BaseInitializer));

            // true runs only the before-launcher phase, and false runs the other phase.
            await runner.InitializeStartupDependenciesAsync(true);
            Assert.Equal(new[] { nameof(BeforeLauncherInitializer) }, log);

            await runner.InitializeStartupDependenciesAsync(false);
            Assert.Equal(new[] { nameof(BeforeLauncherInitializer), nameof(BaseInitializer) }, log);
        }

        [Fact]
        public async Task A_dependency_runs_first_and_only_once()
        {
            var log = new List<string>();
            var runner = Runner(log, new FakeErrorLogger(), typeof(DependentInitializer), typeof(BaseInitializer));

            await runner.InitializeStartupDependenciesAsync(false);

            // BaseInitializer runs once, even though it is both a listed initializer and
            // DependentInitializer's dependency.
            Assert.Equal(new[] { nameof(BaseInitializer), nameof(DependentInitializer) }, log);
        }

        [Fact]
        public async Task A_dependency_cycle_throws()
        {
            var runner = Runner(new List<string>(), new FakeErrorLogger(), typeof(CycleA), typeof(CycleB));

            await Assert.ThrowsAsync<InvalidOperationException>(() => runner.InitializeStartupDependenciesAsync(false));
        }

        [Fact]
        public async Task An_awaited_failure_propagates()
        {
            var runner = Runner(new Dictionary<Type, Func<object>> { [typeof(FailingInitializer)] = () => new FailingInitializer(null, true) }, new FakeErrorLogger());

            // With AwaitCompletion true the runner awaits the task, so the original exception and
            // its message reach the caller.
            var e = await Assert.ThrowsAsync<InvalidOperationException>(() => runner.InitializeStartupDependenciesAsync(false));
            Assert.Equal("broken", e.Message);
        }

        [Fact]
        public async Task A_fire_and_forget_failure_is_logged()
        {
            var errorLogger = new FakeErrorLogger();
            var runner = Runner(new Dictionary<Type, Func<object>> { [typeof(FailingInitializer)] = () => new FailingInitializer(null, false) }, errorLogger);

            await runner.InitializeStartupDependenciesAsync(false);
            // The failure is logged after the run returns, so the test polls every 20 ms, up to
            // 100 times, until a message appears.
            for (var i = 0; i < 100 && errorLogger.Messages.Count == 0; i++)
                await Task.Delay(20);

            Assert.Contains(errorLogger.Messages, m => m.Contains(nameof(FailingInitializer)) && m.Contains("broken"));
        }
    }
}
