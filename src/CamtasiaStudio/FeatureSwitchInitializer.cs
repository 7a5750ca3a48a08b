/*
 * Registers every name in FeatureSwitchNames.List with the given feature-switch context and sets
 * its enabled state. When the edition enables all features, each name is registered with true and
 * overridden to enabled. Otherwise each is registered with false, and then an embedded JSON
 * manifest overrides the names it lists as forced enabled or forced disabled.
 */
using EditionConstantsCS;
using ObsaDex.ExtensibilityFramework.Camtasia;
using FeatureSwitching;

namespace CamtasiaStudio
{
    public static class FeatureSwitchInitializer
    {
        public static void InitializeFeatureSwitches(IFeatureSwitchAppContext featureSwitchAppContext)
        {
            if (EditionConstants.EnableAllFeatures)
            {
                foreach (var featureName in FeatureSwitchNames.List)
                {
                    featureSwitchAppContext.RegisterFeature(featureName, true);
                    // The override is applied as well as the registration value, so each feature
                    // ends up enabled in this edition.
                    featureSwitchAppContext.OverrideEnabledState(featureName, true);
                }
            }
            else
            {
                foreach (var featureName in FeatureSwitchNames.List)
                {
                    featureSwitchAppContext.RegisterFeature(featureName, false);
                }

                // Runs only after every name is registered, so the overrides act on features the
                // context already knows.
                InitializeFeatureSwitchOverrides(featureSwitchAppContext);
            }
        }

        private static void InitializeFeatureSwitchOverrides(IFeatureSwitchAppContext featureSwitchAppContext)
        {
            // The manifest is read as dynamic JSON; ForcedEnabled and ForcedDisabled are looked up
            // by name at runtime, and each element's Value is the feature name.
            dynamic featureDefaultsAsJson = EmbeddedResource.ReadAsJson(NeverTranslateNS.NeverTranslateClass.NeverTranslate("WPFCamtasia.FeaturesManifest.json"));

            foreach (var feature in featureDefaultsAsJson.ForcedEnabled)
            {
                featureSwitchAppContext.OverrideEnabledState(feature.Value, true);
            }

            // Runs after the forced-enabled loop, so a name in both lists gets false as its last
            // override.
            foreach (var feature in featureDefaultsAsJson.ForcedDisabled)
            {
                featureSwitchAppContext.OverrideEnabledState(feature.Value, false);
            }
        }
    }
}
