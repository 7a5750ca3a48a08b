/*
 * Starts a drag of a callout from an element whose DataContext is a CalloutViewModel. It marks the
 * main window view model as callout-dragging, disables panning for the drag, then re-enables
 * panning and records whether a drop target accepted the callout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPFCommonControls;
using WPFCamtasia.ViewModel;
using WPFCamtasia.FlowDocumentUtil;
using WPFCommonFiles.ViewModel;

namespace WPFCamtasia.AttachedBehaviors
{
    internal class CalloutStartDragDropBehavior: StartDragDropBehavior<FrameworkElement>
    {
        protected virtual CalloutViewModel CalloutVM
        {
            get
            {
                return this.AttachedElement.DataContext as CalloutViewModel;
            }
        }

        protected internal override void MouseDragDrop()
        {
            if (this.CalloutVM == null)
                return;

            this.MainWindowVM.IsCalloutDragging = true;
            this.MainWindowVM.CalloutDropped = false;

            // Disable panning
            this.MainWindowVM.DisablePanWhileDragging();

            // The payload starts with the CalloutDrag marker and the callout type; a returned
            // effect of None is recorded below as not dropped.
            var dropEffects = this.StartDragDrop("CalloutDrag*" +
                                                 this.CalloutVM.Type + NeverTranslateNS.NeverTranslateClass.NeverTranslate("*"));

            //Allow the pan zoom tab's pan functionality to be reenabled
            this.MainWindowVM.ReenablePanAfterDropping();

            this.MainWindowVM.CalloutDropped = dropEffects != DragDropEffects.None;
            this.MainWindowVM.IsCalloutDragging = false;
        }
    }
}
