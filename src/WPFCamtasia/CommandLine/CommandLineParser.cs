using System;
using System.Collections.Generic;
using System.Linq;
using InteropDependencies.DevStageLive;
using WPFCommonFiles.Protocol.ProtocolHandlers;

namespace WPFCamtasia.CommandLine
{
    /// <summary>
    /// What a command line asks for: the file to open, and the agentic requests forwarded to a
    /// running editor.
    /// </summary>
    public class CommandLineArgs
    {
        public string FileName { get; set; }
        public string ScriptCommand { get; set; }
        public string SavePath { get; set; }

        public bool Any() => !string.IsNullOrEmpty(FileName) || ScriptCommand != null || SavePath != null;
    }

    /// <summary>
    /// Parses the editor's command line. A flag starts with "/", "-" or "--"; "run-lua", "save"
    /// and "env" take the next argument as their value. The single-letter flags "e", "h" and "b"
    /// say what to do with a recorded file. The first other argument is the file; an argument
    /// in the protocol's scheme is handed to the protocol handlers instead.
    /// </summary>
    public class CommandLineParser
    {
        public string m_strFileName;
        public string m_strFlag;
        public string m_strLectoraDefaultDir;
        public bool m_bFromRecorder;
        public bool m_bPowerPointImport;
        public bool m_bProduce;

        private readonly IProtocolHandlerRegistry _protocolHandlerRegistry;

        public CommandLineParser()
        {
        }

        public CommandLineParser(IProtocolHandlerRegistry protocolHandlerRegistry)
        {
            _protocolHandlerRegistry = protocolHandlerRegistry ?? throw new ArgumentNullException(nameof(protocolHandlerRegistry));
        }

        public static bool HasFlag(string[] args, string flag)
            => args != null && args.Any(a => string.Equals(FlagName(a), flag, StringComparison.OrdinalIgnoreCase));

        public static ServerEnvironment? ParseServerEnvironment(string[] args)
        {
            // Only a defined name is taken: a number or a list of names is unknown.
            var value = FlagValue(args, "env");
            var name = Enum.GetNames(typeof(ServerEnvironment)).FirstOrDefault(n => string.Equals(n, value, StringComparison.OrdinalIgnoreCase));
            return name != null ? (ServerEnvironment)Enum.Parse(typeof(ServerEnvironment), name) : (ServerEnvironment?)null;
        }

        public CommandLineArgs ParseArgs(string[] args)
        {
            var result = new CommandLineArgs();
            args ??= new string[0];
            for (int i = 0; i < args.Length; i++)
            {
                var flag = FlagName(args[i]);
                switch (flag?.ToLowerInvariant())
                {
                    case null:
                        if (_protocolHandlerRegistry != null && args[i].StartsWith(CamtasiaProtocolScheme, StringComparison.OrdinalIgnoreCase))
                            _protocolHandlerRegistry.Handle(args[i]);
                        else if (m_strFileName == null)
                            m_strFileName = result.FileName = args[i];
                        break;
                    case "run-lua":
                        result.ScriptCommand = i + 1 < args.Length ? args[++i] : string.Empty;
                        break;
                    case "save":
                        result.SavePath = i + 1 < args.Length ? args[++i] : string.Empty;
                        break;
                    case "env":
                        i++;
                        break;
                    case "lectora":
                        m_strLectoraDefaultDir = i + 1 < args.Length ? args[++i] : null;
                        break;
                    case "recorder":
                        m_bFromRecorder = true;
                        break;
                    case "ppt":
                        m_bPowerPointImport = true;
                        break;
                    case "produce":
                        m_bProduce = true;
                        break;
                    case "e":
                    case "h":
                    case "b":
                        m_strFlag = flag.ToLowerInvariant();
                        break;
                }
            }
            return result;
        }

        private static string CamtasiaProtocolScheme => WPFCommonFiles.Protocol.CamtasiaProtocolConstants.ProtocolScheme + ":";

        private static string FlagName(string arg)
        {
            if (string.IsNullOrEmpty(arg) || arg.Length < 2 || (arg[0] != '/' && arg[0] != '-'))
                return null;
            return arg.TrimStart('-', '/');
        }

        private static string FlagValue(IReadOnlyList<string> args, string flag)
        {
            for (int i = 0; args != null && i < args.Count - 1; i++)
                if (string.Equals(FlagName(args[i]), flag, StringComparison.OrdinalIgnoreCase))
                    return args[i + 1];
            return null;
        }
    }
}
