/*
 * Runs a startup action and turns known failures into localized error boxes and a false result.
 * Execute and ExecuteAsync share the same ordered catch clauses for missing files or DLLs,
 * interrupted startup, a licensing library missing outside the local environment, licensing
 * errors, and exceptions whose innermost cause is a missing file. Anything else is logged,
 * reported with a generic message and rethrown. Messages appear in front of the splash screen when
 * one exists, through a replaceable message-box wrapper.
 */
using CamtasiaRedirects;
using CamtasiaStudio.Initialization;
using InteropDependencies.DevStageLive;
using InteropDependencies.Registration;
using InteropDependencies.SOLVOFENLicensing;
using NeverTranslateNS;
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using WPFCamtasia;
using WPFSharedFiles.Logging;

namespace CamtasiaStudio.Startup
{
  public static class StartupExceptionHandler
  {
    /// <summary>
    /// Settable static hooks used by every message and log call below; replacing one changes all
    /// later reports.
    /// </summary>
    public static IStartupMessageBoxWrapper StartupMessageBoxWrapper { get; set; } = new StartupMessageBoxWrapper();
    
    public static IErrorLogger ErrorLogger { get; set; } = new ErrorLogger();

    /// <summary>
    /// Clauses are tried top to bottom, so a direct FileNotFoundException is caught before the
    /// innermost check. StartupInterruptedException returns false with no message, and a
    /// Local-environment LicensingLibraryNotFoundException fails its filter and falls to later
    /// clauses. Callers get true, false or the original exception.
    /// </summary>
    public static bool Execute(Action startupAction)
    {
      try
      {
        startupAction();
      }
      catch (FileNotFoundException exception)
      {
        ShowErrorMessage(BuildFileNotFoundMessage(exception.FileName));
        return false;
      }
      catch (DllNotFoundException exception)
      {
        ShowErrorMessage(BuildDllNotFoundErrorMessage(exception.Message));
        return false;
      }
      catch (StartupInterruptedException)
      {
        return false;
      }
      catch (LicensingLibraryNotFoundException licensingLibraryException)
        when (licensingLibraryException.ServerEnvironment != ServerEnvironment.Local)
      {
        ShowErrorMessage(BuildLicensingLibraryNotFoundMessage(licensingLibraryException.ServerEnvironment));
        return false;
      }
      catch (SOLVOFENLicensingException solvofenLicensingException)
      {
        ErrorLogger.LogException(solvofenLicensingException);
        ShowLicenseErrorMessage(solvofenLicensingException.ErrorCode);
        return false;
      }
      catch (Exception ex) when (InnermostException(ex) is FileNotFoundException innerFileNotFoundException)
      {
        // Catches wrapped failures: an exception wrapping another wrapper around a
        // FileNotFoundException reports that file's name.
        ShowErrorMessage(BuildFileNotFoundMessage(innerFileNotFoundException.FileName));
        return false;
      }
      catch (Exception ex)
      {
        ErrorLogger.LogException(ex);
        ShowErrorMessage(BuildGeneralStartupFailedMessage());
        throw;
      }

      return true;
    }

    /// <summary>
    /// Same clauses as Execute, applied to whatever the awaited task throws.
    /// </summary>
    public static async Task<bool> ExecuteAsync(Func<Task> startupFunc)
    {
      try
      {
        await startupFunc();
      }
      catch (FileNotFoundException exception)
      {
        ShowErrorMessage(BuildFileNotFoundMessage(exception.FileName));
        return false;
      }
      catch (DllNotFoundException exception)
      {
        ShowErrorMessage(BuildDllNotFoundErrorMessage(exception.Message));
        return false;
      }
      catch (StartupInterruptedException)
      {
        return false;
      }
      catch (LicensingLibraryNotFoundException licensingLibraryException)
        when (licensingLibraryException.ServerEnvironment != ServerEnvironment.Local)
      {
        ShowErrorMessage(BuildLicensingLibraryNotFoundMessage(licensingLibraryException.ServerEnvironment));
        return false;
      }
      catch (SOLVOFENLicensingException solvofenLicensingException)
      {
        ErrorLogger.LogException(solvofenLicensingException);
        ShowLicenseErrorMessage(solvofenLicensingException.ErrorCode);
        return false;
      }
      catch (Exception ex) when (InnermostException(ex) is FileNotFoundException innerFileNotFoundException)
      {
        ShowErrorMessage(BuildFileNotFoundMessage(innerFileNotFoundException.FileName));
        return false;
      }
      catch (Exception ex)
      {
        ErrorLogger.LogException(ex);
        ShowErrorMessage(BuildGeneralStartupFailedMessage());
        throw;
      }

      return true;
    }

    /// <summary>
    /// Follows InnerException to the end of the chain; an exception without one returns itself.
    /// </summary>
    private static Exception InnermostException(Exception e)
    {
      while (e.InnerException != null)
      {
        e = e.InnerException;
      }
      return e;
    }

    /// <summary>
    /// The format string is chosen by the current UI culture name, then filled with the product
    /// display name and the file name.
    /// </summary>
    private static string BuildFileNotFoundMessage(string fileName)
    {
      return string.Format(StartupFailureStrings.IDS_Startup_Missing_Dll[Thread.CurrentThread.CurrentUICulture.Name],
                           BrandStrings.CamtasiaEditorDisplayName, fileName);
    }

    /// <summary>
    /// Returns the first word-character run ending in .dll. For my-lib.dll only lib.dll matches,
    /// because \w excludes the hyphen. Matching is case-sensitive, so FOO.DLL yields an empty
    /// string.
    /// </summary>
    private static string ExtractDllNameFromMessage(string exceptionMessage)
    {
      var regex = new Regex(NeverTranslateClass.NeverTranslate(@"\w+\.dll"));
      var match = regex.Match(exceptionMessage);
      if (!match.Success)
      {
        return string.Empty;
      }
      return match.Value;
    }

    /// <summary>
    /// Falls back to the generic failure message when no DLL name can be extracted.
    /// </summary>
    private static string BuildDllNotFoundErrorMessage(string exceptionMessage)
    {
      var dllName = ExtractDllNameFromMessage(exceptionMessage);
      if (!string.IsNullOrEmpty(dllName))
      {
        return BuildFileNotFoundMessage(dllName);
      }
      return BuildGeneralStartupFailedMessage();
    }

    private static string BuildGeneralStartupFailedMessage()
    {
      return string.Format(StartupFailureStrings.IDS_Startup_Failed[Thread.CurrentThread.CurrentUICulture.Name],
        BrandStrings.CamtasiaEditorDisplayName);
    }

    private static string BuildLicensingLibraryNotFoundMessage(ServerEnvironment serverEnvironment)
    {
      return string.Format(StartupFailureStrings.IDS_Startup_Failed_Licensing_Library_Not_Found[Thread.CurrentThread.CurrentUICulture.Name],
        BrandStrings.CamtasiaEditorDisplayName, serverEnvironment);
    }

    /// <summary>
    /// Lists two license folders, one per line: one under the Public folder beside the user profile
    /// (a profile under C:\Users gives C:\Users\Public\...) and one under local application data.
    /// </summary>
    private static string BuildLicensingLibraryFileSystemMessage()
    {
      var sqliteFilePath = Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)),
                                        NeverTranslateClass.NeverTranslate(@"Public"),
                                        NeverTranslateClass.NeverTranslate(@"ObsaDex"),
                                        @"Camtasia", NeverTranslateClass.NeverTranslate(@"License"));

      var jsonFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                        NeverTranslateClass.NeverTranslate(@"ObsaDex"),
                                        @"Camtasia Studio", NeverTranslateClass.NeverTranslate(@"License"));

      var filePaths = $"{sqliteFilePath}{Environment.NewLine}{jsonFilePath}";

      return string.Format(StartupFailureStrings.IDS_Startup_Failed_Licensing_Library_FileSystem_Error[Thread.CurrentThread.CurrentUICulture.Name],
        BrandStrings.CamtasiaEditorDisplayName, filePaths);
    }

    /// <summary>
    /// If showing through the splash screen throws, the message is shown again without an owner.
    /// </summary>
    private static MessageBoxResult ShowErrorMessage(string message, 
      MessageBoxButton button = MessageBoxButton.OK)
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

    private static MessageBoxResult TryShowMessageInFrontOfSplashScreen(string message,
      MessageBoxButton button = MessageBoxButton.OK)
    {
      // Shown on the splash thread's dispatcher and owned by the splash window, so the box appears
      // above it.
      if (SplashScreenHelper.SplashScreen != null)
      {
        return SplashScreenHelper.SplashScreen.Dispatcher.Invoke(() =>
                StartupMessageBoxWrapper.ShowErrorMessage(SplashScreenHelper.SplashScreen as Window, message, button));
      }

      return StartupMessageBoxWrapper.ShowErrorMessage(message, button);
    }

    private static void ShowLearnMoreErrorMessage(ActivationErrorCode errorCode)
    {
      var redirectCode = "tssupportlicensing";

      var url = RedirectHelper.FormRedirectUri(redirectCode,
        Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName);

      // Yes opens the redirect address built with the UI culture's three-letter Windows language
      // name.
      if (ShowErrorMessage(string.Format(StartupFailureStrings.IDS_Startup_Failed_Learn_More[Thread.CurrentThread.CurrentUICulture.Name],
          BrandStrings.CamtasiaEditorDisplayName, errorCode), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
      {
        Process.Start(url);
      }
    }

    /// <summary>
    /// The file-system error gets the folder-listing message instead of the learn-more prompt,
    /// which all other codes receive.
    /// </summary>
    private static void ShowLicenseErrorMessage(ActivationErrorCode errorCode)
    {
      if (errorCode == ActivationErrorCode.SOLVOFENLicensingFileSystemError)
      {
        // Only show this message instead of the learn more message
        // This is to eliminate confusion from when error code = -25
        ShowErrorMessage(BuildLicensingLibraryFileSystemMessage());
      }
      else
      {
        ShowLearnMoreErrorMessage(errorCode);
      }
    }
  }
}
