/*
 * Builds crash-reporting settings, creates a reporter through CrashReporterFactory and initializes
 * it. The product bitmap comes from an icon in the application's pack resources. The privacy and
 * support links are redirect URLs from UrlLauncherGate.
 */
namespace CamtasiaStudio
{
    using System.IO;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using EditorInterop;
    using InteropDependencies.ExternalWebAccess;
    using NeverTranslateNS;
    using global::CrashReporting;

    public static class CrashReporter
    {
        public static void InitializeCrashReporting()
        {
            // The icon stream stays open until after Initialize returns, because the product
            // bitmap is created from it inside this block.
            using (var stream = Application.GetResourceStream(new System.Uri(@"pack://application:,,,/CamStudio.ico".NeverTranslate())).Stream)
            {
                var urlLauncherGate = new UrlLauncherGate();
                var crashReporterFactory = new CrashReporterFactory();
                // CachedCrashDataPath is a relative two-segment path with no root, and
                // SendCrashLater is false.
                var crashReporterParameters = new CrashReporterParameters
                {
                    ProductBitmap = BitmapFrame.Create(stream),
                    CachedCrashDataPath = Path.Combine("Camtasia Studio", "21.0"),                    
                    SubmissionToken = "<CRASH_SUBMISSION_TOKEN>".NeverTranslate(),
                    SendCrashLater = false,
                    ProductName = "Camtasia",
                    PrivacyPolicyUrl = urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.Privacy),
                    ContactSupportUrl = urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.SupportContact),
                };

                var crashReporter = crashReporterFactory.Create(crashReporterParameters);
                crashReporter.Initialize();
            }
        }
    }
}
