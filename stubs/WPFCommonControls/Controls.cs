// Stand-in for the maker's common controls (WPFCommonControls), which are not in this repository:
// plain WPF controls with the members the program uses.
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace WPFCommonControls
{
    /// <summary>
    /// A button whose content adapts to the room it has.
    /// </summary>
    public class ResponsiveContentButton : Button { }
}

namespace WPFCommonControls.CustomShapes
{
    /// <summary>
    /// A rectangle whose edges can be squared off one by one.
    /// </summary>
    public class ActuatingEdgesSquaredRectangle : Shape
    {
        protected override Geometry DefiningGeometry => new RectangleGeometry(new System.Windows.Rect(RenderSize));
    }
}

namespace WPFCommonControls.ColorPicker
{
    public enum PickerMode { EightBit, SixteenBit }
}

namespace WPFCommonControls.AttachedBehaviors { internal static class NamespaceAnchor { } }
namespace WPFCommonControls.BackgroundWorker { internal static class NamespaceAnchor { } }
namespace WPFCommonControls.Dialogs { internal static class NamespaceAnchor { } }
namespace WPFCommonControls.EditPathDialog { internal static class NamespaceAnchor { } }
namespace WPFCommonControls.ExtensionMethods { internal static class NamespaceAnchor { } }
namespace WPFCommonControls.Library { internal static class NamespaceAnchor { } }
namespace WPFCommonControls.Themes { internal static class NamespaceAnchor { } }
