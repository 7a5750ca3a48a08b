/*
 * Builds a redirect URL by joining target, product, version and language into its query string,
 * with os always set to win.
 */
using NeverTranslateNS;
using System;

namespace CamtasiaRedirects
{
   public static class RedirectHelper
   {
      public static string FormRedirectUri(string target, string lang, String product, string version)
      {
         // The query order (target, product, ver, lang) differs from the parameter order, where
         // lang comes second.
         return NeverTranslateClass.NeverTranslate("https://www.vendor-redirects.example/redirect.asp?target=" + target + "&product=" + product + "&ver=" + version + "&lang=" + lang + "&os=win");
      }
   }
}
