/*
 * Runs every condition's Apply in array order, then their Recover, and reports whether all
 * recovered. A FatalConditionException from either phase makes the result false.
 */
using System;
using NeverTranslateNS;

namespace WPFCamtasia.StartupConditions
{
    public class ConditionVerifier
    {
        private readonly ConditionBase[] _conditions;

        public ConditionVerifier(ConditionBase[] conditions)
        {
            if (conditions == null)
            {
                throw new ArgumentNullException("conditions");
            }
            // An empty array is rejected, so Verify always has at least one condition to run.
            if (conditions.Length == 0)
            {
                throw new ArgumentException(NeverTranslateClass.NeverTranslate("There must be at least one condition"), "conditions");
            }
            _conditions = conditions;
        }

        private void ApplyAllConditions()
        {
            foreach (var conditionBase in _conditions)
            {
                conditionBase.Apply();
            }
        }

        private bool CompleteAllConditions()
        {
            var wasFullRecovery = true;
            foreach (var conditionBase in _conditions)
            {
                // && short-circuits: after the first false, later conditions' Recover is not
                // called.
                wasFullRecovery = wasFullRecovery && conditionBase.Recover();
            }
            return wasFullRecovery;
        }

        public bool Verify()
        {
            try
            {
                // All Apply calls finish before any Recover. Exceptions other than
                // FatalConditionException propagate to the caller.
                ApplyAllConditions();
                return CompleteAllConditions();
            }
            catch (FatalConditionException)
            {
                return false;
            }
        }
    }
}
