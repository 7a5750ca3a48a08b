/*
 * Turns a left-button press followed by enough movement into one call of the derived class's
 * MouseDragDrop. The press point is kept in _mouseDownPoint; a button release or the start of a
 * drag clears it, so each drag needs a fresh press. The handlers hang on preview events, so the
 * behaviour sees the mouse before the element's children handle it. A derived class builds its
 * payload and calls StartDragDrop, which offers it as copy or move.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.AttachedBehaviors
{
    /// <summary>
    /// Starts a drag from the element once the left button is held and the mouse has moved past
    /// the system's drag distance; the derived behaviour builds the payload and runs the drag.
    /// </summary>
    public abstract class StartDragDropBehavior<T> : Behavior<T> where T : FrameworkElement
    {
        /// <summary>
        /// Registered without metadata, so it reads null until the view sets it.
        /// </summary>
        public static readonly DependencyProperty DragContextProperty =
            DependencyProperty.Register(nameof(DragContext), typeof(string), typeof(StartDragDropBehavior<T>));

        /// <summary>
        /// Null while no press is pending.
        /// </summary>
        private Point? _mouseDownPoint;

        /// <summary>
        /// What is dragged, as the view names it.
        /// </summary>
        public string DragContext
        {
            get => (string)GetValue(DragContextProperty);
            set => SetValue(DragContextProperty, value);
        }

        protected T AttachedElement => AssociatedObject;

        /// <summary>
        /// Null when there is no application or main window, or when the window's data context is
        /// another type.
        /// </summary>
        protected MainWindowViewModel MainWindowVM => Application.Current?.MainWindow?.DataContext as MainWindowViewModel;

        protected internal abstract void MouseDragDrop();

        /// <summary>
        /// The payload goes as a plain string under DataFormats.StringFormat. DoDragDrop returns
        /// only when the drop ends, with the effect the target chose.
        /// </summary>
        protected DragDropEffects StartDragDrop(string data)
            => DragDrop.DoDragDrop(AssociatedObject, new DataObject(DataFormats.StringFormat, data), DragDropEffects.Copy | DragDropEffects.Move);

        protected override void OnAttached()
        {
            AssociatedObject.PreviewMouseLeftButtonDown += OnMouseDown;
            AssociatedObject.PreviewMouseMove += OnMouseMove;
            AssociatedObject.PreviewMouseLeftButtonUp += OnMouseUp;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseLeftButtonDown -= OnMouseDown;
            AssociatedObject.PreviewMouseMove -= OnMouseMove;
            AssociatedObject.PreviewMouseLeftButtonUp -= OnMouseUp;
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e) => _mouseDownPoint = e.GetPosition(AssociatedObject);

        private void OnMouseUp(object sender, MouseButtonEventArgs e) => _mouseDownPoint = null;

        /// <summary>
        /// Movement is measured from the press point. With both system minimums at 4, a move of (3,
        /// -3) returns here, while (5, 0) passes the horizontal minimum and starts a drag.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // The button state is checked as well, since a release outside the element may never
            // reach OnMouseUp.
            if (_mouseDownPoint == null || e.LeftButton != MouseButtonState.Pressed)
                return;
            var moved = e.GetPosition(AssociatedObject) - _mouseDownPoint.Value;
            if (System.Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance &&
                System.Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;
            // Cleared before the call, so no later move starts a second drag from the same press.
            _mouseDownPoint = null;
            MouseDragDrop();
        }
    }
}
