/*
 * Checks at startup whether localized resources can be read by requesting one known string, and
 * records a FileNotFoundException as failure. Apply must run before Recover, which only reports
 * the stored outcome.
 */
using System.IO;
using WPFCommonFiles;
using WPFCommonFiles.Dialogs;

namespace WPFCamtasia.StartupConditions
{
    public class LoadResourceCondition : ConditionBase
    {
        private readonly string _cultureName;
        private readonly IResourceReader _resourceManager;
        private readonly IMessageBox _messageBox;
        private bool _resourceAssemblyLoadSucceeded;

        public LoadResourceCondition(string cultureName, IResourceReader resourceManager, IMessageBox messageBox)
        {
            _cultureName = cultureName;
            _resourceManager = resourceManager;
            _messageBox = messageBox;
        }

        public override void Apply()
        {
            try
            {
                // Set before the read so that a read which does not throw leaves it true.
                _resourceAssemblyLoadSucceeded = true;
                // The returned string is discarded; the call only serves as a probe.
                _resourceManager.GetString("IDS_Title_Camtasia");
            }
            catch (FileNotFoundException)
            {
                _resourceAssemblyLoadSucceeded = false;
            }
        }

        public override bool Recover()
        {
            // False if Apply has not run, since the field defaults to false.
            return _resourceAssemblyLoadSucceeded;
        }
    }
}
