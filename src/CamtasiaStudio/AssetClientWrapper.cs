/*
 * Creates an asset service client aimed at the development, staging or live endpoint for the
 * current server environment, and hands the chosen URL and a new HttpClient to the AssetClient
 * base.
 */
using System.Net.Http;
using InteropDependencies.ExternalWebAccess;
using TechSmith.CloudServices.Api.Clients.AssetService;
using WPFCommonFiles.EnvironmentTargeting;

namespace CamtasiaStudio
{
    public class AssetClientWrapper : AssetClient
    {
        private const string _devAssetServiceUrl = "https://assets.cloud.dev.example/";
        private const string _stageAssetServiceUrl = "https://assets.cloud.stage.example/";
        private const string _liveAssetServiceUrl = "https://assets.cloud.live.example/";

        public AssetClientWrapper(IServerEnvironmentManager environmentManager) : base(GetAssetConfig(environmentManager.ServerEnvironment), new HttpClient(), false)
        {
        }

        private static AssetConfig GetAssetConfig(ServerEnvironment serverEnvironment)
        {
            var assetUrl = _liveAssetServiceUrl;
            // Live is the default, and only Development or Staging replaces it, so any other
            // environment value keeps the live URL.
            assetUrl = (serverEnvironment == ServerEnvironment.Development) ? _devAssetServiceUrl : assetUrl;
            assetUrl = (serverEnvironment == ServerEnvironment.Staging) ? _stageAssetServiceUrl : assetUrl;

            return new AssetConfig(assetUrl);
        }
    }
}
