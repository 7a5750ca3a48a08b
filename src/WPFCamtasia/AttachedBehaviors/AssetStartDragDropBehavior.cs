using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFCommonControls;
using WPFCamtasia.ViewModel;
using WPFCamtasia.AttachedBehaviors;

namespace WPFCamtasia.AttachedBehaviors
{
    internal class AssetStartDragDropBehavior: StartDragDropBehavior<FrameworkElement>
    {
        protected virtual AssetViewModel AssetVM
        {
            get
            {
                return this.AttachedElement.DataContext as AssetViewModel;
            }
        }

        /// <summary>
        /// Builds the payload "marker*path1*path2" that drop targets split on '*', then runs the
        /// drag.
        /// </summary>
        protected internal override void MouseDragDrop()
        {
            // No drag starts while the asset is being renamed.
            if (AssetVM == null ||
                AssetVM.IsRenaming)  //Avoid Bugs in the Rename editor, should
                return;              //handle cancellation otherwise (i.d red error boundary)

            //START with a special unique string to recognize this
            //as an item that we can drop back into the LIBRARY
            String items = "CAMTASIA_STUDIO_LIBRARY_ASSET_FORMAT";

            // composite all the selected item paths into one giant path for dragging and dropping 
            // this string of multiple-items-on-format gets broken down when it hits the 
            // droptarget
            foreach (var item in AssetVM.SelectionState.GetSelectedItemFilePathsForDragAndDrop())
                items += NeverTranslateNS.NeverTranslateClass.NeverTranslate("*") + item;


            //END if there are no valid dragsource paths
            if (items.Equals("CAMTASIA_STUDIO_LIBRARY_ASSET_FORMAT"))
                return;

            //Drag and Drop removes focus from the file library treeview
            //so set that we are dragging so we can re-add it afterward
            this.MainWindowVM.IsAssetDragging = true;
            // Reset before the drag so a cancelled drag reads false.
            this.MainWindowVM.AssetDropped = false;

            // Panning stays disabled for the whole drag and is re-enabled once the drag returns.
            this.MainWindowVM.DisablePanWhileDragging();
            // The flags below are set only after this returns, so they describe the finished drag.
            var dropEffects   = this.StartDragDrop(items);
            
            //Allow the pan zoom tab's pan functionality to be reenabled
            this.MainWindowVM.ReenablePanAfterDropping();

            //Remember if we dropped it or not so we don't stay dragging
            this.MainWindowVM.AssetDropped = dropEffects != DragDropEffects.None;
            this.MainWindowVM.IsAssetDragging = false;
        }
    }
}
