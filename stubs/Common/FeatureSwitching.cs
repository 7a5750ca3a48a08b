// Stand-in for the maker's feature-switch and edition libraries, which are not in this repository:
// the called members only, state kept here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FeatureSwitching
{
    public partial interface ICamtasiaFeatureManager
    {
        bool IsFeatureEnabled(string featureName);
        void RegisterFeature(string featureName, bool enabled);
        void OverrideEnabledState(string featureName, bool enabled);
        void ClearOverride(string featureName);
        bool IsEnabledStateOverridden(string featureName);
    }

    /// <summary>
    /// The feature manager for code outside dependency injection; set at start-up.
    /// </summary>
    public static class FeatureSwitch
    {
        public static ICamtasiaFeatureManager CamtasiaFeatureManager { get; set; }
    }
}

namespace FeatureSwitchInterop
{
    internal static class NamespaceAnchor { }
}

namespace ObsaDex.FeatureSwitching.Client.Interop.Structs
{
    internal static class NamespaceAnchor { }
}

namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    public partial interface IFeatureSwitchAppContext
    {
        bool IsFeatureEnabled(string featureName);
        void RegisterFeature(string featureName, bool enabled);
        void OverrideEnabledState(string featureName, bool enabled);
        void ClearOverride(string featureName);
        bool IsEnabledStateOverridden(string featureName);
    }
}

namespace EditionConstantsCS
{
    public static partial class EditionConstants
    {
        public static bool EnableAllFeatures { get; set; }
    }

    public static partial class ProductSingleInstanceMutexes
    {
        public const string EDITOR_INSTANCE_MUTEX = "EditorSingleInstanceMutex";
    }
}

namespace NeverTranslateNS
{
    /// <summary>
    /// Marks a string as not to be translated; returns it unchanged.
    /// </summary>
    public static partial class NeverTranslateClass
    {
        public static string NeverTranslate(this string text) => text;
    }
}
