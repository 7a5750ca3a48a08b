using System;
using System.Diagnostics.CodeAnalysis;

namespace CamtasiaEditor.Startup
{
    /// <summary>
    /// Thrown to stop startup on purpose. StartupExceptionHandler catches it and returns false
    /// without showing any message.
    /// </summary>
    [ExcludeFromCodeCoverage] // No reason to cover the constructors
    public class StartupInterruptedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StartupInterruptedException"/> class.
        /// </summary>
        public StartupInterruptedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StartupInterruptedException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public StartupInterruptedException(string message)
            :base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StartupInterruptedException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The Exception that is the <see cref="Exception.InnerException" /> of the new exception. If the <paramref name="inner" /> parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public StartupInterruptedException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
