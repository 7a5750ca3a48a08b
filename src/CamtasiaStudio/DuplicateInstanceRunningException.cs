/*
 * Exception type that carries only a message and an optional inner exception. It adds no state and
 * just forwards Exception's standard constructors.
 */
using System;
using System.Runtime.Serialization;

namespace CamtasiaStudio
{
    [Serializable]
    public class DuplicateInstanceRunningException : Exception
    {
        public DuplicateInstanceRunningException()
        {
        }

        public DuplicateInstanceRunningException(string message) : base(message)
        {
        }

        public DuplicateInstanceRunningException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Protected so that only the serialization runtime and subclasses use it to restore the
        /// exception.
        /// </summary>
        protected DuplicateInstanceRunningException(SerializationInfo serializationInfo,
            StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }
    }
}
