/*
 * Checks the order in which a condition verifier applies startup conditions and asks them to
 * recover. The recording conditions write every Apply and Recover call into one shared list, so
 * each test can assert the exact order. The tests cover: all Apply calls coming before any
 * Recover, stopping at the first refused recovery, returning false when Apply throws the fatal
 * exception, and refusing an empty list.
 */
using System.Collections.Generic;
using CamtasiaEditor.StartupConditions;
using Xunit;

namespace Editor.Tests
{
    public class StartupConditionsTests
    {
        /// <summary>
        /// Apply throws FatalConditionException only when built as fatal. Recover returns whatever
        /// answer the condition was given.
        /// </summary>
        private class RecordingCondition : ConditionBase
        {
            private readonly string _name;
            private readonly List<string> _log;
            private readonly bool _recovers;
            private readonly bool _fatal;

            public RecordingCondition(string name, List<string> log, bool recovers = true, bool fatal = false)
            {
                _name = name;
                _log = log;
                _recovers = recovers;
                _fatal = fatal;
            }

            public override void Apply()
            {
                _log.Add("apply " + _name);
                if (_fatal)
                    throw new FatalConditionException(_name);
            }

            public override bool Recover()
            {
                _log.Add("recover " + _name);
                return _recovers;
            }
        }

        [Fact]
        public void Verify_applies_every_condition_before_recovering_any()
        {
            var log = new List<string>();
            var verifier = new ConditionVerifier(new ConditionBase[] { new RecordingCondition("a", log), new RecordingCondition("b", log) });

            Assert.True(verifier.Verify());
            Assert.Equal(new[] { "apply a", "apply b", "recover a", "recover b" }, log);
        }

        [Fact]
        public void Verify_stops_at_the_first_refused_recovery()
        {
            var log = new List<string>();
            var verifier = new ConditionVerifier(new ConditionBase[]
            {
                new RecordingCondition("a", log, recovers: false), new RecordingCondition("b", log)
            });

            Assert.False(verifier.Verify());
            // Condition a refuses, so b is never asked to recover.
            Assert.DoesNotContain("recover b", log);
        }

        [Fact]
        public void Verify_answers_false_for_a_fatal_condition()
        {
            var log = new List<string>();
            var verifier = new ConditionVerifier(new ConditionBase[]
            {
                new RecordingCondition("a", log, fatal: true), new RecordingCondition("b", log)
            });

            Assert.False(verifier.Verify());
            // The fatal exception stops Verify at once: b is never applied, and a is never asked
            // to recover.
            Assert.Equal(new[] { "apply a" }, log);
        }

        [Fact]
        public void A_verifier_needs_at_least_one_condition()
        {
            Assert.Throws<System.ArgumentException>(() => new ConditionVerifier(new ConditionBase[0]));
        }
    }
}
