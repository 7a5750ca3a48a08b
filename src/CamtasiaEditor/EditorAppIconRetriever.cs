using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using NeverTranslateNS;
using WPFSharedFiles.CrashReporting;

namespace CamtasiaEditor;

// This exists rather than calling Uri directly from ApplicationExceptionCrasher because neither
    // CrashReportingDependencies nor WPFSharedFiles should has a dependency on the Camtasia Editor
    // project. Also using the container to generate the AppIcon means there is a dependency on another
    // WPFSharedFiles file and XamlGeneratedNamespace, which is just asking for the same issues.
    public class EditorAppIconRetriever : IAppIconRetriever
    {
        /// <summary>
        /// Loads the icon from the application's embedded resources; the stream is closed once the
        /// frame is decoded.
        /// </summary>
        private static BitmapSource GetAppIcon()
        {
            using Stream stream = Application.GetResourceStream(
                new Uri(NeverTranslateClass.NeverTranslate("pack://application:,,,/CamtasiaStudio;component/CamStudio.ico"))).Stream;
            return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
        }

        /// <summary>
        /// Lazy so the icon is decoded once, on first request, and shared by every instance.
        /// </summary>
        private static readonly Lazy<BitmapSource> _appIcon = new Lazy<BitmapSource>(GetAppIcon);

        public BitmapSource AppIcon => _appIcon.Value;
    }
