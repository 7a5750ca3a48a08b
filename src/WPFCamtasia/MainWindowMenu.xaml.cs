using System.Windows.Controls;

namespace WPFCamtasia
{
    /// <summary>The main window's menu bar; its items come from the main window's view model.</summary>
    public partial class MainWindowMenu : UserControl
    {
        public MainWindowMenu()
        {
            InitializeComponent();
        }
    }
}
