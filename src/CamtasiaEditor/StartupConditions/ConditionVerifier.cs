/*
 * Runs a fixed, non-empty set of startup conditions in two passes, calling every Apply first and
 * then each Recover, and returns whether startup may proceed.
 */
using NeverTranslateNS;

namespace CamtasiaEditor.StartupConditions;

public class ConditionVerifier
{
    private readonly ConditionBase[] _conditions;

    public ConditionVerifier(ConditionBase[] conditions)
    {
        if (conditions == null)
        {
            throw new System.ArgumentNullException(nameof(conditions));
        }

        if (conditions.Length == 0)
        {
            throw new System.ArgumentException(NeverTranslateClass.NeverTranslate("There must be at least one condition"), nameof(conditions));
        }

        _conditions = conditions;
    }

    private void ApplyAllConditions()
    {
        foreach (ConditionBase conditionBase in _conditions)
        {
            conditionBase.Apply();
        }
    }

    private bool CompleteAllConditions()
    {
        bool success = true;
        foreach (ConditionBase conditionBase in _conditions)
        {
            // This short-circuits: after the first false, later Recover calls are skipped, so
            // their prompts are never shown.
            success = success && conditionBase.Recover();
        }
        return success;
    }

    public bool Verify()
    {
        // A FatalConditionException from any Apply or Recover becomes false, while other
        // exceptions propagate to the caller.
        try
        {
            ApplyAllConditions();
            return CompleteAllConditions();
        }
        catch (FatalConditionException)
        {
            // We can't run because of a fatal condition. Just quit
            return false;
        }
    }
}
