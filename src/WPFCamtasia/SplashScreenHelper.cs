/*
 * SplashMessage names the start-up steps. SplashScreenWrapper lets callers reach the static helper
 * through an interface. The helper keeps the splash window in a static property and runs Show,
 * Close and text updates on that window's dispatcher with Invoke, so each caller waits until the
 * window has acted. Every call does nothing while no window is set. The shown text is made from
 * the enum member's name.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using WPFCamtasia.ViewModel;
using WPFSharedFiles.Wrappers;

namespace WPFCamtasia
{
    /// <summary>
    /// The start-up steps the splash screen reports.
    /// </summary>
    public enum SplashMessage
    {
        /// <summary>
        /// TextOf makes each member's text from its name, so renaming a member changes the splash
        /// text. Underscores are dropped, so Loading_Tools reads "Loading tools...".
        /// </summary>
        LoadingMainWindowViewModel,
        PreparingMainWindow,
        LoadingToolManager,
        InitializingToolManager,
        LoadingShareManager,
        LoadingSettings,
        PreparingConnections,
        LoadingCalloutManager,
        LoadingTransitionManager,
        LoadingMediaBinViewModel,
        LoadingLibraryViewModel,
        LoadingZoomPanViewModel,
        LoadingAnimationsManager,
        LoadingBehaviorManager,
        LoadingCaptionsVM,
        LoadingEffectsManager,
        LoadingNarrationManager,
        LoadingLibrary,
        LoadingPropertiesPanel,
        Loading_Tools,
        Preload_Annotations,
    }

    public interface ISplashScreenWrapper
    {
        void ShowText(SplashMessage message);
    }

    public class SplashScreenWrapper : ISplashScreenWrapper
    {
        public void ShowText(SplashMessage message) => SplashScreenHelper.ShowText(message);
    }

    /// <summary>
    /// Holds the splash window, which runs on its own thread; every call goes through that
    /// window's dispatcher.
    /// </summary>
    public static class SplashScreenHelper
    {
        public static IWindow SplashScreen { get; set; }

        public static void Show() => SplashScreen?.Dispatcher.Invoke(() => SplashScreen.Show());

        public static void Hide()
        {
            // The property is cleared before the close, so later ShowText calls find no window and
            // skip; the local copy still holds the window to close.
            var splashScreen = SplashScreen;
            SplashScreen = null;
            splashScreen?.Dispatcher.Invoke(splashScreen.Close);
        }

        public static void ShowText(SplashMessage message)
        {
            // A local copy, so a Hide on another thread cannot null the window between the check
            // and the lambda.
            var splashScreen = SplashScreen;
            splashScreen?.Dispatcher.Invoke(() =>
            {
                // The text is set only when the window is a FrameworkElement whose data context is
                // a SplashScreenViewModel.
                if ((splashScreen as FrameworkElement)?.DataContext is SplashScreenViewModel viewModel)
                    viewModel.SplashScreenText = TextOf(message);
            });
        }

        /// <summary>
        /// "LoadingToolManager" reads "Loading tool manager...".
        /// </summary>
        private static string TextOf(SplashMessage message)
        {
            // Splits where a lower-case letter meets an upper-case one. "LoadingCaptionsVM" gives
            // "Loading", "Captions" and "VM", so it reads "Loading captions vm...".
            var words = Regex.Split(message.ToString().Replace("_", string.Empty), "(?<=[a-z])(?=[A-Z])");
            return string.Join(" ", words.Select((w, i) => i == 0 ? w : w.ToLowerInvariant())) + "...";
        }
    }
}
