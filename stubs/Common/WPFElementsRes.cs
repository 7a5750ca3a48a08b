// Stand-in for the maker's resource library (WPFElementsRes): plain English text, one property per
// resource name the code uses.
namespace WPFElementsRes.Properties
{
    public static class Resources
    {
        public static string IDS_OK => "OK";
        public static string IDS_Condition_MismatchingSignaturePrompt => "{0} found files that are not signed like the program:\n{1}\n\nDo you want to continue?";
        public static string IDS_Condition_DotNetOutOfDatePrompt => "{0} needs a newer .NET Framework. Do you want to quit?";
        public static string IDS_Condition_WrongWebView2RuntimeInstalledPrompt => "{0} needs a newer WebView2 runtime. Do you want to quit?";
        public static string IDS_Condition_NoWebView2RuntimeInstalledPrompt => "{0} needs the WebView2 runtime, which is not installed. Do you want to quit?";
        public static string IDS_Passive_License_Invalid => "Your {0} license is not valid. The program will close.";
        public static string IDS_Unable_Communicate_FirstInstance => "{0} is already running, but it does not answer.";
        public static string IDS_Splash_Version => "Version {0}";
        public static string IDS_Splash_Copyright => "Copyright {0}";
    }
}
