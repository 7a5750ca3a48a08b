/*
 * Resizes a preview window to fit its media whenever the PreviewManager in the window's
 * DataContext raises UpdatePreviewWindowSize. The handler is subscribed on the first DataContext
 * change and removed when the window closes or the behavior detaches. For audio-only media the
 * window is sized to its bars alone. For video, the frame size is clamped between fixed minimum
 * and maximum dimensions, keeping the aspect ratio when a maximum is hit, and the height of the
 * preview bars is added on top.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Interactivity;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.Helpers;

namespace WPFCamtasia.AttachedBehaviors
{
    public class AutoSizeWindowToMediaBehavior : Behavior<Window>
    {
        /// <summary>
        /// Set from the DataContext on its first change and null until then;
        /// UpdatePreviewWindowSize only runs through this object's event.
        /// </summary>
        private PreviewManager _previewManager;

        private const int MaxHeight = 700; //default value of MediaPreview canvas height within xaml preview window.
        private const int MinHeight = 24; // minimum height of libs
        private const int MaxWidth = 1000; // default value of MediaPreview canvas width within xaml preview window	
        private const int MinVideoWidth = 270; //should be the width of transport controls + 10 pixels	
        private const int MinAudioWidth = 370; //should be the width of transport controls + 10 pixels

        protected override void OnAttached()
        {
            AssociatedObject.DataContextChanged += OnDataContextChanged;
            AssociatedObject.Closed += OnPreviewWindowClosed;
        }

        private void OnPreviewWindowClosed(object sender, EventArgs e)
        {
            if (_previewManager != null)
                _previewManager.UpdatePreviewWindowSize -= UpdatePreviewWindowSize;
        }

        protected override void OnDetaching()
        {
            if (_previewManager != null)
                _previewManager.UpdatePreviewWindowSize -= UpdatePreviewWindowSize;
        }

        protected void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (AssociatedObject.DataContext is PreviewManager)
            {
                _previewManager = AssociatedObject.DataContext as PreviewManager;
                _previewManager.UpdatePreviewWindowSize += UpdatePreviewWindowSize;
            }
            // Unsubscribes after the first change, so a later replacement of the DataContext is
            // never picked up, even if the first context was not a PreviewManager.
            AssociatedObject.DataContextChanged -= OnDataContextChanged;
        }

        private void UpdatePreviewWindowSize(object sender, EventArgs e)
        {
            double dpix, dpiy;
            DPIHelper.GetDPI(out dpix,out dpiy);

            var topPreviewBorder = AssociatedObject.FindName("topPreviewBar") as FrameworkElement;
            var bottomPreviewBorder = AssociatedObject.FindName("bottomPreviewBar") as FrameworkElement;
            var borderGrid = AssociatedObject.FindName("BorderGrid") as FrameworkElement;

            // This is the height of the two preview bars plus the grid's top margin, and it is
            // added to the canvas height to get the window height.
            var EstimatedBarHeight = (topPreviewBorder.ActualHeight + bottomPreviewBorder.ActualHeight + borderGrid.Margin.Top);

            if (_previewManager.AudioOnly)
            {
                // Audio has no canvas, so the window is just the bars plus one unit, at a fixed
                // width.
                AssociatedObject.Height = EstimatedBarHeight + 1;
                AssociatedObject.Width = MinAudioWidth; //This is the WPF width of audio controls
            }
            else
            {
                var newMediaPreviewCanvasWidth = _previewManager.MediaPreviewFrame.Width;
                var newMediaPreviewCanvasHeight = _previewManager.MediaPreviewFrame.Height;
                
                // This width-to-height ratio is what both clamps below use to derive the other
                // dimension.
                var newMediaPreviewCanvasRatio = newMediaPreviewCanvasWidth/newMediaPreviewCanvasHeight;

                //check and set max values for both width and height then calculate ratio pair of either			
                //respecting the limits originally coded within MediaCanvas.xaml file		
                if (newMediaPreviewCanvasWidth > MaxWidth)
                {
                    newMediaPreviewCanvasWidth = MaxWidth;
                    // Height is rescaled from the ratio, and the DPI factor is 1 when both axes
                    // match; for example, a 2000x1000 frame at equal DPI becomes 1000x500.
                    var heightPairOfMaxWidth = (newMediaPreviewCanvasWidth/newMediaPreviewCanvasRatio)*(dpix/dpiy);
                    newMediaPreviewCanvasHeight = heightPairOfMaxWidth > MinHeight ? heightPairOfMaxWidth : MinHeight;
                }

                // This runs after the width clamp, so one frame can be clamped twice; for example,
                // 800x1600 at equal DPI becomes 350x700, since 700*0.5 = 350 stays above 270.
                if (newMediaPreviewCanvasHeight > MaxHeight)
                {
                    newMediaPreviewCanvasHeight = MaxHeight;
                    var widthPairOfMaxHeight = (newMediaPreviewCanvasHeight*newMediaPreviewCanvasRatio)*(dpiy/dpix);
                    newMediaPreviewCanvasWidth = widthPairOfMaxHeight > MinVideoWidth
                                                     ? widthPairOfMaxHeight
                                                     : MinVideoWidth;
                }

                //if the width or height is smaller than minimum limit value            
                newMediaPreviewCanvasWidth = newMediaPreviewCanvasWidth < MinVideoWidth ? MinVideoWidth : newMediaPreviewCanvasWidth;
                // These minima are applied last and can override the aspect ratio kept by the
                // clamps above.
                newMediaPreviewCanvasHeight = newMediaPreviewCanvasHeight < MinHeight ? MinHeight : newMediaPreviewCanvasHeight;

                AssociatedObject.Height = newMediaPreviewCanvasHeight + EstimatedBarHeight;
                AssociatedObject.Width = newMediaPreviewCanvasWidth;
            }

            // Runs after both branches, so the audio and video sizes alike pass through
            // ResizeWindowToCurrentMonitorWorkingArea.
            ScreenHelper.ResizeWindowToCurrentMonitorWorkingArea(AssociatedObject);
        }
    }
}
