/*
 * Calls DeselectCaptions on the element's CaptionsViewModel when the left or right mouse button
 * goes down on the element itself. Nothing happens while IsEnabled is false.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.AttachedBehaviors
{
    internal class DeselectCaptionsOnClickBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Defaults to true, so deselection works unless it is turned off.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register
            (
            "IsEnabled", typeof(bool), typeof(DeselectCaptionsOnClickBehavior),
            new PropertyMetadata(true)
            );

        private CaptionsViewModel captionsVM => AssociatedObject.DataContext as CaptionsViewModel;

        protected override void OnAttached()
        {
            // Preview events tunnel, so the handler sees each press before the element's children
            // do.
            AssociatedObject.PreviewMouseLeftButtonDown += AssociatedObject_PreviewMouseButtonDown;
            AssociatedObject.PreviewMouseRightButtonDown += AssociatedObject_PreviewMouseButtonDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseLeftButtonDown -= AssociatedObject_PreviewMouseButtonDown;
            AssociatedObject.PreviewMouseRightButtonDown -= AssociatedObject_PreviewMouseButtonDown;
        }

        void AssociatedObject_PreviewMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsEnabled)
                return;

            // OriginalSource equals the element only when the press lands on the element itself
            // rather than on a child. Clicks on captions or other content therefore leave the
            // selection alone.
            if (e.OriginalSource == AssociatedObject)
                captionsVM.DeselectCaptions();
        }

        public bool IsEnabled
        {
            get { return (bool) GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }
    }
}
