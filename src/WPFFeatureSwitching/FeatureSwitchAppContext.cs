/*
 * Layers local per-feature overrides over an IFeatureSwitchInteropManager. Queries check the
 * override dictionary first and fall back to the manager, while registration passes straight
 * through.
 */
using System.Collections.Generic;
using FeatureSwitchInterop;
using ObsaDex.ExtensibilityFramework.Camtasia;

namespace WPFFeatureSwitching
{
    public class FeatureSwitchAppContext : IFeatureSwitchAppContext
    {
        private readonly IFeatureSwitchInteropManager _featureSwitchManager;
        /// <summary>
        /// Overrides live only in this instance and are never sent to the manager. Keys use the
        /// default case-sensitive string comparison.
        /// </summary>
        private readonly Dictionary<string, bool> _overrides = new Dictionary<string, bool>();

        public FeatureSwitchAppContext(IFeatureSwitchInteropManager featureSwitchManager)
        {
            _featureSwitchManager = featureSwitchManager;
        }

        public bool IsFeatureEnabled(string featureName)
        {
            // An override wins over the manager's state: a feature registered enabled but
            // overridden false returns false.
            if (_overrides.ContainsKey(featureName))
                return _overrides[featureName];

            return _featureSwitchManager.IsFeatureEnabled(featureName);
        }

        public void RegisterFeature(string featureName, bool enabled)
        {
            _featureSwitchManager.RegisterFeature(featureName, enabled);
        }

        public void OverrideEnabledState(string featureName, bool enabled)
        {
            _overrides[featureName] = enabled;
        }

        public void ClearOverride(string featureName)
        {
            // Removing a missing key does nothing, and the feature falls back to the manager's
            // state.
            _overrides.Remove(featureName);
        }

        public bool IsEnabledStateOverridden(string featureName)
        {
            return _overrides.ContainsKey(featureName);
        }
    }
}
