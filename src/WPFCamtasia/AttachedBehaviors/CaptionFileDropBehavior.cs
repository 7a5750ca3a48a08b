/*
 * Lets the user drop caption files onto an element whose DataContext is a CaptionsViewModel.
 * DragEnter filters the dragged paths by caption extension and decides once whether the drag is
 * valid. DragOver and Drop rely on that cached decision and file list, and Drop imports each kept
 * file through the view model. The view model's IsDraggingValidFile flag is raised on a valid
 * enter and cleared on leave or drop.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using WPFCamtasia.CaptionUI;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.Helpers;

namespace WPFCamtasia.AttachedBehaviors
{
    public class CaptionFileDropBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Paths kept from the last DragEnter; Drop imports these rather than reading the dropped
        /// data again.
        /// </summary>
        private List<string> _ValidCaptionFiles = new List<string>();

        /// <summary>
        /// Set only in DragEnter, and DragOver and Drop both act on this cached value.
        /// </summary>
        private bool _IsValidCaptionDrag;

        protected override void OnAttached()
        {            
            AssociatedObject.DragEnter += OnDragEnter;
            AssociatedObject.DragOver += OnDragOver;
            AssociatedObject.DragLeave += OnDragLeave;
            AssociatedObject.Drop += OnDrop;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.DragEnter -= OnDragEnter;
            AssociatedObject.DragOver -= OnDragOver;
            AssociatedObject.DragLeave -= OnDragLeave;
            AssociatedObject.Drop -= OnDrop;           
        }

        private CaptionsViewModel CaptionsVM
        {
            get
            {
                return AssociatedObject.DataContext as CaptionsViewModel;
            }
        }

        private void OnDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data == null || !e.Data.GetDataPresent(DataFormats.FileDrop))
                return;
            
            var files = e.Data.GetData(DataFormats.FileDrop) as string[];

            if (files == null) return;

            //If there are multiple valid files in the drag operation, only import the valid ones

            _ValidCaptionFiles = files.Where(file => DragHelper.IsValidCaptionFileExtension(file)).ToList();
            // The drag is valid only when DragHelper accepts it as an explorer drag and at least
            // one file has a caption extension; otherwise the event is left unhandled.
            _IsValidCaptionDrag = DragHelper.IsValidExplorerDrag(AssociatedObject) && _ValidCaptionFiles.Any();

            if (_IsValidCaptionDrag)
            {
                CaptionsVM.IsDraggingValidFile = true;
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
            }
        }

        /// <summary>
        /// We must inform the source we found 
        /// a valid drop target (Handled = true)
        /// </summary>
        private void OnDragOver(object sender, DragEventArgs e)
        {
            if (_IsValidCaptionDrag)
            {
                e.Handled = true;
            }
        }

        private void OnDragLeave(object sender, DragEventArgs e)
        {
            // The file list is cleared here, while _IsValidCaptionDrag keeps its value until the
            // next DragEnter recomputes it.
            CaptionsVM.IsDraggingValidFile = false;
            _ValidCaptionFiles.Clear();
        }

        private void OnDrop(object sender, DragEventArgs e)
        {
            CaptionsVM.IsDraggingValidFile = false;
            // The flag is cleared before this check, so the highlight ends even for rejected
            // drops.
            if (!_IsValidCaptionDrag) return;

            foreach (string validCaptionFile in _ValidCaptionFiles)
            {
                CaptionsVM.ImportCaptionsFromFile(validCaptionFile);
            }

            e.Handled = true;
            _ValidCaptionFiles.Clear();
        }
    }
}
