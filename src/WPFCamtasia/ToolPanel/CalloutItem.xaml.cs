/*
 * Code-behind for CalloutItem that only loads its XAML-defined content in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace WPFCamtasia.ToolPanel
{
    /// <summary>
    /// Interaction logic for CalloutItem.xaml
    /// </summary>
    public partial class CalloutItem
    {
        public CalloutItem()
        {
            InitializeComponent();
        }
    }
}
