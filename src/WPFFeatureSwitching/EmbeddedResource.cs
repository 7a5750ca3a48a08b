/*
 * Reads a named manifest resource from an assembly and parses its text as a JSON object.
 */
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace WPFFeatureSwitching
{
    public static class EmbeddedResource
    {
        public static object ReadAsJson(Assembly assembly, string resourceName)
        {
            Stream resourceStream = null;
            try
            {
                resourceStream = assembly.GetManifestResourceStream(resourceName);
                using (var streamReader = new StreamReader(resourceStream))
                {
                    // The reader now owns and disposes the stream, so clearing the local stops
                    // finally from disposing it again. A throw before this point still disposes it
                    // in finally.
                    resourceStream = null;
                    return JObject.Parse(streamReader.ReadToEnd());
                }
            }
            finally
            {
                resourceStream?.Dispose();
            }
        }
    }
}
