namespace WPFCamtasia.Initialization
{
    /// <summary>
    /// Checks the licence when the editor starts; a refused licence closes the editor.
    /// </summary>
    public interface ILicenseStateValidator
    {
        bool ValidateRegistration();
    }
}
