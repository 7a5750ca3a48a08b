using WPFCommonFiles.Interfaces;

namespace WPFCamtasia.Analytics
{
    /// <summary>
    /// The editor's tooltips, with the hotkey that does the same thing.
    /// </summary>
    public class ToolTipManager : IToolTipProvider
    {
        /// <summary>
        /// "Split (S)": the hotkey follows the tooltip in brackets when there is one.
        /// </summary>
        public string CombineWithHotkey(string toolTip, string hotkey)
            => string.IsNullOrEmpty(hotkey) ? toolTip : toolTip + " (" + hotkey + ")";
    }
}
