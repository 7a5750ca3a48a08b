namespace CamtasiaEditor.StartupConditions;

/// <summary>
///     Represents a condition that must be verified before the program is able to start.
/// </summary>
public abstract class ConditionBase
{
    /// <summary>
    ///     Determines whether the condition is met.
    /// </summary>
    public abstract void Apply();

    /// <summary>
    ///     Based on <see cref="Apply()"/>, determines whether to commit the condition.
    ///     If the condition requires a complex recovery, this is the place for that recovery.
    ///     Be sure to mention what to do if an exception is thrown.
    /// </summary>
    /// <returns>
    ///     True is committing is successful, otherwise false.
    /// </returns>
    public virtual bool Recover()
    {
        // Conditions that need no recovery step accept by default.
        return true;
    }
}
