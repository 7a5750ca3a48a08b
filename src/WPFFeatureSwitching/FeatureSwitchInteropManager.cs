using System;
using FeatureSwitching;
using ObsaDex.FeatureSwitching.Client.Interop.Structs;

namespace WPFFeatureSwitching
{
    /// <summary>
    /// Manages interaction with Feature Switch library through DllImport.
    /// Provides proper resource management and type-safe callback handling.
    /// </summary>
    public class FeatureSwitchInteropManager : IFeatureSwitchInteropManager, IDisposable
    {
        private IntPtr _observerHandle = IntPtr.Zero;
        private bool _disposed = false;
        /// <summary>
        /// Held in a field so the delegate given to native code stays reachable while it is
        /// registered. A delegate that only native code refers to can be garbage-collected.
        /// </summary>
        private FeatureSwitchNativeMethods.FeatureSwitchesUpdatedCallback? _callback;

        /// <summary>
        /// Event fired when feature switches are updated by the Feature Switch library.
        /// </summary>
        public event EventHandler? FeatureSwitchesUpdated;

        /// <summary>
        /// Initializes the Feature Switch Interop Manager.
        /// </summary>
        /// <param name="appName">Name of the application registering with Feature Switch service</param>
        public FeatureSwitchInteropManager(string appName)
        {
            // The app is registered before any feature call can be made on this instance.
            FeatureSwitchNativeMethods.FeatureSwitch_RegisterApp(appName);
            
            // Initialize the callback with proper type
            _callback = OnFeatureSwitchesUpdated;
        }

        /// <summary>
        /// Registers a feature with the Feature Switch service.
        /// </summary>
        /// <param name="featureName">Name of the feature to register</param>
        /// <param name="enabled">Default enabled state of the feature</param>
        public void RegisterFeature(string featureName, bool enabled)
        {
            ThrowIfDisposed();
            FeatureSwitchNativeMethods.FeatureSwitch_RegisterFeature(featureName, enabled);
        }

        /// <summary>
        /// Checks whether a feature is enabled.
        /// </summary>
        /// <param name="featureName">Name of the feature to check</param>
        /// <returns>True if the feature is enabled; false otherwise</returns>
        public bool IsFeatureEnabled(string featureName)
        {
            ThrowIfDisposed();
            return FeatureSwitchNativeMethods.FeatureSwitch_IsFeatureEnabled(featureName);
        }

        /// <summary>
        /// Registers for notifications when feature switches are updated.
        /// Note: Events will be raised asynchronously from arbitrary threads.
        /// The application should handle marshaling to the UI thread if needed.
        /// </summary>
        public void RegisterForUpdates()
        {
            ThrowIfDisposed();
            
            // Re-registering drops the previous observer first, so at most one handle is live.
            if (_observerHandle != IntPtr.Zero)
            {
                UnregisterForUpdates();
            }

            // The constructor always assigns _callback, so it is non-null here.
            _observerHandle = FeatureSwitchNativeMethods.FeatureSwitch_RegisterForUpdates(_callback!);
        }

        /// <summary>
        /// Unregisters from feature switch update notifications.
        /// </summary>
        public void UnregisterForUpdates()
        {
            ThrowIfDisposed();
            
            if (_observerHandle != IntPtr.Zero)
            {
                FeatureSwitchNativeMethods.FeatureSwitch_UnregisterForUpdates(_observerHandle);
                // Zeroing the handle keeps a later unregister or Dispose from releasing it twice.
                _observerHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Internal callback handler for feature switch updates.
        /// </summary>
        private void OnFeatureSwitchesUpdated()
        {
            // Note: This is called on an arbitrary thread by native code
            // The consuming application should handle thread marshaling
            FeatureSwitchesUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Disposes of the Feature Switch Interop Manager and releases resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implements the dispose pattern to release resources.
        /// </summary>
        /// <param name="disposing">True when called from Dispose(); false when called from finalizer</param>
        protected virtual void Dispose(bool disposing)
        {
            // The same native cleanup runs from the finalizer, where disposing is false. The
            // _disposed flag makes repeat calls do nothing.
            if (!_disposed)
            {
                if (_observerHandle != IntPtr.Zero)
                {
                    // An unregister failure is swallowed so that FeatureSwitch_Cleanup still runs.
                    try
                    {
                        FeatureSwitchNativeMethods.FeatureSwitch_UnregisterForUpdates(_observerHandle);
                        _observerHandle = IntPtr.Zero;
                    }
                    catch
                    {
                        // Ignore errors during cleanup
                    }
                }

                // _disposed is set only after Cleanup returns. If Cleanup throws, a later Dispose
                // or the finalizer tries again.
                FeatureSwitchNativeMethods.FeatureSwitch_Cleanup();
                _disposed = true;
            }
        }

        /// <summary>
        /// Throws if this object has been disposed.
        /// </summary>
        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                // After disposal every public method except Dispose throws.
                throw new ObjectDisposedException(nameof(FeatureSwitchInteropManager));
            }
        }

        /// <summary>
        /// Finalizer for FeatureSwitchInteropManager.
        /// </summary>
        ~FeatureSwitchInteropManager()
        {
            Dispose(false);
        }
    }
}
