/*
 * Thrown by HotkeyValidator when a key gesture matches its blacklist; the constructors only pass a
 * message, an inner exception or serialization data on to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace WPFCamtasia.Helpers
{
    [Serializable]
    public class DangerousHotkeyException : Exception
    {
        public DangerousHotkeyException()
        {
        }

        public DangerousHotkeyException(string message) : base(message)
        {
        }

        public DangerousHotkeyException(string message, Exception inner) : base(message, inner)
        {
        }

        protected DangerousHotkeyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
