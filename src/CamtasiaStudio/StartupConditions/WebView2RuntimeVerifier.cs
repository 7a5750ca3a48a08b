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
        /// Checks if the WebView2 runtime is installed.
        /// </summary>
        /// <returns>True if WebView2 runtime is detected.</returns>
        public bool IsWebView2RuntimeInstalled()
        {
            // A missing runtime is reported as false, while any other exception from the runtime
            // query propagates to the caller.
            try
            {
                // Only the exception matters here; the returned version string is discarded.
                Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString(null);
                return true;
            }
            catch (Microsoft.Web.WebView2.Core.WebView2RuntimeNotFoundException)
            {
                return false;
            }
        }
    }
}
