/*
 * Reads the editing-state setting from the general config and tells the editing-state signaller
 * which of the three editing modes is on. It runs after the launcher with no declared dependency.
 */
using System;
using InteropDependencies.DeploymentTool;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.EditingState;

namespace CamtasiaEditor.Initialization
{
    public class TimelineParameterInitializer : ISyncStartupInitializer
    {
        private readonly IEditorConfig _editorConfig;
        private readonly IDeploymentSwitchGate _deploymentSwitchGate;
        private readonly IEditingStateSignaller _editingStateSignaller;

        public TimelineParameterInitializer(IEditorConfig editorConfig, IDeploymentSwitchGate deploymentSwitchGate, IEditingStateSignaller editingStateSignaller)
        {
            _editorConfig = editorConfig ?? throw new ArgumentNullException(nameof(editorConfig));
            _deploymentSwitchGate = deploymentSwitchGate ?? throw new ArgumentNullException(nameof(deploymentSwitchGate));
            _editingStateSignaller = editingStateSignaller ?? throw new ArgumentNullException(nameof(editingStateSignaller));
        }

        public bool ShouldInitializeBeforeLauncher => false;

        public void Initialize()
        {
            // Each flag compares the same ShowEditingState value with a different mode, so at most
            // one of the three is true.
            bool isParameterEditingAllowed = _editorConfig.GeneralConfig.ShowEditingState.Equals(ParameterEditingType.ParameterEditing);
            // Quiz editing also needs the deployment switch to allow quizzing features; with the
            // switch off, this flag is false even when the setting is QuizEditing.
            bool isParameterEditingEnabled = _deploymentSwitchGate.ShouldShowQuizzingFeatures() && _editorConfig.GeneralConfig.ShowEditingState.Equals(ParameterEditingType.QuizEditing);
            bool isGraphicEditingEnabled = _editorConfig.GeneralConfig.ShowEditingState.Equals(ParameterEditingType.GraphicEditing);
            _editingStateSignaller.SetIsParameterEditing(isParameterEditingAllowed, isParameterEditingEnabled, isGraphicEditingEnabled);
        }
    }
}
