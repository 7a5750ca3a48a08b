/*
 * Answers whether a named feature is enabled by checking local overrides first and then a per-name
 * cache that is filled lazily from the interop manager. The constructor subscribes to the
 * manager's update event before registering for updates, and each update empties the cache so that
 * later queries ask the manager again. One lock guards both dictionaries. Overrides survive
 * updates and remain until they are cleared, and registering a feature goes straight through to
 * the manager.
 */
using System;
using System.Collections.Generic;
using FeatureSwitching;
using NeverTranslateNS;
using WPFCommonFiles.DataTypes;

namespace WPFFeatureSwitching
{
    public class CamtasiaFeatureManager : ICamtasiaFeatureManager, WPFCommonFiles.Interfaces.IFeatureManager
    {
        private readonly IFeatureSwitchInteropManager _featureSwitchManager;
        /// <summary>
        /// Overrides set in-process, keyed by feature name; the "*" key forces every feature to one
        /// value.
        /// </summary>
        private readonly Dictionary<string, bool> _overrides = new Dictionary<string, bool>();
        private readonly Dictionary<string, bool> _features = new Dictionary<string, bool>();
        private readonly object _syncRoot = new object();

        public CamtasiaFeatureManager(IFeatureSwitchInteropManager featureSwitchManager)
        {
            _featureSwitchManager = featureSwitchManager ?? throw new ArgumentNullException(nameof(featureSwitchManager));
            _featureSwitchManager.FeatureSwitchesUpdated += FeatureSwitchesUpdated;
            _featureSwitchManager.RegisterForUpdates();
        }

        /// <summary>
        /// Only cached answers are dropped; overrides stay. The lock keeps this clear from racing a
        /// lookup that runs on another thread.
        /// </summary>
        private void FeatureSwitchesUpdated(object? sender, EventArgs e)
        {
            lock (_syncRoot)
            {
                _features.Clear();
            }
        }

        public bool IsFeatureEnabled(string featureName)
        {
            lock (_syncRoot)
            {
                var allStringKey = NeverTranslateClass.NeverTranslate("*");
                // The "*" override beats a per-name override. For example, with overrides {"*":
                // false, "X": true}, IsFeatureEnabled("X") returns false.
                if (_overrides.TryGetValue(allStringKey, out var allOverride))
                {
                    return allOverride;
                }

                if (_overrides.ContainsKey(featureName))
                {
                    return _overrides[featureName];
                }

                // On a cache miss the manager is asked once, and its answer is reused until the
                // next update clears the cache.
                if (!_features.ContainsKey(featureName))
                {
                    _features[featureName] = _featureSwitchManager.IsFeatureEnabled(featureName);
                }

                return _features[featureName];
            }
        }

        public void RegisterFeature(string featureName, bool enabled)
        {
            _featureSwitchManager.RegisterFeature(featureName, enabled);
        }

        public void OverrideEnabledState(string featureName, bool enabled)
        {
            lock (_syncRoot)
            {
                _overrides[featureName] = enabled;
            }
            // The event is raised only after the lock is released, so handlers do not run while it
            // is held.
            UpdateFeature?.Invoke(this, new FeatureUpdateEventArgs { FeatureName = featureName, IsFeatureEnabled = enabled });
        }

        /// <summary>
        /// Raised when an override turns a feature on or off.
        /// </summary>
        public event EventHandler<FeatureUpdateEventArgs>? UpdateFeature;

        /// <summary>
        /// The main window's name for registering a feature.
        /// </summary>
        public void AddFeature(string featureName, bool enabled) => RegisterFeature(featureName, enabled);

        /// <summary>
        /// Removing an override raises no UpdateFeature event, and a name with no override is
        /// simply ignored.
        /// </summary>
        public void ClearOverride(string featureName)
        {
            lock (_syncRoot)
            {
                _overrides.Remove(featureName);
            }
        }

        public bool IsEnabledStateOverridden(string featureName)
        {
            lock (_syncRoot)
            {
                return _overrides.ContainsKey(featureName);
            }
        }
    }
}
