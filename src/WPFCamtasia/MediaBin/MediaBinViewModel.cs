/*
 * Keeps Items in step with the engine's media bin through the gate's UpdateBinItem event. Adding
 * to the timeline and removing from the bin are sent to the gate, and an item leaves the list when
 * the gate reports its removal. The commands are built on first use, and NotifySelectionChanged
 * raises the three Can* properties they test. CleanUp detaches the handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel.Command;
using InteropDependencies.MediaBin;

namespace WPFCamtasia.MediaBin
{
    /// <summary>
    /// The project's media bin: one item for each medium the engine's media bin holds, added and
    /// removed as the engine reports it. Selection runs through the items themselves.
    /// </summary>
    public class MediaBinViewModel : BinViewModelBase<MediaSourceViewModel>, IMediaBinViewModel
    {
        /// <summary>
        /// Entries are lower case and include the dot, matching the lowered FileInfo.Extension.
        /// </summary>
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tif", ".tiff" };
        private static readonly string[] AudioExtensions = { ".mp3", ".wav", ".wma", ".m4a", ".aac" };

        /// <summary>
        /// May be null; then no updates arrive and no handler is attached.
        /// </summary>
        private readonly IMediaBinGate _mediaBinGate;
        /// <summary>
        /// Never decremented, so ItemAddedOrder keeps rising after removals: after three adds and
        /// two removals, the next item gets 4.
        /// </summary>
        private int _itemsAdded;
        private ICommand _addSelectedItemsToTimelineCommand;
        private ICommand _previewSelectedItemCommand;
        private ICommand _removeSelectedItemsCommand;

        public MediaBinViewModel(IEditorInterop editorInterop, IDragState dragState, ToolManager toolManager, EditorConfig config,
            IMainWindowCommandProvider mainWindowCommandProvider, IEnabledState enabledState)
            : base(editorInterop, dragState, toolManager)
        {
            _mediaBinGate = editorInterop.GetMediaBinGate();
            if (_mediaBinGate != null)
                _mediaBinGate.UpdateBinItem += BinItemUpdatedHandler;
        }

        public bool CanAddSelectedItemsToTimeline => SelectedItems.Any();

        public bool CanRemoveSelectedItems => SelectedItems.Any();

        /// <summary>
        /// Needs the base's single-item check and a file that existed when the item was added.
        /// </summary>
        public override bool CanPreviewSelectedItem => IsSingleItemSelected && SelectedItems[0].IsOnline;

        /// <summary>
        /// Each command is made at first read and reused; its CanExecute reads the property anew
        /// each time.
        /// </summary>
        public ICommand AddSelectedItemsToTimelineCommand => _addSelectedItemsToTimelineCommand ?? (_addSelectedItemsToTimelineCommand = new RelayCommand(AddSelectedToTimeline, () => CanAddSelectedItemsToTimeline));
        public ICommand PreviewSelectedItemCommand => _previewSelectedItemCommand ?? (_previewSelectedItemCommand = new RelayCommand(PreviewSelectedItem, () => CanPreviewSelectedItem));
        public ICommand RemoveSelectedItemsCommand => _removeSelectedItemsCommand ?? (_removeSelectedItemsCommand = new RelayCommand(RemoveSelectedItems, () => CanRemoveSelectedItems));

        private void BinItemUpdatedHandler(object sender, MediaBinItemEventArgs args)
        {
            // Paths match case-insensitively, so "C:\a.MP4" and "c:\A.mp4" are one item. An Add
            // for a known path and a Remove for an unknown one are ignored.
            var existing = Items.FirstOrDefault(item => item.ItemPath.Equals(args.Path, StringComparison.OrdinalIgnoreCase));
            if (args.UpdateType == BinItemUpdateType.Add && existing == null)
            {
                // A missing file gives an offline item with size 0 and an empty size text. A
                // 2048-byte file gives "2048 B", and ItemProperties holds the full path and that
                // text, each followed by a newline.
                var file = new FileInfo(args.Path);
                var size = file.Exists ? file.Length + " B" : string.Empty;
                Items.Add(new MediaSourceViewModel(this)
                {
                    ItemPath = args.Path,
                    ItemName = file.Name,
                    ItemType = ItemTypeFromExtension(file.Extension),
                    IsOnline = file.Exists,
                    ItemSize = file.Exists ? (ulong)file.Length : 0,
                    StrSize = size,
                    ItemProperties = file.FullName + Environment.NewLine + size + Environment.NewLine,
                    AddedDate = DateTime.Now,
                    ItemAddedOrder = ++_itemsAdded
                });
            }
            else if (args.UpdateType == BinItemUpdateType.Remove && existing != null)
            {
                Items.Remove(existing);
                // The removed item may have been selected, so the commands re-read the selection.
                NotifySelectionChanged();
            }
        }

        private static BinItemTypes ItemTypeFromExtension(string extension)
        {
            // ".JPG" becomes ".jpg" and is an image. Anything unlisted, including a file with no
            // extension, counts as video.
            extension = extension.ToLowerInvariant();
            if (ImageExtensions.Contains(extension))
                return BinItemTypes.Image;
            return AudioExtensions.Contains(extension) ? BinItemTypes.Audio : BinItemTypes.Video;
        }

        public override void AddSelectedToTimeline()
        {
            // All selected paths go in one call; the list changes only if the engine reports back.
            _mediaBinGate.AddMediaToTimeline(SelectedItems.Select(item => item.ItemPath).ToList());
        }

        public override void ExtractSelectedCamrecContents()
        {
        }

        public override void RemoveSelectedItems()
        {
            // An empty selection does nothing, and the preview stays open.
            var selectedPaths = SelectedItems.Select(item => item.ItemPath).ToArray();
            if (selectedPaths.Length == 0)
                return;

            // The preview is closed first, so it is not left showing a medium being removed.
            PreviewManager.PreviewInstance.ClosePreviewWindow();
            _mediaBinGate.RemoveMediaFromBin(selectedPaths);
        }

        public override void NotifySelectionChanged()
        {
            OnPropertyChanged(nameof(CanAddSelectedItemsToTimeline));
            OnPropertyChanged(nameof(CanPreviewSelectedItem));
            OnPropertyChanged(nameof(CanRemoveSelectedItems));
        }

        public override void PreviewSelectedItem()
        {
            // Takes the first selected item; the preview command allows this only when one item is
            // selected.
            var selected = SelectedItems.FirstOrDefault();
            if (selected != null)
            {
                // Passes the item's path and whether its type is Audio.
                PreviewManager.PreviewInstance.ShowPreviewWindow(selected.ItemPath, selected.ItemType == BinItemTypes.Audio, true);
            }
        }

        // The media bin has no folders to drop onto.
        public override void DropSelectedOntoItem(BinItemViewModel item)
        {
        }

        // Bin items are project media and are not renamed (BinItemViewModel.CanRename).
        public override void RequestRenameSelection(BinItemViewModel itemToRename, string newText)
        {
        }

        /// <summary>
        /// Full paths of the selected items, in selection order.
        /// </summary>
        public override List<string> GetSelectedItemFilePathsForDragAndDrop()
        {
            return SelectedItems.Select(item => item.ItemPath).ToList();
        }

        /// <summary>
        /// Without this, the gate's event keeps a reference to this view model.
        /// </summary>
        public void CleanUp()
        {
            if (_mediaBinGate != null)
                _mediaBinGate.UpdateBinItem -= BinItemUpdatedHandler;
        }
    }
}
