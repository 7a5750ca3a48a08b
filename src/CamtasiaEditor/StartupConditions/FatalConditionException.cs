namespace CamtasiaEditor.StartupConditions;

/// <summary>
/// Fatal exception that prevents the application from starting. This exception will terminate the application.
/// <see cref="ConditionVerifier.Verify"/> will return false if this exception is thrown by a startup condition.
/// </summary>
public class FatalConditionException : System.Exception
{
    /// <summary>
    /// Parameterless form for callers that have no message to give.
    /// </summary>
    public FatalConditionException() {}

    /// <summary>
    /// Creates a new exception.
    /// </summary>
    /// <param name="message">Message that describes the error.</param>
    public FatalConditionException(string message) : base(message) {}

    /// <summary>
    /// Creates a new exception.
    /// </summary>
    /// <param name="message">Message that describes the error.</param>
    /// <param name="inner">The exception that is the cause of the current exception.</param>
    public FatalConditionException(string message, System.Exception inner) : base(message, inner) {}
}
