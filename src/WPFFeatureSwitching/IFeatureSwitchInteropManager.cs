/*
 * Managed contract over the feature-switch library: it registers and queries features and raises
 * an event when update notifications arrive.
 */
using System;

namespace WPFFeatureSwitching
{
    public interface IFeatureSwitchInteropManager
    {
        event EventHandler FeatureSwitchesUpdated;
        void RegisterFeature(string featureName, bool enabled);
        bool IsFeatureEnabled(string featureName);
        void RegisterForUpdates();
        void UnregisterForUpdates();
    }
}
