/*
 * Loads the themes from the repository and makes the first one returned the active theme. It runs
 * after the launcher and after UserDataMigrationRunner.
 */
using System;
using System.Linq;
using Theming;
using Theming.PickerControl;

namespace CamtasiaEditor.Initialization
{
    [Initializer(
        DependsOn = typeof(UserDataMigrationRunner)
    )]
    public class ThemeInitializer : ISyncStartupInitializer
    {
        private readonly IThemeProvider _themeProvider;
        private readonly IActiveTheme _activeTheme;

        public ThemeInitializer(IThemeProvider themeProvider, IActiveTheme activeTheme)
        {
            _themeProvider = themeProvider ?? throw new ArgumentNullException(nameof(themeProvider));
            _activeTheme = activeTheme ?? throw new ArgumentNullException(nameof(activeTheme));
        }

        public void Initialize()
        {
            _themeProvider.LoadThemesFromRepository();
            // If no themes were loaded, FirstOrDefault returns null and the active theme is set to
            // null.
            _activeTheme.ActiveTheme = _themeProvider.GetAll().FirstOrDefault();
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
