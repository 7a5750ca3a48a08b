namespace WPFCamtasia.ViewModel
{
    using System;

    /// <summary>
    /// View model for an accessory menu item or a menu separator
    /// </summary>
    public class AccessoryMenuItem:AccessoryBaseVM
    {
        #region Fields
        /// <summary>
        /// Label raises change notification. IsSeparator is a plain auto-property, so changes to it
        /// after binding are not seen.
        /// </summary>
        private string _label;
        #endregion

        /// <summary>
        /// True if this is a menu separator rather than a menu item.
        /// </summary>
        public Boolean IsSeparator { set; get; }

        /// <summary>
        /// The label to be displayed by the menu item.
        /// </summary>
        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                SetProperty(ref _label, value, "Label");
            }
        }
    }
}
