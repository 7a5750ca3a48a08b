namespace CamtasiaStudio.StartupConditions
{
    public enum WebView2RuntimeVerifierResult
    {
        Success,
        WrongVersion,
        NotFound,
    }

    /// <summary>
    /// Interface for verifying WebView2 runtime installation status.
    /// </summary>
    public interface IWebView2RuntimeVerifier
    {
        /// <summary>
        /// Checks if WebView2 runtime is installed, and in a version the program can use.
        /// </summary>
        WebView2RuntimeVerifierResult IsWebView2RuntimeInstalled();
    }
}
