/*
 * Collects the per-environment URLs for the asset service, its API and the entitlement API under
 * their link keys, and passes that map to the injected environment manager to write as a
 * configuration file at startup.
 */
using System;
using System.Collections.Generic;
using InteropDependencies.DevStageLive;
using WPFCommonFiles.AssetService;

namespace CamtasiaStudio.Initialization;

/// <summary>
/// Writes a file which stores our server configurations
/// so that the server links can be easily updated.
/// </summary>
public class ServerConfigurationInitializer : ISyncStartupInitializer
{
    private readonly IServerEnvironmentManager _serverEnvironmentManager;

    public ServerConfigurationInitializer(IServerEnvironmentManager serverEnvironmentManager)
    {
        // Rejects a null manager at construction, so Initialize can call it without a check.
        _serverEnvironmentManager = serverEnvironmentManager ??
                                    throw new ArgumentNullException(nameof(serverEnvironmentManager));
    }

    public void Initialize()
    {
        // Indexer initialisers let a repeated key overwrite the earlier entry rather than throw.
        var serverConfigurationData = new Dictionary<string, Dictionary<ServerEnvironment, string>>
        {
            [AssetServiceServerLinks.AssetServiceBaseUrlKey] = AssetServiceServerLinks.AssetServiceLinks,
            [AssetServiceServerLinks.AssetServiceAPIBaseUrlKey] = AssetServiceServerLinks.AssetServiceAPILinks,
            [EntitlementAPIParameters.EntitlementAPIBaseUrlKey] = EntitlementAPIParameters.EntitlementsServiceAPILinks
        };
        
        _serverEnvironmentManager.CreateServerConfigurationFile(serverConfigurationData);
    }

    /// <summary>
    /// Constant false, so this step is never flagged for the pre-launcher phase.
    /// </summary>
    public bool ShouldInitializeBeforeLauncher { get { return false; }}
}
