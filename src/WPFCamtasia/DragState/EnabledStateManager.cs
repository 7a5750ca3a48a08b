using System;
using System.Collections.Generic;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;

namespace WPFCamtasia.DragState
{
    /// <summary>
    /// Keeps which parts of the editor are disabled. While everything is disabled (a caption sync)
    /// or the record tab's UI is (a narration recording), playback controls, drag and drop and the
    /// main window's key bindings are off. Disabling the caption edit lock leaves them on.
    /// </summary>
    public class EnabledStateManager : IEnabledState
    {
        private readonly HashSet<EnabledStateElement> _disabledElements = new HashSet<EnabledStateElement>();

        public event EventHandler EnabledStateChanged;

        public bool ArePlaybackControlsEnabled => IsEditorEnabled;

        public bool IsDragDropEnabled => IsEditorEnabled;

        public bool MainWindowKeyBindingsEnabled => IsEditorEnabled;

        private bool IsEditorEnabled => !_disabledElements.Contains(EnabledStateElement.Everything)
                                        && !_disabledElements.Contains(EnabledStateElement.RecordTabUI);

        public void Disable(EnabledStateElement element)
        {
            if (_disabledElements.Add(element))
                EnabledStateChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Enable(EnabledStateElement element)
        {
            if (_disabledElements.Remove(element))
                EnabledStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
