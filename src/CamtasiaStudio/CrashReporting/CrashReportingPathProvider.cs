/*
 * Computes the native crash cache folder as CrashReportingNative under the local app data path,
 * rebuilt on every property read.
 */
using System;
using System.IO;

namespace CamtasiaStudio.CrashReporting
{
   public static class CrashReportingPathProvider
   {
      public static String NativeCacheDirectory
      {
         get
         {
            return Path.Combine(WPFCommonFiles.CamtasiaPathProvider.LocalAppData, CrashReportingDefines.NativeCrashDirectory);
         }
      }
   }
}
