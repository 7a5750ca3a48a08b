using System.Windows;

namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// What the preference tabs ask of the dialog that hosts them.
    /// </summary>
    public interface IPreferencesDialog
    {
        string OpenBrowseForFolder(Window parent, string initialFolder);
    }
}
