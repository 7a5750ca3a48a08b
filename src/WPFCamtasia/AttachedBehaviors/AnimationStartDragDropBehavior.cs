/*
 * Runs a drag of a canned animation. For the drag's duration it publishes the dragged animation
 * type and the drag flags on the main view model, and afterwards records whether the drop was
 * accepted.
 */
using System.Windows;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Helpers;
using DragDropEffects = System.Windows.DragDropEffects;

namespace WPFCamtasia.AttachedBehaviors
{
    class AnimationStartDragDropBehavior : StartDragDropBehavior<FrameworkElement>
    {
        #region Protected Methods

        protected internal override void MouseDragDrop()
        {
            if (MainWindowVM == null) return;

            MainWindowVM.DragCannedAnimationType = CannedAnimationTypeHelper.AnimationTypeFromString(DragContext);
            MainWindowVM.IsAnimationDragging = true;
            MainWindowVM.AnimationDropped = false;
            var eDrag = StartDragDrop("AnimationDrag*");
            // These are reset only after StartDragDrop returns, and the drop result comes from the
            // effect it returned.
            MainWindowVM.DragCannedAnimationType = CannedAnimationType.None;
            MainWindowVM.AnimationDropped = eDrag != DragDropEffects.None;
            MainWindowVM.IsAnimationDragging = false;
        }

        #endregion
    }
}
