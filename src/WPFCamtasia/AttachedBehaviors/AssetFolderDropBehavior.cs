using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Threading;
using WPFCamtasia.ViewModel;
using WPFCommonControls;
using WPFCommonControls.AttachedBehaviors;
using WPFCommonControls.ExtensionMethods;
using WPFCamtasia;
using WPFCommonFiles.Helpers;

namespace WPFCamtasia.AttachedBehaviors
{
    /// <summary>
    /// Represents a target on which items can be dropped.
    /// This is a base class from which we can derive from other types of Asset targets
    /// eventually
    /// </summary>
    public class AssetFolderDropBehavior : Behavior<FrameworkElement>
    {
        private object _behavioralObject;

        /// <summary>
        /// Inside a tree row, the row becomes the drop target. Anywhere else, the attached element
        /// is treated as the library root. The target is kept in a field, and its handlers on the
        /// element also reference it.
        /// </summary>
        protected override void OnAttached()
        {
            // Try to see if this is attached to a child node of a Treeview
            var parentTVIContainer = AssociatedObject.FindVisualAncestor<TreeViewItem>();

            if (parentTVIContainer !=  null)
                _behavioralObject = new TreeViewItemDragTarget(parentTVIContainer);
            else //Otherwise we are likely the root library and we need this behavior
                _behavioralObject = new RootTreeViewDragTarget(AssociatedObject);
        }

        /// <summary> Box for running validity tests on Drag Events </summary>
        public static bool IsValidDrag(DragEventArgs e, FrameworkElement attachedElement)
        {
            // Library drags are recognised from the payload; explorer drags are checked by
            // DragHelper against the element.
            return IsValidLibraryDrag(e) || DragHelper.IsValidExplorerDrag(attachedElement);
        }

        public static bool IsValidLibraryDrag(DragEventArgs e)
        {
            if (e.Data == null)
                return false;

            if (!e.Data.GetDataPresent(DataFormats.StringFormat))
                return false;

            // Any text payload containing the marker anywhere counts as a library drag.
            return e.Data.GetDataPresent(DataFormats.StringFormat) &&
                   (e.Data.GetData(DataFormats.StringFormat) as string).Contains("CAMTASIA_STUDIO_LIBRARY_ASSET_FORMAT");
        }
    }
}
