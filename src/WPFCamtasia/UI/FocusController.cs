using System.Windows;
using System.Windows.Input;

namespace WPFCamtasia.UI
{
    public static class FocusController
    {
        /// <summary>
        /// True when focus sits in a focus scope of its own (a menu, tool bar or popup),
        /// not in the window's scope that the canvas shares.
        /// </summary>
        public static bool HasHigherFocusScopeThanCanvas(IInputElement focusedElement)
        {
            if (!(focusedElement is DependencyObject element))
                return false;
            var scope = FocusManager.GetFocusScope(element);
            return scope != null && !(scope is Window);
        }
    }
}
