/*
 * Imports the default packages, migrates templates on first run and then populates the templates,
 * in the pass before the launcher. AwaitCompletion is false, so the runner starts this without
 * waiting, and faults are only logged. First run means the template path held no directories or
 * files before this startup's import.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using InteropDependencies.ApplicationInfo;
using SharedManagedTypes.IOHelpers;
using SharedManagedTypes.UserDataMigration;
using SystemInterface.IO;
using WPFCamtasia.Packaging;
using WPFCamtasia.Project;
using WPFCommonFiles.Templates;

namespace CamtasiaEditor.Initialization
{
    public class TemplateInitializer : IAsyncStartupInitializer
    {
        private readonly ITemplateMigrator _templateMigrator;
        private readonly IProgramInfoGate _programInfoGate;
        private readonly IPackageImporter _packageImporter;
        private readonly ITemplatePopulator _templatePopulator;
        private readonly IDirectory _directoryWrap;
        private readonly ITemplatePathProvider _templatePathProvider;

        /// <summary>
        /// With this false, the pre-launcher pass goes on while templates are still being imported.
        /// </summary>
        public bool AwaitCompletion => false;

        public TemplateInitializer(IProgramInfoGate programInfoGate, IPackageImporter packageImporter, ITemplatePopulator templatePopulator, IDirectory directoryWrap, ITemplatePathProvider templatePathProvider, ITemplateMigrator templateMigrator)
        {
            _programInfoGate = programInfoGate ?? throw new ArgumentNullException(nameof(programInfoGate));
            _packageImporter = packageImporter ?? throw new ArgumentNullException(nameof(packageImporter));
            _templatePopulator = templatePopulator ?? throw new ArgumentNullException(nameof(templatePopulator));
            _directoryWrap = directoryWrap ?? throw new ArgumentNullException(nameof(directoryWrap));
            _templatePathProvider = templatePathProvider ?? throw new ArgumentNullException(nameof(templatePathProvider));
            _templateMigrator = templateMigrator ?? throw new ArgumentNullException(nameof(templateMigrator));
        }

        public async Task InitializeAsync()
        {
            // Checked before the import, so files the import may add under the template path
            // cannot hide a first run.
            bool isFirstRun = !_directoryWrap.ContainsDirectoriesOrFiles(_templatePathProvider.FilePath);
            // Default packages are read from the "Default Packages" folder under the program-data
            // path.
            string packageInstallDir = Path.Combine(_programInfoGate.GetCamtasiaProgramDataPath(), "Default Packages");
            await _packageImporter.ImportDefaultPackagesAsync(packageInstallDir);
            // Migration runs only on first run and always before Populate.
            if (isFirstRun) _templateMigrator.Migrate();
            _templatePopulator.Populate();
        }

        public bool ShouldInitializeBeforeLauncher => true;
    }
}
