/*
 * Holds the localized text for startup failure messages as five static tables, each keyed by
 * culture name (de-DE, es-ES, fr-FR, ja-JP, pt-BR, en-US, zh-CN) with en-US set as the default
 * key. Each table is built once, when the class is first used, and is exposed through a get-only
 * static property that returns that same instance. The values are composite format strings: four
 * tables use the slots {0} and {1}, and the plain failure table uses only {0}. Filled with
 * string.Format, a missing argument for a used slot throws FormatException.
 */
namespace CamtasiaEditor.Initialization
{
    public static class StartupFailureStrings
    {
        /// <summary>
        /// In the missing-component message, {0} appears twice, in the opening sentence and in the
        /// reinstall advice, and {1} is wrapped in each language's own quote marks (German „…“,
        /// French guillemets padded with no-break spaces, Chinese full-width quotes). For example,
        /// with {0} = "Editor" and {1} = "a.dll", en-US reads: Unable to start Editor. "a.dll" or
        /// one of its dependencies is missing from your computer. Try reinstalling Editor to fix
        /// this issue.
        /// </summary>
        static readonly DictionaryWithDefault<string, string> _IDS_Startup_Missing_Dll = new DictionaryWithDefault<string, string>
        {
            ["de-DE"] = "{0} kann nicht gestartet werden. „{1}“ oder eines der davon abhängigen Elemente fehlt auf Ihrem Computer. Versuchen Sie, {0} neu zu installieren, um den Fehler zu beheben.",
            ["es-ES"] = "No es posible iniciar {0}. \"{1}\" o una de sus dependencias no se encuentra en el ordenador. Prueba a reinstalar {0} para solucionar este problema.",
            ["fr-FR"] = "Impossible de lancer {0}. «\u00A0{1}\u00A0» ou l’une de ses dépendances est absent de votre ordinateur. Essayez de réinstaller {0} pour corriger ce problème.",
            ["ja-JP"] = "{0} を開始できません。\"{1}\" またはその依存関係の 1 つがこのコンピューター上に存在しません。この問題を解決するには、{0} を再インストールしてみてください。",
            ["pt-BR"] = "Não é possível iniciar {0}. \"{1}\" ou uma de suas dependências não está presente no seu computador. Tente reinstalar o {0} para resolver este problema.",
            ["en-US"] = "Unable to start {0}. \"{1}\" or one of its dependencies is missing from your computer. Try reinstalling {0} to fix this issue.",
            ["zh-CN"] = "无法启动 {0}。您的计算机中缺少“{1}”或其中一个依赖项。尝试重新安装 {0} 以修复此问题。",
            DefaultKey = "en-US"
        };


        /// <summary>
        /// The generic failure message takes only the {0} slot. Extra arguments passed to
        /// string.Format are ignored rather than rejected, so a second argument does no harm.
        /// </summary>
        static readonly DictionaryWithDefault<string, string> _IDS_Startup_Failed = new DictionaryWithDefault<string, string>
        {
            ["de-DE"] = "{0} kann nicht gestartet werden. Wenn dieses Problem fortbesteht, wenden Sie sich bitte an den technischen Support.",
            ["es-ES"] = "No es posible iniciar {0}. Si el problema no desaparece, ponte en contacto con el equipo de soporte técnico.",
            ["fr-FR"] = "Impossible de lancer {0}. Si le problème persiste, veuillez contacter l’assistance technique.",
            ["ja-JP"] = "{0} を開始できません。この問題が解決しない場合は、テクニカル サポートに連絡してください。",
            ["pt-BR"] = "Não é possível iniciar {0}. Se o problema persistir, entre em contato com o suporte técnico.",
            ["en-US"] = "Unable to start {0}. If this problem persists, please contact Technical Support.",
            ["zh-CN"] = "无法启动 {0}。如果此问题仍然存在，请联系技术支持。",
            DefaultKey = "en-US"
        };

        /// <summary>
        /// The error code goes into {1} at the end of the first sentence. It is followed by a blank
        /// line (\r\n\r\n) and a closing yes-or-no question, so the text reads as a prompt rather
        /// than a plain notice.
        /// </summary>
        static readonly DictionaryWithDefault<string, string> _IDS_Startup_Failed_Learn_More = new DictionaryWithDefault<string, string>
        {
            ["de-DE"] = "Beim Starten von {0} ist ein Problem aufgetreten. Bitte wenden Sie sich an den Technischen Support von ObsaDex und geben Sie in Ihrer Supportmeldung den folgenden Fehlercode an: {1}\r\n\r\nMöchten Sie den ObsaDex Support kontaktieren?",
            ["es-ES"] = "Ha habido un problema al iniciar {0}. Ponte en contacto con Soporte de ObsaDex para obtener ayuda e incluye este código de error en tu ticket de soporte: {1}\r\n\r\n¿Quieres ponerte en contacto con Soporte de ObsaDex?",
            ["fr-FR"] = "Un problème s’est produit lors du lancement de {0}. Contactez l’assistance ObsaDex pour obtenir de l’aide et indiquez ce code d’erreur dans votre demande d’assistance\u00A0: {1}\r\n\r\nVoulez-vous contacter l’assistance ObsaDex\u00A0?",
            ["ja-JP"] = "{0} の起動に問題がありました。ObsaDex サポートにお問い合わせいただき、サポート チケットにこのエラー コードをご記入ください: {1}\r\n\r\nObsaDex サポートに問い合わせますか?",
            ["pt-BR"] = "Ocorreu um problema na inicialização do {0}. Entre em contato com o suporte da ObsaDex para obter ajuda e inclua este código de erro em seu tíquete de suporte: {1}\r\n\r\nDeseja entrar em contato com o suporte da ObsaDex?",
            ["en-US"] = "There was a problem starting {0}. Contact ObsaDex Support for assistance and include this error code in your support ticket: {1}\r\n\r\nDo you want to contact ObsaDex Support?",
            ["zh-CN"] = "启动 {0} 出现问题。请联系 ObsaDex 支持部门寻求帮助，并在您的支持票证中包含此错误代码：{1}\r\n\r\n您想联系 ObsaDex 支持吗？",
            DefaultKey = "en-US"
        };

        /// <summary>
        /// In the licensing-library message, {1} sits directly before the words for server
        /// environment. For example, en-US with {0} = "Editor" and {1} = "Dev" gives: Unable to
        /// start Editor. The licensing library is missing for the Dev server environment. The zh-CN
        /// text puts no spaces around {1}.
        /// </summary>
        static readonly DictionaryWithDefault<string, string> _IDS_Startup_Failed_Licensing_Library_Not_Found = new DictionaryWithDefault<string, string>
        {
            ["de-DE"] = "{0} kann nicht gestartet werden. Die Lizenzierungsbibliothek für die {1}-Serverumgebung fehlt. Bitte stellen Sie sicher, dass das Installationsverzeichnis die richtige Datei enthält und starten Sie neu.",
            ["es-ES"] = "No es posible iniciar {0}. Falta la biblioteca de licencias para el entorno del servidor de {1}. Asegúrate de que el archivo correcto está en el directorio de instalación y reinicia.",
            ["fr-FR"] = "Impossible de lancer {0}. La bibliothèque de gestion des licences ne figure pas dans l’environnement serveur {1}. Vérifiez que le fichier correct se trouve dans le répertoire d’installation et recommencez.",
            ["ja-JP"] = "{0} を開始できません。{1} サーバー環境のライセンス ライブラリがありません。インストール ディレクトリに正しいファイルがあることを確認して、再起動してください。",
            ["pt-BR"] = "Não é possível iniciar {0}. Está faltando a biblioteca de licenciamento para o ambiente de servidor do {1}. Verifique se o arquivo correto está no diretório de instalação e reinicie.",
            ["en-US"] = "Unable to start {0}. The licensing library is missing for the {1} server environment. Please make sure the correct file is in the installation directory and restart.",
            ["zh-CN"] = "无法启动 {0}。缺少{1}服务器环境的许可库。请确保安装目录中的文件正确无误，然后重新启动。",
            DefaultKey = "en-US"
        };

        static readonly DictionaryWithDefault<string, string> _IDS_Startup_Failed_Licensing_Library_FileSystem_Error = new DictionaryWithDefault<string, string>
        {
            ["de-DE"] = "{0} konnte nicht gestartet werden. Dies liegt vermutlich an den Zugriffsberechtigungen für Ordner.\r\n\r\nBevor Sie den Vorgang wiederholen, stellen Sie sicher, dass Sie Lese- und Schreibzugriff auf die folgenden Ordner haben:\r\n{1}\r\n\r\nWenn Sie weitere Hilfe benötigen, wenden Sie sich an Ihren technischen Support oder den Support von ObsaDex.",
            ["es-ES"] = "{0} no se ha podido iniciar. Es probable que se deba a los permisos de las carpetas.\r\n\r\nAsegúrate de que tienes permiso de lectura y escritura para lo siguiente e inténtalo de nuevo:\r\n{1}\r\n\r\nPara obtener más ayuda, ponte en contacto con tu soporte técnico o con Soporte de ObsaDex.",
            ["fr-FR"] = "{0} n’a pas pu se lancer, probablement en raison des autorisations des dossiers.\r\n\r\nAvant de réessayer, vérifiez que vous disposez d’une autorisation en lecture et en écriture sur les dossiers suivants\u00A0:\r\n{1}\r\n\r\nSi vous avez besoin d’aide, contactez votre assistance technique ou l’assistance ObsaDex.",
            ["ja-JP"] = "{0} を起動できませんでした。フォルダーの権限が原因である可能性があります。\r\n\r\n以下のフォルダーに読み取りと書き込みの権限があることを確認し、もう一度お試しください。\r\n{1}\r\n\r\nさらにサポートが必要な場合は、テクニカル サポートまたは ObsaDex サポートまでお問い合わせください。",
            ["pt-BR"] = "Não foi possível iniciar o {0}. Isso provavelmente se deve às permissões da pasta.\r\n\r\nCertifique-se de que você tenha a permissão de Leitura e Gravação para o seguinte e tente novamente:\r\n{1}\r\n\r\nPara mais assistência, entre em contato com seu suporte técnico ou com o suporte da ObsaDex.",
            ["en-US"] = "{0} was unable to launch. This is likely due to folder permissions.\r\n\r\nEnsure you have Read and Write permission for the following and try again:\r\n{1}\r\n\r\nFor further assistance, contact your tech support or ObsaDex Support.",
            ["zh-CN"] = "{0} 无法启动。这可能由于文件夹权限造成。\r\n\r\n确保您拥有以下内容的“读写”权限，然后重试：\r\n{1}\r\n\r\n如需更多帮助，请联系您的技术支持或 ObsaDex 技术支持。",
            DefaultKey = "en-US"
        };

        /// <summary>
        /// These properties hand out the shared static tables directly, so every caller sees the
        /// same instance. Lookups by culture key select the translation, and en-US is named as the
        /// default key, a key the table does contain.
        /// </summary>
        public static DictionaryWithDefault<string, string> IDS_Startup_Missing_Dll { get => _IDS_Startup_Missing_Dll; }

        public static DictionaryWithDefault<string, string> IDS_Startup_Failed { get => _IDS_Startup_Failed; }

        public static DictionaryWithDefault<string, string> IDS_Startup_Failed_Learn_More { get => _IDS_Startup_Failed_Learn_More; }

        public static DictionaryWithDefault<string, string> IDS_Startup_Failed_Licensing_Library_Not_Found { get => _IDS_Startup_Failed_Licensing_Library_Not_Found; }

        public static DictionaryWithDefault<string, string> IDS_Startup_Failed_Licensing_Library_FileSystem_Error { get => _IDS_Startup_Failed_Licensing_Library_FileSystem_Error; }
    }
}
