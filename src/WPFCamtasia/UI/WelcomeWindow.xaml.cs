using System;
using System.Windows;
using WPFCommonFiles.Interfaces;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// The welcome window: new or open project, and the recent projects.
    /// </summary>
    public partial class WelcomeWindow : Window, IWelcomeWindowViewService
    {
        public WelcomeWindow()
        {
            InitializeComponent();
        }

        public IWelcomeWindowViewModel ViewModel
        {
            get => DataContext as IWelcomeWindowViewModel;
            set => DataContext = value;
        }

        /// <summary>
        /// Closes the window, then runs the action, if any.
        /// </summary>
        public void DoActionAndClose(Action action)
        {
            Close();
            action?.Invoke();
        }

        public void OpenSelectedRecentProject()
        {
            if (RecentProjects.SelectedItem is string path)
                DoActionAndClose(() => ViewModel?.OpenProject(path));
        }

        /// <summary>
        /// The tutorials are a web page; the window shows none, so there is nothing to reload.
        /// </summary>
        public void ReloadTutorials()
        {
        }

        private void RecentProjects_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e) => OpenSelectedRecentProject();
    }
}
