using System.Diagnostics.CodeAnalysis;

namespace CamtasiaStudio.StartupConditions
{
    /// <summary>
    /// Bridge class for verification of WebView2 runtime installation.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WebView2RuntimeVerifier : IWebView2RuntimeVerifier
    {
        /// <summary>
        /// The oldest runtime the program's WebView2 SDK works with.
        /// </summary>
        public const string MinimumRuntimeVersion = "86.0.616.0";

        /// <summary>
        /// Checks if the WebView2 runtime is installed, and not older than the minimum.
        /// </summary>
        public WebView2RuntimeVerifierResult IsWebView2RuntimeInstalled()
        {
            // A missing runtime is reported as NotFound, while any other exception from the runtime
            // query propagates to the caller.
            try
            {
                var version = Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString(null);
                return Microsoft.Web.WebView2.Core.CoreWebView2Environment.CompareBrowserVersions(version, MinimumRuntimeVersion) < 0
                    ? WebView2RuntimeVerifierResult.WrongVersion
                    : WebView2RuntimeVerifierResult.Success;
            }
            catch (Microsoft.Web.WebView2.Core.WebView2RuntimeNotFoundException)
            {
                return WebView2RuntimeVerifierResult.NotFound;
            }
        }
    }
}
