/*
 * Keeps a RichTextBox's selection highlight in step with caption font size changes. The
 * FontManager dependency property feeds OnFontManagerChanged, which unhooks any previous manager
 * and subscribes to the new one's RichTextSizeChanged. Each such event re-selects the current
 * range, and detaching unhooks the current manager.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.ExtensionMethods;

namespace WPFCamtasia.AttachedBehaviors
{
    internal class CaptionSelectionHighlightBehavior : Behavior<RichTextBox>
    {

        CaptionsFontManager _fontManager;

        protected override void OnAttached()
        {
            // A manager set before attaching is kept and hooked once.
            OnFontManagerChanged(FontManager);
        }

        protected override void OnDetaching()
        {
            UnsubscribeFontManager();
        }

        void UnsubscribeFontManager()
        {
            if (_fontManager != null)
            {
                _fontManager.RichTextSizeChanged -= FontManager_RichTextSizeChanged;
            }
        }

        void FontManager_RichTextSizeChanged(object sender, System.EventArgs e)
        {
            // Selecting the same start and end leaves the range unchanged but applies the
            // selection again after the text size changes.
            AssociatedObject.Selection.Select(AssociatedObject.Selection.Start, AssociatedObject.Selection.End);
        }

        public static readonly DependencyProperty FontManagerProperty = DependencyProperty.Register(
            "FontManager", typeof (CaptionsFontManager), typeof (CaptionSelectionHighlightBehavior),
            new PropertyMetadata(null, OnFontManagerChanged));

        public CaptionsFontManager FontManager
        {
            get { return (CaptionsFontManager) GetValue(FontManagerProperty); }
            set { SetValue(FontManagerProperty, value); }
        }

        private static void OnFontManagerChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The static callback forwards the new value to the instance; a null value leaves no
            // manager subscribed.
            if (sender is CaptionSelectionHighlightBehavior)
            {
                var sync = (CaptionSelectionHighlightBehavior) sender;
                sync.OnFontManagerChanged((CaptionsFontManager) e.NewValue);
            }    
        }     

        public void OnFontManagerChanged(CaptionsFontManager newManager)
        {
            // Unhooking first means that replacing the manager, or setting the same one again,
            // leaves a single subscription.
            UnsubscribeFontManager();

            _fontManager = newManager;

            if (_fontManager != null)
            {
                _fontManager.RichTextSizeChanged += FontManager_RichTextSizeChanged;
            }
        }
    }
}
