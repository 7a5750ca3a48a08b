/*
 * Constants shared by crash reporting: the submission token and the native cache folder name.
 */
using System;

namespace CamtasiaStudio.CrashReporting
{
   public static class CrashReportingDefines
   {
      public const String SubmissionToken = "<SUBMISSION_TOKEN>";

      public const String NativeCrashDirectory = "CrashReportingNative";
   }
}
