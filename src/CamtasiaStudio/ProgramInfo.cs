/*
 * Builds the path of a "Camtasia" folder inside the current user's Personal (Documents) folder.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace CamtasiaStudio
{
    [ExcludeFromCodeCoverage]
    public static class ProgramInfo
    {
        public static string GetCamtasiaDocumentsPath()
        {
            // Path.Combine only joins the strings; it doesn't create the folder or check that it
            // exists.
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Camtasia");
        }
    }
}
