/*
 * Turns a mouse drag on this thumb into selection-rectangle coordinates on the
 * MultiSelectRectangleManager. DragStarted records the anchor point in BinContainer coordinates
 * and opens the manager. Each DragDelta recomputes Left/Top/Width/Height from that anchor, and
 * DragCompleted closes the manager and zeroes everything. _rectLocation is the state the three
 * handlers share.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using WPFCommonFiles.ViewModel;

namespace WPFCamtasia.ToolPanel
{
    public partial class BinItemMultiSelectRectangleDragThumb
    {
        /// <summary>
        /// Drag anchor in BinContainer coordinates, set at drag start and reset to (0,0) on
        /// completion.
        /// </summary>
        private Point _rectLocation;

        #region - Dependency Properties - ################################################

        public static readonly DependencyProperty MultiSelectRectangleManagerProperty =
            DependencyProperty.Register("MultiSelectRectangleManager", typeof(MultiSelectRectangleManagerBase), typeof
                (BinItemMultiSelectRectangleDragThumb), new PropertyMetadata(null));

        public MultiSelectRectangleManagerBase MultiSelectRectangleManager
        {
            get { return (MultiSelectRectangleManagerBase) GetValue(MultiSelectRectangleManagerProperty); }
            set { SetValue(MultiSelectRectangleManagerProperty, value); }
        }

        public static readonly DependencyProperty BinContainerProperty = DependencyProperty.Register("BinContainer",
                                                                                                     typeof(
                                                                                                         FrameworkElement
                                                                                                         ),
                                                                                                     typeof(
                                                                                                         BinItemMultiSelectRectangleDragThumb
                                                                                                         ),
                                                                                                     new
                                                                                                         PropertyMetadata
                                                                                                         (null));

        public FrameworkElement BinContainer
        {
            get { return (FrameworkElement) GetValue(BinContainerProperty); }
            set { SetValue(BinContainerProperty, value); }
        }
        #endregion
        
        /// <summary>
        /// The drag handlers are attached to the thumb's own drag events, so the thumb needs no
        /// outside wiring to drive the manager.
        /// </summary>
        public BinItemMultiSelectRectangleDragThumb()
        {
            InitializeComponent();
            DragStarted += MultiSelectRectangleDragThumbDragStarted;
            DragDelta += MultiSelectRectangleDragThumbDragDelta;
            DragCompleted += MultiSelectRectangleDragThumbDragCompleted;
        }

        private void MultiSelectRectangleDragThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            if (MultiSelectRectangleManager == null || BinContainer == null)
            {
                return;
            }

            // The drag offsets are relative to the thumb, so they are translated into the
            // BinContainer's space, where the rectangle is positioned.
            _rectLocation = TranslatePoint(new Point(e.HorizontalOffset, e.VerticalOffset), BinContainer);

            MultiSelectRectangleManager.Left = _rectLocation.X;
            MultiSelectRectangleManager.Top = _rectLocation.Y;

            // Left and Top are assigned before IsOpen, so the position is already in place when
            // the rectangle opens.
            MultiSelectRectangleManager.IsOpen = true;
        }

        /// <summary>
        /// Thumb reports the change relative to where the drag started, not since the last event,
        /// so each update rebuilds the rectangle from the anchor.
        /// </summary>
        private void MultiSelectRectangleDragThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (MultiSelectRectangleManager == null)
            {
                return;
            }

            //If the mouse is dragged left of the the horizontal offset
            if (e.HorizontalChange < 0)
            {
                MultiSelectRectangleManager.Left = _rectLocation.X + e.HorizontalChange;
                MultiSelectRectangleManager.Width = -e.HorizontalChange;
            }
            else
            {
                MultiSelectRectangleManager.Left = _rectLocation.X;
                MultiSelectRectangleManager.Width = e.HorizontalChange;
            }

            //If the mouse is dragged up of the the vertical offset
            if (e.VerticalChange < 0)
            {
                MultiSelectRectangleManager.Top = _rectLocation.Y + e.VerticalChange;
                MultiSelectRectangleManager.Height = -e.VerticalChange;
            }
            else
            {
                MultiSelectRectangleManager.Top = _rectLocation.Y;
                MultiSelectRectangleManager.Height = e.VerticalChange;
            }
        }

        private void MultiSelectRectangleDragThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (MultiSelectRectangleManager == null)
            {
                return;
            }

            // The manager is closed first, then its rectangle is zeroed, so the next drag starts
            // from an empty area.
            MultiSelectRectangleManager.IsOpen = false;
            MultiSelectRectangleManager.Left = 0;
            MultiSelectRectangleManager.Top = 0;
            MultiSelectRectangleManager.Width = 0;
            MultiSelectRectangleManager.Height = 0;

            _rectLocation = new Point();
        }
    }
}
