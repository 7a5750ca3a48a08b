/*
 * Registers feature names with a feature manager and sets their starting states. If
 * EnableAllFeatures is set, each name is registered and overridden as enabled, and no manifest is
 * read. Otherwise each name is registered disabled, and a JSON manifest embedded in the given or
 * entry assembly forces chosen features on or off.
 */
using System.Collections.Generic;
using System.Reflection;
using FeatureSwitching;
using NeverTranslateNS;
using ObsaDex.ExtensibilityFramework.Camtasia;
using WPFSharedFiles;

namespace WPFFeatureSwitching
{
    public static class FeatureSwitchInitializer
    {
        public static void InitializeFeatureSwitches(ICamtasiaFeatureManager featureSwitchAppContext,
            IEnumerable<string> featureNames, Assembly manifestAssembly = null)
        {
            manifestAssembly ??= Assembly.GetEntryAssembly();
            if (EditionConstantsCS.EditionConstants.EnableAllFeatures)
            {
                foreach (var featureName in featureNames)
                {
                    featureSwitchAppContext.RegisterFeature(featureName, true);
                    featureSwitchAppContext.OverrideEnabledState(featureName, true);
                }
            }
            else
            {
                foreach (var featureName in featureNames)
                    featureSwitchAppContext.RegisterFeature(featureName, false);

                InitializeFeatureSwitchOverrides(featureSwitchAppContext, manifestAssembly);
            }
        }

        private static void InitializeFeatureSwitchOverrides(ICamtasiaFeatureManager featureSwitchAppContext,
            Assembly manifestAssembly)
        {
            // The resource name is the assembly's simple name plus a fixed suffix, so an assembly
            // named App gives App.FeaturesManifest.json. Dynamic access reads the parsed object's
            // arrays by property name.
            dynamic resourceJson = EmbeddedResource.ReadAsJson(manifestAssembly, (manifestAssembly.GetName().Name + ".FeaturesManifest.json").NeverTranslate());
             
            foreach (var featureName in resourceJson.ForcedEnabled)
                featureSwitchAppContext.OverrideEnabledState(featureName.Value, true);

            // ForcedDisabled is applied after ForcedEnabled, so a name listed in both gets false
            // as its last override.
            foreach (var featureName in resourceJson.ForcedDisabled)
                featureSwitchAppContext.OverrideEnabledState(featureName.Value, false);
        }
    }
}
