// Stand-in for the maker's extensibility framework and its plug-ins (ObsaDex.ExtensibilityFramework.*,
// Screencast, YouTube, Zoom): contexts and features are kept in lists, called members only.
using System.Collections.Generic;

namespace ObsaDex.ExtensibilityFramework
{
    public partial interface IFeature { }

    public partial interface IFeatureProvider
    {
        Composition.IWritableAppContextProvider AppContextProvider { get; set; }
        void AddFeatures(IEnumerable<IFeature> features);
    }

    public partial class FeatureProvider : IFeatureProvider
    {
        public static FeatureProvider Instance { get; } = new FeatureProvider();
        private readonly List<IFeature> _features = new List<IFeature>();

        public Composition.IWritableAppContextProvider AppContextProvider { get; set; }
        public void AddFeatures(IEnumerable<IFeature> features) => _features.AddRange(features);
    }
}

namespace ObsaDex.ExtensibilityFramework.Composition
{
    public partial interface IWritableAppContextProvider
    {
        void Add(object appContext);
    }

    public partial class CamtasiaContextList : IWritableAppContextProvider
    {
        public static CamtasiaContextList Instance { get; } = new CamtasiaContextList();
        private readonly List<object> _contexts = new List<object>();

        public void Add(object appContext) => _contexts.Add(appContext);
    }
}

namespace ObsaDex.ExtensibilityFramework.Plugins
{
    public partial interface ISignInContext<TAuthenticationInfo> { }
    public partial interface IPluginContext { }
    public partial interface IProtocolContext { }
    public partial interface IClientInfoContext { }
}

namespace Screencast
{
    public partial class ScreencastPlugin : ObsaDex.ExtensibilityFramework.IFeature { }
}

namespace YouTube
{
    public partial class YouTubePlugin : ObsaDex.ExtensibilityFramework.IFeature { }
}

namespace Zoom
{
    public partial class ZoomPlugin : ObsaDex.ExtensibilityFramework.IFeature { }
}
