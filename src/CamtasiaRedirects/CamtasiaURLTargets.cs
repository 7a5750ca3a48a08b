/*
 * Holds fixed lowercase target keys, strings shaped to fit the target argument of
 * RedirectHelper.FormRedirectUri.
 */
namespace CamtasiaRedirects
{
   public static class CamtasiaURLTargets
   {
      public const string TSC_URL_TARGET_CAMSTUDIO_NET_INSTALL_FAILURE = "netinstallfailure";
      public const string TSC_URL_TARGET_CAMSTUDIO_WEBVIEW2_INSTALL_FAILURE = "webview2installfailure";
      public const string TSC_URL_TARGET_CAMSTUDIO_MSVCREDIST_X64_INSTALL_FAILURE = "msvcredistx64installfailure";
      public const string TSC_URL_TARGET_CAMSTUDIO_TSCSUPPORT_LICENSING = "tssupportlicensing";
   }
}
