/*
 * Reports true only when the WPF Cursor type has a public constructor taking a Stream and a bool.
 */
using System.IO;
using SharedManagedTypes;
using System.Windows.Input;

namespace CamtasiaEditor.StartupConditions;

public class LoadCursorWithDpiScalingVerifier : ILoadCursorWithDpiScalingVerifier
{
    public bool Verify()
    {
        return typeof(Cursor).GetConstructor(new[] { typeof(Stream), typeof(bool) }) != null;
    }
}
