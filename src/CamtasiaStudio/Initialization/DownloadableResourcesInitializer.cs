/*
 * A startup step that awaits a download of dynamic resources through the injected downloader, and
 * reports that it need not run before the launcher.
 */
using System;
using System.Threading.Tasks;
using DynamicResources;

namespace CamtasiaStudio.Initialization
{
    public class DownloadableResourcesInitializer : IAsyncStartupInitializer, IStartupInitializer
    {
        private readonly IResourceDownloader _downloader;

        public DownloadableResourcesInitializer(IResourceDownloader resourceDownloader)
        {
            // A null downloader fails at construction rather than at the first download.
            _downloader = resourceDownloader ?? throw new ArgumentNullException(nameof(resourceDownloader));
        }

        public async Task InitializeAsync()
        {
            await _downloader.DownloadResources();
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
