namespace WPFCamtasia.StartupConditions
{
    /// <summary>
    /// An interface for a class that checks for the presence of <see cref="Cursor.Cursor(Stream, bool)"/>.
    /// </summary>
    public interface ILoadCursorWithDpiScalingVerifier
    {
        /// <summary>
        /// Checks to see whether the <see cref="Cursor.Cursor(Stream, bool)"/> method is available.
        /// </summary>
        /// <returns><code>true</code> if <see cref="Cursor.Cursor(Stream, bool)"/> is available; <code>false</code> if not.</returns>
        bool Verify();
    }
}
