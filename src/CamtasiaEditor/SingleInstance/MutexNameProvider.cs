/*
 * Returns the same constant mutex name on every call, taken from the editor's edition constants.
 */
using SharedManagedTypes;
using WPFSharedFiles.SingleInstance;

namespace CamtasiaEditor.SingleInstance;

public class MutexNameProvider : IMutexNameProvider
{
    public string GetMutexName()
    {
        return EditionConstantsCS.ProductSingleInstanceMutexes.EDITOR_INSTANCE_MUTEX;
    }
}
