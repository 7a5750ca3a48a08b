using System.Reflection;
using NeverTranslateNS;
using ObsaDex.ExtensibilityFramework.Camtasia;
using WPFSharedFiles;

namespace WPFFeatureSwitching
{
    public static class FeatureSwitchInitializer
    {
        public static void InitializeFeatureSwitches(IFeatureSwitchAppContext featureSwitchAppContext,
            Assembly manifestAssembly)
        {
            if (EditionConstantsCS.EditionConstants.EnableAllFeatures)
            {
                // Every switch gets both a true registration and a true override, so no later
                // override source is read in this edition.
                foreach (var featureName in FeatureSwitchNames.List)
                {
                    featureSwitchAppContext.RegisterFeature(featureName, true);
                    featureSwitchAppContext.OverrideEnabledState(featureName, true);
                }
            }
            else
            {
                // Registering everything as false first means only switches named in ForcedEnabled
                // come on.
                foreach (var featureName in FeatureSwitchNames.List)
                    featureSwitchAppContext.RegisterFeature(featureName, false);

                InitializeFeatureSwitchOverrides(featureSwitchAppContext, manifestAssembly);
            }
        }

        private static void InitializeFeatureSwitchOverrides(IFeatureSwitchAppContext featureSwitchAppContext,
            Assembly manifestAssembly)
        {
            // The resource name is the assembly name plus ".FeaturesManifest.json", so renaming
            // the assembly breaks the lookup.
            dynamic resourceJson = EmbeddedResource.ReadAsJson(manifestAssembly, (manifestAssembly.GetName().Name + ".FeaturesManifest.json").NeverTranslate());
             
            // ForcedDisabled runs after ForcedEnabled, so a name listed in both ends up disabled.
            foreach (var featureName in resourceJson.ForcedEnabled)
                featureSwitchAppContext.OverrideEnabledState(featureName.Value, true);

            foreach (var featureName in resourceJson.ForcedDisabled)
                featureSwitchAppContext.OverrideEnabledState(featureName.Value, false);
        }
    }
}
