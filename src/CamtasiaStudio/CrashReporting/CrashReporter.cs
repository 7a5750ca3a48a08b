/*
 * Sets up two linked crash reporters: a managed one built by CrashReporterFactory from the icon,
 * cache path, token and support URLs, and a native InteropCrashHandler. When the managed reporter
 * detects a crash, it tells the native handler to skip its next dump. When the native handler
 * needs user feedback, it asks the managed reporter to fill it in. Managed setup must come first,
 * and InitializeCrashReporting keeps that order. Dispose unhooks both events and then disposes the
 * native handler.
 */
using CrashReportingInterop;
using CrashReporting;
using InteropDependencies.ExternalWebAccess;
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using WPFCommonFiles;
using WPFCommonFiles.Interfaces;
using NeverTranslateNS;

namespace CamtasiaStudio.CrashReporting
{
   public class CrashReporter: IDisposable
   {
      private readonly IUrlLauncherGate _urlLauncherGate;

      /// <summary>
      /// Throws ArgumentNullException on null; the stored gate is used only by the parameterless
      /// InitializeCrashReporting overload.
      /// </summary>
      public CrashReporter(IUrlLauncherGate urlLauncherGate)
      {
         _urlLauncherGate = urlLauncherGate ?? throw new ArgumentNullException(nameof(urlLauncherGate));
      }

      private void InitializeManagedCrashReporting(IUrlLauncherGate urlLauncherGate)
      {
         // BitmapCacheOption.OnLoad decodes the icon at once, so ProductBitmap stays usable after
         // this using block closes the stream.
         using (var productIconStream = Application.GetResourceStream(new Uri(NeverTranslateClass.NeverTranslate("pack://application:,,,/CamStudio.ico"))).Stream)
         {
            var managedCrashReportFactory = new CrashReporterFactory();
            var parameters = new CrashReporterParameters()
            {
               ProductBitmap = BitmapFrame.Create(productIconStream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad),
               CachedCrashDataPath = Path.Combine("Camtasia Studio", "22.1"),
               SubmissionToken = CrashReportingDefines.SubmissionToken,
               SendCrashLater = false, // do not send a crash when app crashes
               ProductName = "Camtasia",
               PrivacyPolicyUrl = urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.GoPrivacyPolicy),
               ContactSupportUrl = urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.HelpButtonDefault)
            };
            _managedCrashReporter = managedCrashReportFactory.Create(parameters);

            _managedCrashReporter.CrashDetected += ManagedCrashReporter_CrashDetected;
            _managedCrashReporter.Initialize();
         }
      }

      private void ManagedCrashReporter_CrashDetected(Object sender, EventArgs e)
      {
         // Relies on InitializeNativeCrashReporting having already set _nativeCrashReporter.
         _nativeCrashReporter.PreventNextDump();
      }

      public void InitializeNativeCrashReporting()
      {
         //NOTE this needs to be called after InitializeManagedCrashReportin
         _nativeCrashReporter = new InteropCrashHandler();
         _nativeCrashReporter.GetCrashFeedback += NativeCrashReporter_GetCrashFeedback;
         _nativeCrashReporter.Initialize(CrashReportingPathProvider.NativeCacheDirectory, CrashReportingDefines.SubmissionToken);
      }

      private void NativeCrashReporter_GetCrashFeedback(object sender, GetCrashFeedbackEventArgs e)
      {
         // The ref arguments let the managed reporter write the send choice, comments, name and
         // email straight into the native event args, which is why managed setup has to run first.
         _managedCrashReporter.GetCrashFeedback(ref e.SendCrash, ref e.Comments, ref e.Name, ref e.Email);
      }

      public void InitializeCrashReporting() => InitializeCrashReporting(_urlLauncherGate);

      public void InitializeCrashReporting(IUrlLauncherGate urlLauncherGate)
      {
         InitializeManagedCrashReporting(urlLauncherGate);
         InitializeNativeCrashReporting();
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (_managedCrashReporter != null)
               _managedCrashReporter.CrashDetected -= ManagedCrashReporter_CrashDetected;
            if (_nativeCrashReporter != null)
               _nativeCrashReporter.GetCrashFeedback -= NativeCrashReporter_GetCrashFeedback;
            // always dispose of native crash dumper last
            _nativeCrashReporter?.Dispose();
         }
      }

      /// <summary>
      /// Both fields stay null until the matching Initialize method runs, hence the null checks in
      /// Dispose.
      /// </summary>
      private CrashReportingInterop.InteropCrashHandler _nativeCrashReporter;
      private global::CrashReporting.ICrashReporter _managedCrashReporter;
   }
}
