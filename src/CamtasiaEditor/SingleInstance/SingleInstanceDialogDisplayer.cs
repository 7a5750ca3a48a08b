/*
 * Shows a blocking error message box titled Camtasia Editor, with a localized message that has the
 * product name filled in, for when the first instance cannot be communicated with.
 */
using System.Windows;
using WPFSharedFiles.SingleInstance;
using WPFElementsRes.Properties;
using SharedManagedTypes;

namespace CamtasiaEditor.SingleInstance;

public class SingleInstanceDialogDisplayer : ISingleInstanceDialogDisplayer
{
    public void ShowUnableToCommunicateWithFirstInstanceMessage()
    {
        string message = string.Format(Resources.IDS_Unable_Communicate_FirstInstance, "Camtasia Editor");
        MessageBox.Show(message, "Camtasia Editor", MessageBoxButton.OK, MessageBoxImage.Error);
    }
}
