/*
 * Loads the saved favorites and then attaches the item finder to the favorites view model. It runs
 * after the launcher, and because of its attribute only after UserDataMigrationRunner has run. A
 * failed load is logged and does not stop startup or the attach step.
 */
using System;
using WPFCamtasia.Favorites;
using WPFCommonFiles.Favorites;
using WPFSharedFiles.Logging;

namespace CamtasiaEditor.Initialization
{
    /// <summary>
    /// The runner reads this attribute and runs UserDataMigrationRunner first if it has not run
    /// yet.
    /// </summary>
    [Initializer(
        DependsOn = typeof(UserDataMigrationRunner)
    )]
    public class FavoritesInitializer : ISyncStartupInitializer
    {
        private readonly IFavoritesRepository _favoritesRepository;
        private readonly IErrorLogger _errorLogger;
        private readonly IFavoritesViewModel _favoritesViewModel;
        private readonly IFavoriteItemsFinder _favoriteItemFinder;

        public FavoritesInitializer(IFavoritesRepository favoritesRepository, IErrorLogger errorLogger, IFavoritesViewModel favoritesViewModel, IFavoriteItemsFinder favoriteItemsFinder)
        {
            _favoritesRepository = favoritesRepository ?? throw new ArgumentNullException(nameof(favoritesRepository));
            _errorLogger = errorLogger ?? throw new ArgumentNullException(nameof(errorLogger));
            _favoritesViewModel = favoritesViewModel ?? throw new ArgumentNullException(nameof(favoritesViewModel));
            _favoriteItemFinder = favoriteItemsFinder ?? throw new ArgumentNullException(nameof(favoriteItemsFinder));
        }

        public void Initialize()
        {
            // Any exception from Load is caught and logged, so startup goes on even if the
            // repository could not be read.
            try
            {
                _favoritesRepository.Load();
            }
            catch (Exception e)
            {
                _errorLogger.LogException(e);
            }
            // This runs whether or not Load succeeded, so the view model always gets its finder.
            _favoritesViewModel.AttachFinder(_favoriteItemFinder);
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
