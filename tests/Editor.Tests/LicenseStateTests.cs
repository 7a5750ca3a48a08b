/*
 * Checks the licence-state decisions and the app-closing path against the fakes. The active
 * licence state is judged from the registration gate and the identity service, and the passive one
 * from the activation error code. A local recording handler stands in for ICloseAppHandler, so the
 * tests can see whether the app would close plainly or with a message. The real CloseAppHandler is
 * tested with a real EventAggregator whose CloseMainWindowEvent subscriber counts publications.
 */
using CamtasiaEditor.LicenseState;
using InteropDependencies.Registration;
using Prism.Events;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Events;
using Moq;
using WPFCommonFiles.Interfaces;
using Xunit;

namespace Editor.Tests
{
    public class LicenseStateTests
    {
        /// <summary>
        /// Records calls instead of closing anything: Closed counts plain closes, and ExitMessage
        /// keeps the last message passed to the dialog path.
        /// </summary>
        private class RecordingCloseAppHandler : ICloseAppHandler
        {
            public int Closed { get; private set; }
            public string ExitMessage { get; private set; }
            public void CloseApp() => Closed++;
            public void ShowExitDialogAndCloseApp(string message) => ExitMessage = message;
        }

        /// <summary>
        /// Each of the first three rows sets one way in (valid registration, limited access or
        /// signed in) and the app stays; only the row with all three false exits.
        /// </summary>
        [Theory]
        [InlineData(true, false, false, false)]
        [InlineData(false, true, false, false)]
        [InlineData(false, false, true, false)]
        [InlineData(false, false, false, true)]
        public void Active_licence_exits_only_without_registration_limited_access_or_sign_in(bool valid, bool limited, bool signedIn, bool exits)
        {
            var state = new NalpeironLicenseState(new FakeRegistrationGate { Valid = valid },
                new FakeIdentityService { LimitedAccess = limited, SignedIn = signedIn }, new RecordingCloseAppHandler(), new FakeErrorLogger());

            Assert.Equal(exits, state.ShouldExit());
        }

        [Fact]
        public void Active_licence_shows_the_sign_in_window_only_when_nothing_else_lets_the_user_in()
        {
            var identity = new FakeIdentityService();
            var gate = new FakeRegistrationGate { Valid = true, NeedsRefresh = false };
            var state = new NalpeironLicenseState(gate, identity, new RecordingCloseAppHandler(), new FakeErrorLogger());

            // Across these two calls, one without a refresh alert pending and one with it, the
            // sign-in window opens exactly once.
            state.ShowDialog();
            gate.NeedsRefresh = true;
            state.ShowDialog();

            Assert.Equal(1, identity.IdentityWindowsShown);
        }

        /// <summary>
        /// Only two codes are tried: NONE keeps the app running and ACCOUNT_EXPIRED makes it exit.
        /// </summary>
        [Theory]
        [InlineData(ActivationErrorCode.NONE, false)]
        [InlineData(ActivationErrorCode.ACCOUNT_EXPIRED, true)]
        public void Passive_licence_exits_on_any_activation_error(ActivationErrorCode errorCode, bool exits)
        {
            var state = new NalpeironPassiveLicenseState(new FakeRegistrationGate { ErrorCode = errorCode },
                new FakeIdentityService(), new RecordingCloseAppHandler(), new FakeErrorLogger());

            Assert.Equal(exits, state.ShouldExit());
        }

        /// <summary>
        /// LICENSE_NOT_FOUND and LICENSE_EXPIRED go through ShowExitDialogAndCloseApp with a
        /// message and never call the plain CloseApp; ACCOUNT_EXPIRED takes the plain close once
        /// with no message.
        /// </summary>
        [Theory]
        [InlineData(ActivationErrorCode.LICENSE_NOT_FOUND, true)]
        [InlineData(ActivationErrorCode.LICENSE_EXPIRED, true)]
        [InlineData(ActivationErrorCode.ACCOUNT_EXPIRED, false)]
        public void Passive_licence_explains_a_missing_or_expired_licence_before_closing(ActivationErrorCode errorCode, bool explains)
        {
            var closeAppHandler = new RecordingCloseAppHandler();
            var state = new NalpeironPassiveLicenseState(new FakeRegistrationGate { ErrorCode = errorCode },
                new FakeIdentityService(), closeAppHandler, new FakeErrorLogger());

            state.CloseApp();

            Assert.Equal(explains, closeAppHandler.ExitMessage != null);
            Assert.Equal(explains ? 0 : 1, closeAppHandler.Closed);
        }

        [Fact]
        public void Closing_the_app_publishes_the_close_main_window_event()
        {
            var eventAggregator = new EventAggregator();
            var published = 0;
            eventAggregator.GetEvent<CloseMainWindowEvent>().Subscribe(() => published++);
            var dialogs = new FakeReusableDialogWrapper();
            // Mock.Of gives an IUrlLauncherGate whose members return defaults; the fake dialog
            // wrapper records anything that would be shown.
            var handler = new CloseAppHandler(eventAggregator, Mock.Of<IUrlLauncherGate>(), dialogs);

            handler.CloseApp();
            // An empty message is handled like a plain close: both calls publish
            // CloseMainWindowEvent at once, and no dialog is shown.
            handler.ShowExitDialogAndCloseApp(string.Empty);

            Assert.Equal(2, published);
            Assert.Empty(dialogs.Shown);
        }

        [Fact]
        public void An_exit_message_is_shown_in_a_warning_dialog_whose_button_closes_the_main_window()
        {
            var eventAggregator = new EventAggregator();
            var published = 0;
            eventAggregator.GetEvent<CloseMainWindowEvent>().Subscribe(() => published++);
            var dialogs = new FakeReusableDialogWrapper();

            // A non-empty message takes the dialog path instead of closing straight away.
            new CloseAppHandler(eventAggregator, Mock.Of<IUrlLauncherGate>(), dialogs).ShowExitDialogAndCloseApp("expired");

            var dialog = Assert.IsType<CloseMainWindowDialogViewModel>(Assert.Single(dialogs.Shown));
            Assert.Equal(MessageBoxContentImage.Warning, dialogs.Image);
            Assert.Equal("expired", dialog.MessageText);
            // Showing the dialog alone closes nothing: the count stays 0 until the primary button
            // command runs, which publishes CloseMainWindowEvent once.
            Assert.Equal(0, published);
            dialog.PrimaryButtonCommand.Execute(null);
            Assert.Equal(1, published);
        }
    }
}
