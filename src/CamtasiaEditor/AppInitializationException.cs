/*
 * Defines the exception type raised when application initialization fails, with the three standard
 * exception constructors passing their arguments to the base class.
 */
using System;

namespace CamtasiaEditor
{
    /// <summary>
    /// Exception thrown when application initialization fails.
    /// </summary>
    public class AppInitializationException : Exception
    {
        public AppInitializationException() : base() { }
        public AppInitializationException(string message) : base(message) { }
        public AppInitializationException(string message, Exception inner) : base(message, inner) { }
    }
}
