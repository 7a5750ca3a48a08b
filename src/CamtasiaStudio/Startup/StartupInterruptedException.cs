/*
 * An exception with the three standard constructors; StartupExceptionHandler treats it as a silent
 * startup failure and returns false without a message.
 */
using CamtasiaStudio.Initialization;
using System;
using System.Diagnostics.CodeAnalysis;

namespace CamtasiaStudio.Startup
{
  [ExcludeFromCodeCoverage]
  public class StartupInterruptedException : Exception
  {
    public StartupInterruptedException()
    {
    }

    public StartupInterruptedException(string message)
      : base(message)
    {
    }

    public StartupInterruptedException(string message, Exception inner)
      : base(message, inner)
    {
    }
  }
}
