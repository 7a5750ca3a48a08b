// Stand-in for the maker's extensibility framework and its plug-ins (ObsaDex.ExtensibilityFramework.*,
// Screencast, YouTube, Zoom): contexts and features are kept in lists, called members only.
using System.Collections.Generic;

namespace ObsaDex.ExtensibilityFramework
{
    public interface IFeature { }

    public interface IFeatureProvider
    {
        Composition.IWritableAppContextProvider AppContextProvider { get; set; }
        void AddFeatures(IEnumerable<IFeature> features);
    }

    public class FeatureProvider : IFeatureProvider
    {
        public static FeatureProvider Instance { get; } = new FeatureProvider();
        private readonly List<IFeature> _features = new List<IFeature>();

        public Composition.IWritableAppContextProvider AppContextProvider { get; set; }
        public void AddFeatures(IEnumerable<IFeature> features) => _features.AddRange(features);
    }
}

namespace ObsaDex.ExtensibilityFramework.Composition
{
    public interface IWritableAppContextProvider
    {
        void Add(object appContext);
    }

    public class CamtasiaContextList : IWritableAppContextProvider
    {
        public static CamtasiaContextList Instance { get; } = new CamtasiaContextList();
        private readonly List<object> _contexts = new List<object>();

        public void Add(object appContext) => _contexts.Add(appContext);
    }
}

namespace ObsaDex.ExtensibilityFramework.Plugins
{
    public interface ISignInContext<TAuthenticationInfo> { }
    public interface IPluginContext { }
    public interface IProtocolContext { }
    public interface IClientInfoContext { }
}

namespace Screencast
{
    public class ScreencastPlugin : ObsaDex.ExtensibilityFramework.IFeature { }
}

namespace YouTube
{
    public class YouTubePlugin : ObsaDex.ExtensibilityFramework.IFeature { }
}

namespace Zoom
{
    public class ZoomPlugin : ObsaDex.ExtensibilityFramework.IFeature { }
}
