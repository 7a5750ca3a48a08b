/*
 * EmbeddedResource reads a named resource of the executing assembly and parses it as a JSON
 * object. StartupDllLoadFailureStrings keeps two startup error messages, each keyed by culture
 * name, in DictionaryWithDefault tables. A culture without an entry gets the en-US text.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using System.IO;

namespace CamtasiaStudio
{
    public static class EmbeddedResource
    {
        public static dynamic ReadAsJson(string resourceName)
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

            // Kept outside the try block so that the finally block can dispose it if the
            // StreamReader is never created.
            System.IO.Stream resourceStream = null;

            try
            {
                // GetManifestResourceStream returns null for an unknown name, and the StreamReader
                // constructor then throws ArgumentNullException.
                resourceStream = assembly.GetManifestResourceStream(resourceName);

                using (StreamReader resourceReader = new StreamReader(resourceStream))
                {
                    // The reader now owns and disposes the stream, so clearing the local stops the
                    // finally block from disposing it a second time.
                    resourceStream = null;
                    // The result is a JObject typed as dynamic, so callers reach its properties by
                    // name with no compile-time check.
                    return JObject.Parse(resourceReader.ReadToEnd());
                }
            }
            finally
            {
                // Disposes the stream only when the StreamReader constructor threw before taking
                // ownership.
                resourceStream?.Dispose();
            }
        }
    }

    public static class StartupDllLoadFailureStrings
    {
        /// <summary>
        /// In these formats {0} is the product being started and {1} is the missing file. A culture
        /// such as "it-IT", which has no entry, falls back through DefaultKey to the en-US text.
        /// </summary>
        private static readonly DictionaryWithDefault<string, string> _IDS_Startup_Missing_Dll = new DictionaryWithDefault<string, string>()
        {
            ["en-US"] = "Unable to start {0}. \"{1}\" or one of its dependencies is missing from your computer. Try reinstalling {0} to fix this issue.",
            ["zh-CN"] = "无法启动 {0}。您的计算机中缺少“{1}”或其中一个依赖项。尝试重新安装 {0} 以修复此问题。",
            ["fr-FR"] = "Impossible de lancer {0}. «\u00A0{1}\u00A0» ou l’une de ses dépendances est absent de votre ordinateur. Essayez de réinstaller {0} pour corriger ce problème.",
            ["pt-BR"] = "Não é possível iniciar {0}. \"{1}\" ou uma de suas dependências não está presente no seu computador. Tente reinstalar o {0} para resolver este problema.",
            ["es-ES"] = "No es posible iniciar {0}. \"{1}\" o una de sus dependencias no se encuentra en el ordenador. Prueba a reinstalar {0} para solucionar este problema.",
            ["ja-JP"] = "{0} を開始できません。\"{1}\" またはその依存関係の 1 つがこのコンピューター上に存在しません。この問題を解決するには、{0} を再インストールしてみてください。",
            ["de-DE"] = "{0} kann nicht gestartet werden. „{1}“ oder eines der davon abhängigen Elemente fehlt auf Ihrem Computer. Versuchen Sie, {0} neu zu installieren, um den Fehler zu beheben.",
            DefaultKey = "en-US"
        };
        /// <summary>
        /// Returns the same shared instance on every call.
        /// </summary>
        public static DictionaryWithDefault<string, string> IDS_Startup_Missing_Dll { get { return _IDS_Startup_Missing_Dll; } }

        /// <summary>
        /// These formats use only {0}, the product being started.
        /// </summary>
        private static readonly DictionaryWithDefault<string, string> _IDS_Startup_Failed = new DictionaryWithDefault<string, string>()
        {
            ["en-US"] = "Unable to start {0}. If this problem persists, please contact Technical Support.",
            ["zh-CN"] = "无法启动 {0}。如果此问题仍然存在，请联系技术支持。",
            ["fr-FR"] = "Impossible de lancer {0}. Si le problème persiste, veuillez contacter l’assistance technique.",
            ["pt-BR"] = "Não é possível iniciar {0}. Se o problema persistir, entre em contato com o suporte técnico.",
            ["es-ES"] = "No es posible iniciar {0}. Si el problema no desaparece, ponte en contacto con el equipo de soporte técnico.",
            ["ja-JP"] = "{0} を開始できません。この問題が解決しない場合は、テクニカル サポートに連絡してください。",
            ["de-DE"] = "{0} kann nicht gestartet werden. Wenn dieses Problem fortbesteht, wenden Sie sich bitte an den technischen Support.",
            DefaultKey = "en-US"
        };
        public static DictionaryWithDefault<string, string> IDS_Startup_Failed { get {return _IDS_Startup_Failed; } }
    }
}
