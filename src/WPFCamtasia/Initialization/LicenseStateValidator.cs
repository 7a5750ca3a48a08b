using System;
using WPFCommonFiles.Interfaces;

namespace WPFCamtasia.Initialization
{
    /// <summary>
    /// Gives the licence state its chance to ask the user (sign in, limited access), then closes
    /// the editor through the licence state when it still refuses.
    /// </summary>
    public class LicenseStateValidator : ILicenseStateValidator
    {
        private readonly ILicenseState _licenseState;

        public LicenseStateValidator(ILicenseState licenseState)
        {
            _licenseState = licenseState ?? throw new ArgumentNullException(nameof(licenseState));
        }

        /// <summary>
        /// False when the licence refused and the editor is being closed.
        /// </summary>
        public bool ValidateRegistration()
        {
            _licenseState.ShowDialog();
            if (!_licenseState.ShouldExit())
                return true;

            _licenseState.CloseApp();
            return false;
        }
    }
}
