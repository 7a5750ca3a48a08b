/*
 * Starts the update service as a synchronous startup step. Unlike the tools and migration steps,
 * it asks to run before the launcher.
 */
using CamtasiaEditor.Initialization;
using WPFCommonFiles.Updater;
using TSCUpdater;
using System;


namespace CamtasiaEditor.Initialization
{
    public class UpdaterInitializer : ISyncStartupInitializer
    {
        private readonly ICamtasiaUpdateService _updateService; 
        public UpdaterInitializer(ICamtasiaUpdateService updateService)
        {
            _updateService = updateService ?? throw new ArgumentNullException(nameof(updateService));
        }

        public bool ShouldInitializeBeforeLauncher => true;

        public void Initialize()
        {
            _updateService.Initialize();
        }
    }
}
