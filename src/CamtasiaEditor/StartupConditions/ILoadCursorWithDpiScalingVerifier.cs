/*
 * Runs a startup check and reports its outcome as a single boolean.
 */
namespace CamtasiaEditor.StartupConditions
{
    public interface ILoadCursorWithDpiScalingVerifier
    {
        bool Verify();
    }
}
