/*
 * Builds the list of user-data migrators on first request and returns that same list afterward.
 * The constructor only null-checks and stores its fifteen collaborators, and the migrators are
 * created lazily from them. Six file-based migrators share one location validator, whose
 * ShouldMigrate method is passed to them as a delegate. The other three work through the
 * program-info gate and a generic migrator.
 */
using System;
using System.Collections.Generic;
using InteropDependencies;
using InteropDependencies.ApplicationInfo;
using Prism.Events;
using SharedManagedTypes.IOHelpers;
using SharedManagedTypes.UserDataMigration;
using SystemInterface.IO;
using Theming;
using WPFCamtasia.Favorites;
using WPFCamtasia.Library;
using WPFCamtasia.Library.Migration;
using WPFCamtasia.Presets;
using WPFCamtasia.Shortcuts;
using WPFCommonFiles;
using WPFCommonFiles.ColorPickers;
using WPFCommonFiles.Cursor;
using WPFCommonFiles.Library;
using WPFCommonFiles.LUTs;
using WPFCommonFiles.UserDataMigration;
using WPFPropertiesPanel.DeviceFrames;
using WPFSharedFiles.Logging;


namespace CamtasiaEditor.Initialization
{
    public class UserDataMigratorProvider : IUserDataMigratorProvider
    {
        readonly IDirectory _directory;
        readonly IFile _file;
        readonly IHardLink _hardLink;
        readonly IErrorLogger _errorLogger;
        readonly IThemeProvider _themeProvider;
        readonly IThemeReader _themeReader;
        readonly ILibraryPathProvider _libraryPathProvider;
        readonly IThemePathProvider _themePathProvider;
        readonly IFavoritesPathProvider _favoritesPathProvider;
        readonly IShortcutPathProvider _shortcutPathProvider;
        readonly IMyColorsPathProvider _myColorsPathProvider;
        readonly IDeviceFramePathProvider _deviceFramePathProvider;
        readonly IProgramInfoGate _programInfoGate;
        readonly IGenericMigrator _genericMigrator;
        readonly IEventAggregator _eventAggregator;


        /// <summary>
        /// The first read of this property runs InitMigrators. Later reads return the cached list
        /// without building new migrators.
        /// </summary>
        public IEnumerable<IUserDataMigrator> UserDataMigrators => _userDataMigrators.Value;

        /// <summary>
        /// A Lazy&lt;T&gt; built with only a factory uses ExecutionAndPublication thread safety, so
        /// even concurrent first reads create the list once. If InitMigrators throws, that
        /// exception is cached and rethrown on every later read.
        /// </summary>
        readonly Lazy<IEnumerable<IUserDataMigrator>> _userDataMigrators;

        public UserDataMigratorProvider(IDirectory directory, 
            IFile file, 
            IHardLink hardLink, 
            IErrorLogger errorLogger,
            IThemeProvider themeProvider,
            IThemeReader themeReader, 
            ILibraryPathProvider libraryPathProvider,
            IThemePathProvider themePathProvider,
            IFavoritesPathProvider favoritesPathProvider,
            IShortcutPathProvider shortcutPathProvider,
            IMyColorsPathProvider myColorsPathProvider,
            IDeviceFramePathProvider deviceFramePathProvider,
            IProgramInfoGate programInfoGate,
            IGenericMigrator genericMigrator,
            IEventAggregator eventAggregator)
        {
            _directory = directory ?? throw new ArgumentNullException(nameof(directory));
            _file = file ?? throw new ArgumentNullException(nameof(file));
            _hardLink = hardLink ?? throw new ArgumentNullException(nameof(hardLink));
            _errorLogger = errorLogger ?? throw new ArgumentNullException(nameof(errorLogger));
            _themeProvider = themeProvider ?? throw new ArgumentNullException(nameof(themeProvider));
            _themeReader = themeReader ?? throw new ArgumentNullException(nameof(themeReader));
            _libraryPathProvider = libraryPathProvider ?? throw new ArgumentNullException(nameof(libraryPathProvider));
            _themePathProvider = themePathProvider ?? throw new ArgumentNullException(nameof(themePathProvider));
            _favoritesPathProvider = favoritesPathProvider ?? throw new ArgumentNullException(nameof(favoritesPathProvider));
            _shortcutPathProvider = shortcutPathProvider ?? throw new ArgumentNullException(nameof(shortcutPathProvider));
            _myColorsPathProvider = myColorsPathProvider ?? throw new ArgumentNullException(nameof(myColorsPathProvider));
            _deviceFramePathProvider = deviceFramePathProvider ?? throw new ArgumentNullException(nameof(deviceFramePathProvider));
            _programInfoGate = programInfoGate ?? throw new ArgumentNullException(nameof(programInfoGate));
            _genericMigrator = genericMigrator ?? throw new ArgumentNullException(nameof(genericMigrator));
            _eventAggregator = eventAggregator ?? throw new ArgumentNullException(nameof(eventAggregator));

            _userDataMigrators = new Lazy<IEnumerable<IUserDataMigrator>>(InitMigrators);
        }

        /// <summary>
        /// Runs at most once, through the Lazy wrapper. It builds a new List that callers receive
        /// typed as IEnumerable.
        /// </summary>
        IEnumerable<IUserDataMigrator> InitMigrators()
        {
            // One validator instance is created and shared, so all six migrators that take
            // ShouldMigrate consult the same file and directory abstractions.
            var migratableLocationValidator = new MigrationLocationValidator(_file, _directory);

            // List order is run order: the runner iterates this list, so library data is migrated
            // first and custom cursors last, and moving an entry changes when its data is migrated
            // relative to the others. Only the LUT and custom-cursor migrators receive the event
            // aggregator.
            return new List<IUserDataMigrator>
            {
                new LibraryMigrator(_directory, _file,_hardLink, _libraryPathProvider, _errorLogger, migratableLocationValidator.ShouldMigrate),
                new ThemeMigrator(_directory, _file, _themePathProvider, _themeProvider, _themeReader, _errorLogger, migratableLocationValidator.ShouldMigrate),
                new PresetsMigrator(_programInfoGate, _genericMigrator),
                new FavoritesMigrator(_directory, _file, _favoritesPathProvider, _errorLogger, migratableLocationValidator.ShouldMigrate),
                new ShortcutMigrator(_file, _shortcutPathProvider, _errorLogger, migratableLocationValidator.ShouldMigrate),
                new DeviceFrameMigrator(_directory, _hardLink, _deviceFramePathProvider, _errorLogger, migratableLocationValidator.ShouldMigrate),
                new MyColorsMigrator(_directory, _file, _myColorsPathProvider, _errorLogger, migratableLocationValidator.ShouldMigrate),
                new LUTsMigrator(_programInfoGate, _genericMigrator, _eventAggregator),
                new CustomCursorMigrator(_programInfoGate, _genericMigrator, _eventAggregator)
            };
        }
    }
}
