using CamtasiaEditor.DevStageLive;
using CamtasiaEditor.LicenseState;
using EditorInterop;
using InteropDependencies.DevStageLive;
using WPFCamtasia.Initialization;
using WPFCommonFiles.DevStageLive;
using Xunit;

namespace Editor.Tests
{
    public class StartupTests
    {
        private class RecordingCloseAppHandler : ICloseAppHandler
        {
            public int Closed { get; private set; }
            public void CloseApp() => Closed++;
            public void ShowExitDialogAndCloseApp(string message) => Closed++;
        }

        [Fact]
        public void A_refused_licence_closes_the_editor_after_the_sign_in_offer()
        {
            var identity = new FakeIdentityService();
            var closeAppHandler = new RecordingCloseAppHandler();
            var validator = new LicenseStateValidator(new NalpeironLicenseState(new FakeRegistrationGate(), identity, closeAppHandler, new FakeErrorLogger()));

            Assert.False(validator.ValidateRegistration());
            Assert.Equal(1, identity.IdentityWindowsShown);
            Assert.Equal(1, closeAppHandler.Closed);
        }

        [Fact]
        public void A_valid_licence_lets_the_editor_run()
        {
            var closeAppHandler = new RecordingCloseAppHandler();
            var validator = new LicenseStateValidator(new NalpeironLicenseState(new FakeRegistrationGate { Valid = true },
                new FakeIdentityService(), closeAppHandler, new FakeErrorLogger()));

            Assert.True(validator.ValidateRegistration());
            Assert.Equal(0, closeAppHandler.Closed);
        }

        [Fact]
        public void The_server_environment_comes_from_the_command_line_and_defaults_to_production()
        {
            var gate = new ServerEnvironmentGate();
            var staging = new ServerEnvironmentManager();
            new ServerEnvironmentInitializer(gate, staging).Initialize(new[] { "project.tscproj", "/env", "Staging" });
            var production = new ServerEnvironmentManager();
            new ServerEnvironmentInitializer(new ServerEnvironmentGate(), production).Initialize(new string[0]);

            Assert.True(gate.IsInitialized);
            Assert.Equal(ServerEnvironment.Staging, staging.ServerEnvironment);
            Assert.Equal(ServerEnvironment.Production, production.ServerEnvironment);
        }
    }
}
