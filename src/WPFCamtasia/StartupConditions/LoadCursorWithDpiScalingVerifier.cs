using System.IO;

namespace WPFCamtasia.StartupConditions
{
    /// <summary>
    /// An implementation of <see cref="ILoadCursorWithDpiScalingVerifier"/> that dynamically checks for (pun intended) the presence of <see cref="Cursor.Cursor(Stream, bool)"/>.
    /// </summary>
    public class LoadCursorWithDpiScalingVerifier : ILoadCursorWithDpiScalingVerifier
    {
        public bool Verify()
        {
            // Reflection avoids a compile-time reference to the overload; null means the installed
            // runtime lacks it.
            return typeof(System.Windows.Input.Cursor).GetConstructor(new[] { typeof(Stream), typeof(bool) }) != null;
        }
    }
}
