/*
 * Drives the feature switches end to end, from a FeatureSwitchInteropManager named EditorTests,
 * through the CamtasiaFeatureManager wrapped around it, to the static FeatureSwitchInitializer.
 * The tests register features, then check the answers after plain registration, per-name and
 * wildcard overrides, native update notifications, the interface's UpdateFeature event and
 * disposal. The two initializer tests read the feature manifest embedded in this test assembly.
 * One of them also flips the process-wide EnableAllFeatures edition flag.
 */
using System;
using System.Linq;
using WPFFeatureSwitching;
using Xunit;

namespace Editor.Tests
{
    /// <summary>
    /// These run against the native stand-in, whose state is process-wide, so they share
    /// one class and run one at a time.
    /// </summary>
    public class FeatureSwitchTests
    {
        [Fact]
        public void The_feature_manager_answers_from_the_native_switches_with_overrides_first()
        {
            // The using block disposes the interop manager at the end of the test, so no native
            // state is held past it.
            using (var interop = new FeatureSwitchInteropManager("EditorTests"))
            {
                var manager = new CamtasiaFeatureManager(interop);
                manager.RegisterFeature("On", true);
                manager.RegisterFeature("Off", false);

                Assert.True(manager.IsFeatureEnabled("On"));
                Assert.False(manager.IsFeatureEnabled("Off"));
                // A name that was never registered reads as disabled rather than throwing.
                Assert.False(manager.IsFeatureEnabled("Unknown"));

                manager.OverrideEnabledState("On", false);
                Assert.False(manager.IsFeatureEnabled("On"));
                manager.ClearOverride("On");
                Assert.True(manager.IsFeatureEnabled("On"));

                // The "*" override reaches features that were registered off, as the next
                // assertion shows for Off.
                manager.OverrideEnabledState("*", true);
                Assert.True(manager.IsFeatureEnabled("Off"));
            }
        }

        [Fact]
        public void A_native_update_clears_the_cached_answers()
        {
            using (var interop = new FeatureSwitchInteropManager("EditorTests"))
            {
                var manager = new CamtasiaFeatureManager(interop);
                var updates = 0;
                interop.FeatureSwitchesUpdated += (s, e) => updates++;

                // Asking before Late is registered gives false. The later true answer shows that
                // registering it, which raises FeatureSwitchesUpdated exactly once, leaves no
                // stale false answer behind.
                Assert.False(manager.IsFeatureEnabled("Late"));
                manager.RegisterFeature("Late", true);

                Assert.Equal(1, updates);
                Assert.True(manager.IsFeatureEnabled("Late"));
            }
        }

        [Fact]
        public void The_main_windows_feature_manager_is_told_when_an_override_changes_a_feature()
        {
            using (var interop = new FeatureSwitchInteropManager("EditorTests"))
            {
                // Typed as the shared IFeatureManager, so AddFeature and UpdateFeature are reached
                // through that interface; the override needs a cast back to the concrete class.
                WPFCommonFiles.Interfaces.IFeatureManager manager = new CamtasiaFeatureManager(interop);
                var updates = new System.Collections.Generic.List<string>();
                manager.UpdateFeature += (s, e) => updates.Add(e.FeatureName + "=" + e.IsFeatureEnabled);

                manager.AddFeature("Captions", true);
                ((CamtasiaFeatureManager)manager).OverrideEnabledState("Captions", false);

                // Adding Captions produces no entry and the override to false produces exactly
                // one, so only the change of state raises UpdateFeature here.
                Assert.Equal(new[] { "Captions=False" }, updates);
                Assert.False(manager.IsFeatureEnabled("Captions"));
            }
        }

        [Fact]
        public void A_disposed_interop_manager_refuses_calls()
        {
            var interop = new FeatureSwitchInteropManager("EditorTests");
            interop.Dispose();

            // Here the manager is disposed by hand rather than by a using block, and any later
            // query must throw ObjectDisposedException.
            Assert.Throws<ObjectDisposedException>(() => interop.IsFeatureEnabled("On"));
        }

        [Fact]
        public void The_initializer_applies_the_manifest_overrides_disabled_last()
        {
            using (var interop = new FeatureSwitchInteropManager("EditorTests"))
            {
                var manager = new CamtasiaFeatureManager(interop);

                // The four names are registered and the manifest in this test assembly decides
                // their states; the expected pattern below is Alpha on and the other three off.
                FeatureSwitchInitializer.InitializeFeatureSwitches(manager, new[] { "Alpha", "Beta", "Gamma", "Both" }, typeof(FeatureSwitchTests).Assembly);

                Assert.Equal(new[] { true, false, false, false },
                    new[] { "Alpha", "Beta", "Gamma", "Both" }.Select(manager.IsFeatureEnabled).ToArray());
                // Beta reads false, yet it is not overridden, so its off state does not come from
                // an override.
                Assert.False(manager.IsEnabledStateOverridden("Beta"));
            }
        }

        [Fact]
        public void The_all_features_edition_turns_every_switch_on_without_the_manifest()
        {
            using (var interop = new FeatureSwitchInteropManager("EditorTests"))
            {
                var manager = new CamtasiaFeatureManager(interop);
                // EnableAllFeatures is static and process-wide, so the finally block resets it
                // even if initialization throws; otherwise it would leak into the other tests.
                EditionConstantsCS.EditionConstants.EnableAllFeatures = true;
                try
                {
                    FeatureSwitchInitializer.InitializeFeatureSwitches(manager, new[] { "Gamma" }, typeof(FeatureSwitchTests).Assembly);
                }
                finally
                {
                    EditionConstantsCS.EditionConstants.EnableAllFeatures = false;
                }

                // Gamma ends up off in the manifest test above, but here it is on because the
                // edition flag was set during initialization.
                Assert.True(manager.IsFeatureEnabled("Gamma"));
            }
        }
    }
}
