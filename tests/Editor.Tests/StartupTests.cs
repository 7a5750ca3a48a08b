/*
 * Checks two parts of startup: the licence check, built from fakes and a real Prism
 * EventAggregator so that window-close requests can be counted, and the choice of server
 * environment, read from command-line arguments. Each test builds its own objects, so the tests
 * share no state.
 */
using CamtasiaEditor.DevStageLive;
using CamtasiaEditor.LicenseState;
using EditorInterop;
using InteropDependencies.DevStageLive;
using WPFCamtasia.Initialization;
using WPFCommonFiles.DevStageLive;
using Moq;
using Prism.Events;
using WPFCommonFiles.Events;
using WPFCommonFiles.Interfaces;
using Xunit;

namespace Editor.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// Wires the validator the same way for each licence test. Only the gate, identity service
        /// and aggregator vary, so a test sees sign-in offers through the identity fake and close
        /// requests through the aggregator.
        /// </summary>
        private static LicenseStateValidator Validator(FakeRegistrationGate registrationGate, FakeIdentityService identity, EventAggregator eventAggregator)
            => new LicenseStateValidator(new NalpeironLicenseState(registrationGate, identity,
                new CloseAppHandler(eventAggregator, Mock.Of<IUrlLauncherGate>(), new FakeReusableDialogWrapper()), new FakeErrorLogger()));

        [Fact]
        public void A_refused_licence_closes_the_main_window_after_the_sign_in_offer()
        {
            var identity = new FakeIdentityService();
            var eventAggregator = new EventAggregator();
            // The subscription must exist before validation runs, or a close request would go
            // uncounted.
            var closes = 0;
            eventAggregator.GetEvent<CloseMainWindowEvent>().Subscribe(() => closes++);

            // Valid is left at its default on this gate, so validation is expected to fail.
            Assert.False(Validator(new FakeRegistrationGate(), identity, eventAggregator).ValidateRegistration());
            Assert.Equal(1, identity.IdentityWindowsShown);
            Assert.Equal(1, closes);
        }

        [Fact]
        public void A_valid_licence_lets_the_editor_run()
        {
            var eventAggregator = new EventAggregator();
            var closes = 0;
            eventAggregator.GetEvent<CloseMainWindowEvent>().Subscribe(() => closes++);

            Assert.True(Validator(new FakeRegistrationGate { Valid = true }, new FakeIdentityService(), eventAggregator).ValidateRegistration());
            Assert.Equal(0, closes);
        }

        [Fact]
        public void The_server_environment_comes_from_the_command_line_and_defaults_to_production()
        {
            var gate = new ServerEnvironmentGate();
            var staging = new ServerEnvironmentManager();
            // The arguments start with a project path, so the flag is expected to be found even
            // when it is not first.
            new ServerEnvironmentInitializer(gate, staging).Initialize(new[] { "project.tscproj", "/env", "Staging" });
            var production = new ServerEnvironmentManager();
            new ServerEnvironmentInitializer(new ServerEnvironmentGate(), production).Initialize(new string[0]);

            Assert.Equal(ServerEnvironment.Staging, staging.ServerEnvironment);
            Assert.Equal(ServerEnvironment.Production, production.ServerEnvironment);
        }

        /// <summary>
        /// A bare number and a comma-joined pair of names are each expected to count as no single
        /// defined name.
        /// </summary>
        [Theory]
        [InlineData("42")]
        [InlineData("Staging,Local")]
        public void A_server_environment_that_is_no_defined_name_falls_back_to_production(string environment)
        {
            var manager = new ServerEnvironmentManager();
            // Uses the "--env" spelling of the flag, not the "/env" form used in the test above.
            new ServerEnvironmentInitializer(new ServerEnvironmentGate(), manager).Initialize(new[] { "--env", environment });

            Assert.Equal(ServerEnvironment.Production, manager.ServerEnvironment);
        }
    }
}
