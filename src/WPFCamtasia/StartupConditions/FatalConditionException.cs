/*
 * Exception type that ConditionVerifier.Verify catches and turns into a false result. Its
 * constructors only forward to Exception, including the serialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace WPFCamtasia.StartupConditions
{
    [Serializable]
    public class FatalConditionException : Exception
    {
        public FatalConditionException() { }

        public FatalConditionException(string message) : base(message) { }

        public FatalConditionException(string message, Exception inner)
            : base(message, inner) { }

        protected FatalConditionException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
