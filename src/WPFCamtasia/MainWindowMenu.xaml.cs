using System.Windows;
using System.Windows.Controls;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia
{
    /// <summary>
    /// The main window's menu bar; its items come from the main window's view model.
    /// </summary>
    public partial class MainWindowMenu : UserControl
    {
        public MainWindowMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model offers the registration check as a method, not a command.
        /// </summary>
        private void CheckRegistration_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindowViewModel)DataContext).CheckRegistration();
        }
    }
}
