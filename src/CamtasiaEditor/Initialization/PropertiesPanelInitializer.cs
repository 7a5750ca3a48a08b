/*
 * Shows the loading-properties-panel splash text and then initializes the text, device-frames and
 * background-removal view models in that order. It runs after the launcher and, because of its
 * attribute, after UserDataMigrationRunner. All four services are required at construction, so
 * Initialize never calls through a null reference.
 */
using System;
using WPFCamtasia;
using WPFPropertiesPanel.BackgroundRemoval;
using WPFPropertiesPanel.DeviceFrames;
using WPFPropertiesPanel.ViewModel.Text;

namespace CamtasiaEditor.Initialization
{
    /// <summary>
    /// The runner runs UserDataMigrationRunner first if it has not run yet.
    /// </summary>
    [Initializer(
        DependsOn = typeof(UserDataMigrationRunner)
    )]
    public class PropertiesPanelInitializer : ISyncStartupInitializer
    {
        private readonly ISplashScreenWrapper _splashScreenWrapper;
        private readonly ITextViewModel _textViewModel;
        private readonly IDeviceFramesViewModel _deviceFramesViewModel;
        private readonly IBackgroundRemovalViewModel _backgroundRemovalViewModel;

        public PropertiesPanelInitializer(ISplashScreenWrapper splashScreenWrapper, ITextViewModel textViewModel, IDeviceFramesViewModel deviceFramesViewModel, IBackgroundRemovalViewModel backgroundRemovalViewModel)
        {
            _splashScreenWrapper = splashScreenWrapper ?? throw new ArgumentNullException(nameof(splashScreenWrapper));
            _textViewModel = textViewModel ?? throw new ArgumentNullException(nameof(textViewModel));
            _deviceFramesViewModel = deviceFramesViewModel ?? throw new ArgumentNullException(nameof(deviceFramesViewModel));
            _backgroundRemovalViewModel = backgroundRemovalViewModel ?? throw new ArgumentNullException(nameof(backgroundRemovalViewModel));
        }

        /// <summary>
        /// The splash text is set before the view models start, so it shows for the whole time they
        /// take; an exception from any of them skips the ones after it.
        /// </summary>
        public void Initialize()
        {
            _splashScreenWrapper.ShowText(SplashMessage.LoadingPropertiesPanel);
            _textViewModel.Initialize();
            _deviceFramesViewModel.Initialize();
            _backgroundRemovalViewModel.Initialize();
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
