/*
 * Registers transitions with the add-ons library gate at startup by passing each transition's JSON
 * content from the transition manager, one transition at a time in the manager's order. Initialize
 * does all the work; the constructor only stores the two dependencies.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using WPFCommonFiles.Transitions.Data;
using InteropDependencies.Model;

namespace CamtasiaStudio.Initialization
{
    [ExcludeFromCodeCoverage]
    public class TransitionInitializer : ISyncStartupInitializer
    {
        private readonly ITransitionManager _transitionManager;
        private readonly IAddOnsLibraryGate _addOnsLibraryGate;

        public TransitionInitializer(ITransitionManager transitionManager, IAddOnsLibraryGate addOnsLibraryGate)
        {
            // Both dependencies are required, so a null argument fails at construction rather than
            // during Initialize.
            _transitionManager = transitionManager ?? throw new ArgumentNullException(nameof(transitionManager));
            _addOnsLibraryGate = addOnsLibraryGate ?? throw new ArgumentNullException(nameof(addOnsLibraryGate));
        }

        public void Initialize()
        {
            foreach (var transition in _transitionManager.Transitions)
            {
                // Transitions with null or empty JSON are skipped and never passed to
                // RegisterAddOn.
                if (!string.IsNullOrEmpty(transition.JsonContent))
                {
                    _addOnsLibraryGate.RegisterAddOn(transition.JsonContent);
                }
            }
        }

        /// <summary>
        /// Reports false, so this initializer does not ask to run before the launcher.
        /// </summary>
        public bool ShouldInitializeBeforeLauncher => false;
    }
}
