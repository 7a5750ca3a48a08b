/*
 * On the grid's first Loaded, adds one of two library views as a child. The choice depends on
 * IsRemarkableLibraryEnabled called on the grid's DataContext, which is cast to IToolManager.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using WPFCommonFiles;
using WPFCommonFiles.Interfaces;
using WPFCamtasia.Library;
using WPFCamtasia.ToolPanel;

namespace WPFCamtasia.AttachedBehaviors
{
    public class LibraryGridFeatureSwitchBehavior : Behavior<Grid>
    {
        protected override void OnAttached()
        {
            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            Grid associatedObject = AssociatedObject;
            // The DataContext has to be an IToolManager when Loaded fires; a non-null context of
            // another type makes the cast throw.
            if (((IToolManager) AssociatedObject.DataContext).IsRemarkableLibraryEnabled())
            {
                associatedObject.Children.Add(new LibraryView());
            }
            else
            {
                associatedObject.Children.Add(new LibraryTreeView());
            }

            // Unsubscribing after the first run stops a later reload of the grid from adding a
            // second library view.
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }
    }
}
