/*
 * Registers the sign-in, plugin, protocol and client-info contexts on the shared writable context
 * provider, then gives that provider to the shared feature provider and adds three plugin features
 * to it. The runner calls Initialize after the launcher, because ShouldInitializeBeforeLauncher is
 * false. The contexts are added and the provider is assigned before AddFeatures, so the features
 * join a feature provider whose context provider already holds all four contexts.
 */
using System;
using Screencast;
using YouTube;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Composition;
using ObsaDex.ExtensibilityFramework.Plugins;
using WPFCommonFiles.Extensibility;
using Zoom;

namespace CamtasiaEditor.Initialization
{
    public class ExtensibilityInitializer : ISyncStartupInitializer
    {
        private readonly ISignInContext<OAuthAuthenticationInfo> _signInContext;
        private readonly IPluginContext _pluginContext;
        private readonly IProtocolContext _protocolContext;
        private readonly IClientInfoContext _clientInfoContext;

        /// <summary>
        /// Every argument is required and a null one throws ArgumentNullException, so Initialize
        /// never meets a null context.
        /// </summary>
        public ExtensibilityInitializer(ISignInContext<OAuthAuthenticationInfo> signInContext, IPluginContext pluginContext, IProtocolContext protocolContext, IClientInfoContext clientInfoContext)
        {
            _signInContext = signInContext ?? throw new ArgumentNullException(nameof(signInContext));
            _pluginContext = pluginContext ?? throw new ArgumentNullException(nameof(pluginContext));
            _protocolContext = protocolContext ?? throw new ArgumentNullException(nameof(protocolContext));
            _clientInfoContext = clientInfoContext ?? throw new ArgumentNullException(nameof(clientInfoContext));
        }

        public void Initialize()
        {
            // The shared context list is typed as IWritableAppContextProvider here, so the Add
            // calls below go through that interface.
            IWritableAppContextProvider writableContextProvider = CamtasiaContextList.Instance;
            writableContextProvider.Add(_signInContext);
            writableContextProvider.Add(_pluginContext);
            writableContextProvider.Add(_protocolContext);
            writableContextProvider.Add(_clientInfoContext);
            IFeatureProvider featureProvider = FeatureProvider.Instance;
            // This assignment comes before AddFeatures below, so the feature provider is linked to
            // the filled context list before any plugin is added.
            featureProvider.AppContextProvider = writableContextProvider;
            featureProvider.AddFeatures(new IFeature[] {
                new ScreencastPlugin(),
                new YouTubePlugin(),
                new ZoomPlugin(),
            });
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
