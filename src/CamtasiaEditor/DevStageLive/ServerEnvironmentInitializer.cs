/*
 * Sets up the server environment at startup. The command-line arguments are parsed into a
 * server-environment value, the interop gate is initialized, and then the manager is initialized
 * with the parsed value.
 */
using System;
using WPFCamtasia.CommandLine;
using WPFCommonFiles.DevStageLive;


namespace CamtasiaEditor.DevStageLive
{
    public class ServerEnvironmentInitializer
    {
        private readonly EditorInterop.ServerEnvironmentGate _serverEnvironmentGate;
        private readonly ServerEnvironmentManager _serverEnvironmentManager;

        public ServerEnvironmentInitializer(
            EditorInterop.ServerEnvironmentGate serverEnvironmentGate,
            ServerEnvironmentManager serverEnvironmentManager)
        {
            _serverEnvironmentGate = serverEnvironmentGate ?? throw new ArgumentNullException(nameof(serverEnvironmentGate));
            _serverEnvironmentManager = serverEnvironmentManager ?? throw new ArgumentNullException(nameof(serverEnvironmentManager));
        }

        public void Initialize(string[] args)
        {
            // Parsing happens before the gate starts, and the gate is initialized before the
            // manager receives the result, so keep these three steps in this order.
            var parsedServerEnvironment = CommandLineParser.ParseServerEnvironment(args);
            _serverEnvironmentGate.Initialize();
            _serverEnvironmentManager.Initialize(parsedServerEnvironment);
        }
    }
}
