/*
 * Border-derived Caption control whose code-behind only loads its XAML markup.
 */
using System.Windows.Controls;
using WPFCommonControls.CustomShapes;

namespace WPFCamtasia.ToolPanel
{
    public partial class Caption : Border
    {
        public Caption()
        {
            InitializeComponent();
        }
    }
}
