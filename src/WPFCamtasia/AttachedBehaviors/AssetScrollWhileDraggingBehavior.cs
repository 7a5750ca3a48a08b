using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using WPFCommonControls.ExtensionMethods;
using System.Windows.Controls.Primitives;

namespace WPFCamtasia.AttachedBehaviors
{
    /// <summary>
    /// Scrolls the library while a drag is within 30 px of the viewport's top or bottom. It uses
    /// the tunnelling event, so it sees drag-overs that child targets handle.
    /// </summary>
    internal class AssetScrollWhileDraggingBehavior : Behavior<ScrollViewer>
    {
        readonly int _scrollTolerance = 30;
        ScrollViewer _attachedScrollViewer;

        protected override void OnAttached()
        {
            _attachedScrollViewer = AssociatedObject;
            _attachedScrollViewer.PreviewDragOver += PreviewDragOver;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            _attachedScrollViewer.PreviewDragOver -= PreviewDragOver;
        }

        //This is actually different from the DragOver in AssetDropBehavior, because we will accept scrolling
        //over the folder heirarchy during an internal drag, where no modifications happen to the
        //library, as well as when dragging from explorer.         
        private void PreviewDragOver(object sender, DragEventArgs e)
        {
            //Dont respond to scrollbar dragover events
            if (((FrameworkElement)e.OriginalSource).FindVisualAncestor<ScrollBar>() != null)
                return;

            // If the pointer position can't be read, this drag-over event is skipped without
            // scrolling.
            Point mp;
            try
            {
                mp = _attachedScrollViewer.GetRelativeMousePosition();
            }
            catch (InvalidOperationException) //this exception gets thrown when moving the mouse back into the library
            {                                 //after scrolling with currently unknown realiability, first observed
                return;                       //when trying to pan using middle drag after scrolling on the library.
            }

            var viewportHeight = _attachedScrollViewer.ViewportHeight;

            // The step grows toward the top edge, as the downward one does toward the bottom. At
            // Y = 10 the offset drops by 20 px per event, and at Y = 2 by 28.
            if (mp.Y < _scrollTolerance)//Scroll up
            {
                _attachedScrollViewer.ScrollToVerticalOffset(
                    _attachedScrollViewer.VerticalOffset - (_scrollTolerance - mp.Y));
            }
            else if (mp.Y > viewportHeight - _scrollTolerance) // Scroll Down
            {
                // Example: viewport 400, pointer at Y = 390 adds 390 - 400 + 30 = 20 px per event;
                // at Y = 371 it adds 1 px.
                var nextOffset = _attachedScrollViewer.VerticalOffset - viewportHeight + mp.Y + _scrollTolerance;
                // Largest valid offset; for example, extent 1000 and viewport 400 cap the offset
                // at 600.
                var maxHeight  = _attachedScrollViewer.ExtentHeight   - viewportHeight;

                //Dont allow scrolling past max extent (end of content)
                _attachedScrollViewer.ScrollToVerticalOffset(
                    Math.Min(nextOffset, maxHeight));
            }
        }
    }
}
