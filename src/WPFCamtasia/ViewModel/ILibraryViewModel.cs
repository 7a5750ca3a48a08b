using System.Collections.Generic;

namespace WPFCamtasia.Library
{
    /// <summary>
    /// What the start-up registers LibraryViewModel under.
    /// </summary>
    public interface ILibraryViewModel
    {
        void CreateAssetFromFiles(List<string> fileNames);
    }
}
