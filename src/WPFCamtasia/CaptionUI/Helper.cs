/*
 * Converts caption widths between CSRL units and WPF units with a linear scale and offset. The
 * edit-box variants also add or remove the system vertical scrollbar width.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ObsaDex.Win32;
using WPFCommonFiles.Helpers;

namespace WPFCamtasia.CaptionUI
{
    static class Helper
    {
        public const double POPUP_WIDTH_MINUS_EDIT_BOX_WIDTH = 24;
        public const double POPUP_MIN_WIDTH_MINUS_DURATION_LABEL = 410;

        /// <summary>
        /// Scale and offset of the linear map; for example, 200 CSRL gives 200*1.05+5 = 215 WPF.
        /// </summary>
        private const double CSRL_WIDTH_TO_WPF_WIDTH_RATIO = 1.05;
        private const double CSRL_WIDTH_TO_WPF_WIDTH_OFFSET = 5;
        private const double CSRL_WIDTH_TO_WPF_WIDTH_PADDING = 85; // Default padding set by CaptionStyle

        #region Width Conversions

        public static double CSRLWidthToWPFTextWidth(double captionCSRLWidth)
        {
            return (captionCSRLWidth * CSRL_WIDTH_TO_WPF_WIDTH_RATIO + CSRL_WIDTH_TO_WPF_WIDTH_OFFSET);
        }

        public static double WPFTextWidthToCSRLWidth(double captionWPFWidth)
        {
            // Besides undoing the scale and offset, this subtracts the 85 padding; for example,
            // 100 CSRL maps to 110 WPF, which maps back to 100 - 85 = 15.
            return (captionWPFWidth - CSRL_WIDTH_TO_WPF_WIDTH_OFFSET)/CSRL_WIDTH_TO_WPF_WIDTH_RATIO - CSRL_WIDTH_TO_WPF_WIDTH_PADDING;
        }

        public static double CSRLWidthToWPFEditBoxWidth(double captionCSRLWidth)
        {
            //Camtasia width includes the scroll at the edge. WPF width does not
            return (CSRLWidthToWPFTextWidth(captionCSRLWidth) + SystemParameters.VerticalScrollBarWidth);
        }

        public static double WPFEditBoxWidthToCSRLWidth(double captionWPFEditBoxWidth)
        {
            //Camtasia width includes the scroll at the edge. WPF width does not
            return WPFTextWidthToCSRLWidth(captionWPFEditBoxWidth - SystemParameters.VerticalScrollBarWidth);
        }

        #endregion
    }
}
