/*
 * Creates the registry keys for the application's protocol scheme in the pass before the launcher.
 */
using System;
using WPFCommonFiles.Protocol;

namespace CamtasiaEditor.Initialization
{
    public class RegistryProtocolWriterInitializer : ISyncStartupInitializer
    {
        private readonly IRegistryProtocolWriter _registryProtocolWriter;

        public RegistryProtocolWriterInitializer(IRegistryProtocolWriter registryProtocolWriter)
        {
            _registryProtocolWriter = registryProtocolWriter ?? throw new ArgumentNullException(nameof(registryProtocolWriter));
        }

        /// <summary>
        /// True runs this in the first startup pass, before the launcher is shown.
        /// </summary>
        public bool ShouldInitializeBeforeLauncher => true;

        public void Initialize()
        {
            _registryProtocolWriter.CreateProtocolRegistryKeys(CamtasiaProtocolConstants.ProtocolScheme);
        }
    }
}
