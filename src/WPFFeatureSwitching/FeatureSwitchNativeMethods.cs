/*
 * Declares the P/Invoke entry points of FeatureSwitch.dll. They register an app and its features,
 * query whether a feature is enabled, subscribe a callback for updates and return a handle used
 * later to unsubscribe, and clean up.
 */
using System;
using System.Runtime.InteropServices;


namespace WPFFeatureSwitching
{
    internal static class FeatureSwitchNativeMethods
    {
        private const string FeatureSwitchDll = "FeatureSwitch.dll";
        
        /// <summary>
        /// The callback uses stdcall while the exports use cdecl. The caller must keep the delegate
        /// referenced for as long as it is registered, because the marshaled function pointer does
        /// not keep the delegate alive.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate void FeatureSwitchesUpdatedCallback();

        /// <summary>
        /// The explicit LPUTF8Str attribute overrides CharSet.Unicode for the string parameter, so
        /// names cross the boundary as null-terminated UTF-8.
        /// </summary>
        [DllImport(
            FeatureSwitchDll,
            EntryPoint = "FeatureSwitch_RegisterApp",
            CallingConvention = CallingConvention.Cdecl,
            CharSet = CharSet.Unicode,
            BestFitMapping = false,
            ThrowOnUnmappableChar = true)]
        internal static extern void FeatureSwitch_RegisterApp([MarshalAs(UnmanagedType.LPUTF8Str)]string appName);

        /// <summary>
        /// UnmanagedType.I1 marshals the bool as a single byte instead of the default four-byte
        /// Win32 BOOL.
        /// </summary>
        [DllImport(
            FeatureSwitchDll,
            EntryPoint = "FeatureSwitch_RegisterFeature",
            CallingConvention = CallingConvention.Cdecl,
            CharSet = CharSet.Unicode,
            BestFitMapping = false,
            ThrowOnUnmappableChar = true)]
        internal static extern void FeatureSwitch_RegisterFeature(
            [MarshalAs(UnmanagedType.LPUTF8Str)]string featureName,
            [MarshalAs(UnmanagedType.I1)]bool defaultEnabled);

        [DllImport(
            FeatureSwitchDll,
            EntryPoint = "FeatureSwitch_IsFeatureEnabled",
            CallingConvention = CallingConvention.Cdecl,
            CharSet = CharSet.Unicode,
            BestFitMapping = false,
            ThrowOnUnmappableChar = true)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool FeatureSwitch_IsFeatureEnabled(
            [MarshalAs(UnmanagedType.LPUTF8Str)]string featureName);

        /// <summary>
        /// Returns an observer handle, which is passed back to FeatureSwitch_UnregisterForUpdates
        /// to stop the callbacks.
        /// </summary>
        [DllImport(
            FeatureSwitchDll,
            EntryPoint = "FeatureSwitch_RegisterForUpdates",
            CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr FeatureSwitch_RegisterForUpdates(
            FeatureSwitchesUpdatedCallback callback);

        [DllImport(
            FeatureSwitchDll,
            EntryPoint = "FeatureSwitch_UnregisterForUpdates",
            CallingConvention = CallingConvention.Cdecl)]
        internal static extern void FeatureSwitch_UnregisterForUpdates(
            IntPtr observerHandle);

        [DllImport(
            FeatureSwitchDll,
            EntryPoint = "FeatureSwitch_Cleanup",
            CallingConvention = CallingConvention.Cdecl)]
        internal static extern void FeatureSwitch_Cleanup();
    }
}
