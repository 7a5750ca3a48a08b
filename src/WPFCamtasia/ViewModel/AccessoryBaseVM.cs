namespace WPFCamtasia.ViewModel
{
    using System;
    using WPFCamtasia.DataTypes;
    using WPFCommonViewModel.ViewModel;

    /// <summary>
    /// An accessory can be a menu item or a button in a button group
    /// </summary>
    public class AccessoryBaseVM : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Change notifications name each property by string, so renaming a property means updating
        /// its SetProperty call, or bindings stop refreshing.
        /// </summary>
        private AccessoryType _accessoryType;
        private String _presetName;
        #endregion

        /// <summary>
        /// The type of accessory
        /// </summary>
        public AccessoryType AccessoryType
        {
            get
            {
                return _accessoryType;
            }
            set
            {
                SetProperty(ref _accessoryType, value, "AccessoryType");
            }
        }

        /// <summary>
        /// The token used to get a configuration preset for this accessory
        /// </summary>
        public String PresetName
        {
            get
            {
                return _presetName;
            }
            set
            {
                SetProperty(ref _presetName, value, "PresetName");
            }
        }
    }
}
