/*
 * Prepares the editing tools during startup, after user-data migration. On the first run after an
 * install or upgrade it writes default preset files, then it loads annotations, and finally it
 * initializes the tool manager, updating the splash-screen text before each of the last two steps.
 * It reports that it runs after the launcher, not before.
 */
using System;
using CamtasiaEditor.Initialization;
using InteropDependencies;
using WPFCommonFiles.Interfaces;
using SharedManagedTypes.UserDataMigration;
using SystemInterface.IO;
using Theming;
using TSCUpdater;
using WPFCamtasia;
using WPFCamtasia.Favorites;
using WPFCamtasia.Library;
using WPFCamtasia.Library.Migration;
using WPFCamtasia.Presets;
using WPFCamtasia.Shortcuts;
using WPFCamtasia.ToolPanel.Annotations;
using IUserDataMigratorProvider = CamtasiaEditor.Initialization.IUserDataMigratorProvider;


namespace CamtasiaEditor.Initialization
{
    /// <summary>
    /// Names UserDataMigrationRunner as the initializer this one depends on.
    /// </summary>
    [Initializer(DependsOn = typeof(UserDataMigrationRunner))]
    public class ToolsInitializer : ISyncStartupInitializer
    {

        readonly IEditorInterop _editorInterop;
        readonly IPresetableToolDefaultGeneratorsFactory _presetableToolDefaultGeneratorsFactory;
        readonly WPFCommonFiles.Interfaces.IToolManager _toolManager;
        readonly IAnnotationManager _annotationManager;
        readonly ISplashScreenWrapper _splashScreenWrapper;

        public ToolsInitializer(WPFCommonFiles.Interfaces.IToolManager toolManager,
            ISplashScreenWrapper splashScreenWrapper,
            IEditorInterop editorInterop,
            IPresetableToolDefaultGeneratorsFactory presetableToolDefaultGeneratorsFactory,
            IAnnotationManager annotationManager)
        {

            _toolManager = toolManager ?? throw new ArgumentNullException(nameof(toolManager));
            _splashScreenWrapper = splashScreenWrapper ?? throw new ArgumentNullException(nameof(splashScreenWrapper));
            _editorInterop = editorInterop ?? throw new ArgumentNullException(nameof(editorInterop));
            _presetableToolDefaultGeneratorsFactory = presetableToolDefaultGeneratorsFactory ?? throw new ArgumentNullException(nameof(presetableToolDefaultGeneratorsFactory));
            _annotationManager = annotationManager ?? throw new ArgumentNullException(nameof(annotationManager));

        }

        /// <summary>
        /// The three steps run in a fixed order: default tool files are written before anything is
        /// loaded, and annotations are loaded before the tool manager is initialized.
        /// </summary>
        public void Initialize()
        {
            CreateToolFiles();
            LoadAnnotations();
            CreateTools();
        }

        void CreateToolFiles()
        {
            // Defaults are generated only on the first run after an install or upgrade. On every
            // other run nothing is generated and existing tool files are left as they are.
            if (_editorInterop.IsFirstRunAfterInstallOrUpgrade())
            {
                foreach (var generator in _presetableToolDefaultGeneratorsFactory.CreateAll())
                {
                    generator.GenerateDefault();                    
                }
            }
        }

        void LoadAnnotations()
        {
            // The splash text is changed before the blocking call, so it names the stage in
            // progress while that call runs.
            _splashScreenWrapper.ShowText(SplashMessage.Preload_Annotations);
            _annotationManager.Initialize();
        }

        void CreateTools()
        {
            _splashScreenWrapper.ShowText(SplashMessage.Loading_Tools);
            _toolManager.Initialize();
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
