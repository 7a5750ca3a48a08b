namespace CamtasiaStudio.StartupConditions
{
    /// <summary>
    /// Interface for verifying WebView2 runtime installation status.
    /// </summary>
    public interface IWebView2RuntimeVerifier
    {
        /// <summary>
        /// Checks if WebView2 runtime is installed.
        /// </summary>
        /// <returns>True if WebView2 runtime is installed.</returns>
        bool IsWebView2RuntimeInstalled();
    }
}
