using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using CamtasiaEditor.Initialization;
using CamtasiaRedirects;
using InteropDependencies;
using InteropDependencies.DevStageLive;
using InteropDependencies.Registration;
using InteropDependencies.TSCLicensing;
using NeverTranslateNS;
using WPFCamtasia;
using WPFSharedFiles;
using WPFSharedFiles.Logging;

namespace CamtasiaEditor.Startup
{
	/// <summary>
	/// Wraps startup work so that known failures show a localized message box and return false.
	/// Unknown failures are logged, reported and rethrown.
	/// </summary>
	public static class StartupExceptionHandler
    {
        /// <summary>
        /// Both properties are settable so the message box and the logger can be replaced, for
        /// example in tests.
        /// </summary>
        public static IStartupMessageBoxWrapper StartupMessageBoxWrapper { get; set; } = new StartupMessageBoxWrapper();
        public static IErrorLogger ErrorLogger { get; set; } = new ErrorLogger();

        /// <summary>
        /// Executes a startup method and handles the known exceptions that would normally be thrown at startup.
        /// </summary>
        /// <param name="startupAction">The Action that does the startup work.</param>
        /// <returns>True if the startup work completes with no exception, false if handled an expected exception, otherwise throws an unexpected exception</returns>
        public static bool Execute(Action startupAction)
        {
            Exception ex;

            try
            {
                startupAction();
            }
            catch (FileNotFoundException e)
            {
                 ShowErrorMessage(BuildFileNotFoundMessage(e.FileName));

                return false;
            }
            catch (DllNotFoundException e)
            {
                // HACK: INET-9781, Startup threw an exception because a license DLL is missing. A FileNotFound
                // should be thrown properly, but we got a DLL not found. So check for that file name
                ShowErrorMessage(BuildDllNotFoundErrorMessage(e.Message));

                return false;
            }
            catch (StartupInterruptedException)
            {
                return false;
            }
            catch (LicensingLibraryNotFoundException e) when (e.ServerEnvironment != ServerEnvironment.AzureChina)
            {
                ShowErrorMessage(BuildLicensingLibraryNotFoundMessage(e.ServerEnvironment));

                return false;
            }
            catch (TSCLicensingException e) // Unexpected exception. Must catch before the generic exception below
            {
                ErrorLogger.LogException(e);
                ShowLicenseErrorMessage(e.ErrorCode);

                return false;
            }
            catch (Exception e) when ((ex = InnermostException(e) as FileNotFoundException) is not null)
            {
                ShowErrorMessage(BuildFileNotFoundMessage(((FileNotFoundException)ex).FileName));

                return false;
            }
            catch (Exception e)
            {
                // We got some sort of totally unexpected exception from startup
                ErrorLogger.LogException(e);
                ShowErrorMessage(BuildGeneralStartupFailedMessage());

                throw;
            }

			return true;
        }

        /// <summary>
        /// Executes a startup method and handles the known exceptions that would normally be thrown at startup.
        /// </summary>
        /// <param name="startupFunc">The Func that does the startup work.</param>
        /// <returns>True if the startup work completes with no exception, false if handled an expected exception, otherwise throws an unexpected exception</returns>
        public static async Task<bool> ExecuteAsync(Func<Task> startupFunc)
        {
            Exception ex;

            try
            {
                await startupFunc();
            }
            catch (FileNotFoundException e)
            {
                 ShowErrorMessage(BuildFileNotFoundMessage(e.FileName));

                return false;
            }
            catch (DllNotFoundException e)
            {
                // HACK: INET-9781, Startup threw an exception because a license DLL is missing. A FileNotFound
                // should be thrown properly, but we got a DLL not found. So check for that file name
                ShowErrorMessage(BuildDllNotFoundErrorMessage(e.Message));

                return false;
            }
            catch (StartupInterruptedException)
            {
                return false;
            }
            catch (LicensingLibraryNotFoundException e) when (e.ServerEnvironment != ServerEnvironment.AzureChina)
            {
                // China must use the Updater to install and doesn't install the licensing library binaries from installers
                ShowErrorMessage(BuildLicensingLibraryNotFoundMessage(e.ServerEnvironment));

                return false;
            }
            catch (TSCLicensingException e) // Unexpected exception. Must catch before the generic exception below
            {
                ErrorLogger.LogException(e);
                ShowLicenseErrorMessage(e.ErrorCode);

                return false;
            }
            catch (Exception e) when ((ex = InnermostException(e) as FileNotFoundException) is not null)
            {
                ShowErrorMessage(BuildFileNotFoundMessage(((FileNotFoundException)ex).FileName));

                return false;
            }
            catch (Exception e)
            {
                // We got some sort of totally unexpected exception from startup
                ErrorLogger.LogException(e);
	            ShowErrorMessage(BuildGeneralStartupFailedMessage());

                throw;
            }

            return true;
        }

        /// <summary>
        /// Follows InnerException to the end of the chain. An exception with no inner exception is
        /// returned as is.
        /// </summary>
        private static Exception InnermostException(Exception e)
        {
            while (e.InnerException != null)
            {
                e = e.InnerException;
            }

            return e;
        }

        private static string BuildFileNotFoundMessage(string fileName)
        {
            // The format string is chosen by the UI culture name. The first placeholder is the
            // application name and the second is the file name.
            return string.Format(
                StartupFailureStrings.IDS_Startup_Missing_Dll[Thread.CurrentThread.CurrentUICulture.Name],
                "Camtasia Editor", fileName);
        }

        /// <summary>
        /// Returns the first word-character run ending in ".dll" in the message, or an empty string
        /// when there is none. For example, "Unable to load DLL 'foo.dll'" gives "foo.dll". Names
        /// containing dots or hyphens match only their final segment.
        /// </summary>
        private static string ExtractDllNameFromMessage(string exceptionMessage)
        {
            Regex dllNameRegex = new Regex(NeverTranslateClass.NeverTranslate("\\w+\\.dll"));
            var match = dllNameRegex.Match(exceptionMessage);
            
            if (!match.Success)
            {
                return string.Empty;
            }

            return match.Value;
        }

        /// <summary>
        /// Falls back to the general failure text when no DLL name can be found in the message.
        /// </summary>
        private static string BuildDllNotFoundErrorMessage(string exceptionMessage)
        {
            var fileName = ExtractDllNameFromMessage(exceptionMessage);
            if (!string.IsNullOrEmpty(fileName))
            {
                return BuildFileNotFoundMessage(fileName);
            }

            return BuildGeneralStartupFailedMessage();
        }

        private static string BuildGeneralStartupFailedMessage()
        {
            return string.Format(
                StartupFailureStrings.IDS_Startup_Failed[Thread.CurrentThread.CurrentUICulture.Name],
                "Camtasia Editor");
        }

        private static string BuildLicensingLibraryNotFoundMessage(ServerEnvironment serverEnvironment)
        {
            return string.Format(
                StartupFailureStrings.IDS_Startup_Failed_Licensing_Library_Not_Found[Thread.CurrentThread.CurrentUICulture.Name],
                "Camtasia Editor",
                serverEnvironment);
        }

        /// <summary>
        /// Lists the two license folders the message refers to. The first is built from the parent
        /// of the user profile folder, followed by "Public"; the second is under local application
        /// data. The two paths are joined with a newline.
        /// </summary>
        private static string BuildLicensingLibraryFileSystemMessage()
        {
            var path1 = Path.Combine(
                Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)),
                NeverTranslateClass.NeverTranslate("Public"),
                NeverTranslateClass.NeverTranslate("ObsaDex"),
                "Camtasia",
                NeverTranslateClass.NeverTranslate("License"));
            var path2 = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                NeverTranslateClass.NeverTranslate("ObsaDex"),
                "Camtasia Studio",
                NeverTranslateClass.NeverTranslate("License"));
            var paths = $"{path1}{Environment.NewLine}{path2}";

            return string.Format(
                StartupFailureStrings.IDS_Startup_Failed_Licensing_Library_FileSystem_Error[Thread.CurrentThread.CurrentUICulture.Name],
                "Camtasia Editor",
                paths);
        }

        /// <summary>
        /// If showing the message in front of the splash screen throws, the message is shown again
        /// without an owner, so the error text is still displayed.
        /// </summary>
        private static MessageBoxResult ShowErrorMessage(string message, MessageBoxButton button = MessageBoxButton.OK)
        {
            try
            {
                return TryShowMessageInFrontOfSplashScreen(message, button);
            }
            catch (Exception)
            {
                return StartupMessageBoxWrapper.ShowErrorMessage(message, button);
            }
        }

        /// <summary>
        /// The splash window belongs to a different thread, so a message owned by it has to be
        /// shown through that window's dispatcher.
        /// </summary>
        private static MessageBoxResult TryShowMessageInFrontOfSplashScreen(string message, MessageBoxButton button = MessageBoxButton.OK)
        {
	        return SplashScreenHelper.SplashScreen is not null
                ? SplashScreenHelper.SplashScreen.Dispatcher.Invoke(() => StartupMessageBoxWrapper.ShowErrorMessage(SplashScreenHelper.SplashScreen as Window, message, button))
                : StartupMessageBoxWrapper.ShowErrorMessage(message, button);
        }

		private static void ShowLearnMoreErrorMessage(ActivationErrorCode errorCode)
        {
            String helpLink =
                RedirectHelper.FormRedirectUri(
                    "tssupportlicensing",
                    Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName,
                    "camtasiastudio",
                    "27.0.1");
            
            // The help link opens only when the user answers Yes.
            if (ShowErrorMessage(
                string.Format(
                    StartupFailureStrings.IDS_Startup_Failed_Learn_More[Thread.CurrentThread.CurrentUICulture.Name],
                    "Camtasia Editor",
                    errorCode),
                MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Process.Start(new ProcessStartInfo(helpLink) { UseShellExecute = true });
            }
        }
        /// <summary>
        /// A failure to persist the license gets the file-system message listing the license
        /// folders. Every other error code gets the generic message with a link to more
        /// information.
        /// </summary>
        private static void ShowLicenseErrorMessage(ActivationErrorCode errorCode)
        { 
            if(errorCode== ActivationErrorCode.LICENSE_LOCAL_ERROR_FAILED_TO_PERSIST)
            {
                ShowErrorMessage(BuildLicensingLibraryFileSystemMessage());
            }
            else
            {
                ShowLearnMoreErrorMessage(errorCode);
            }
        }
    }
}
