/*
 * Exception signalling that an application initialization condition failed its check. It adds no
 * state of its own and offers only Exception's standard constructors.
 */
using System;
using System.Runtime.Serialization;

namespace CamtasiaStudio
{
    [Serializable]
    public class AppInitializationConditionVerificationFailedException : Exception
    {
        #region Constructor

        public AppInitializationConditionVerificationFailedException()
        {
        }

        public AppInitializationConditionVerificationFailedException(string message) : base(message)
        {
        }

        public AppInitializationConditionVerificationFailedException(string message, Exception inner) : base(message,
            inner)
        {
        }

        /// <summary>
        /// The runtime's serialization calls this, together with the Serializable attribute, to
        /// rebuild the exception from stored data.
        /// </summary>
        protected AppInitializationConditionVerificationFailedException(SerializationInfo serializationInfo,
            StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }

        #endregion
    }
}
