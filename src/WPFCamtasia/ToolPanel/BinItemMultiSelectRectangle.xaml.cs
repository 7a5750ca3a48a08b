/*
 * Implements rubber-band selection of bin items. When SelectionIsOpen turns true, StartSelection
 * snapshots the current selection, clearing it first unless the multiple-selection key check
 * passes. Each call to MultiSelectRectSizeChanged then clips the SelectionLeft/Top/Width/Height
 * rectangle to BinContainer and collects the items under it. It finds them either by walking the
 * visual tree for AssetViewModel elements or with FindElementsInHostCoordinates filtered to
 * BinItemViewModel contexts, then flips their IsSelected against the snapshot. Items that left the
 * rectangle since the last update are restored. Turning SelectionIsOpen false ends the drag, so
 * StartSelection must precede any update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WPFCamtasia.ViewModel;
using WPFCommonControls.ExtensionMethods;
using WPFCommonFiles.ViewModel;
using WPFTimeline;

namespace WPFCamtasia.ToolPanel
{
    public partial class BinItemMultiSelectRectangle
    {
        /// <summary>
        /// Gates ChangeSelectionArea so updates only happen between StartSelection and
        /// EndSelection; it also keeps _originalSelection from being read before StartSelection has
        /// set it.
        /// </summary>
        private bool _dragging;
        /// <summary>
        /// Items found under the rectangle on the previous update, or null when none were;
        /// HandleMediaPreviouslyWithinBounds uses it to restore items the rectangle no longer
        /// covers.
        /// </summary>
        private IEnumerable<BinItemViewModel> _lastMediaWithinRectangle;
        /// <summary>
        /// Selection as it stood when the drag began; items under the rectangle are inverted
        /// against it rather than simply selected.
        /// </summary>
        private IEnumerable<BinItemViewModel> _originalSelection;
        

        #region - Dependency Properties - ################################################

        public static readonly DependencyProperty MultiSelectRectangleManagerProperty =
            DependencyProperty.Register("MultiSelectRectangleManager", typeof(MultiSelectRectangleManagerBase), typeof
                (BinItemMultiSelectRectangle), new PropertyMetadata(null));

        public MultiSelectRectangleManagerBase MultiSelectRectangleManager
        {
            get { return (MultiSelectRectangleManagerBase) GetValue(MultiSelectRectangleManagerProperty); }
            set { SetValue(MultiSelectRectangleManagerProperty, value); }
        }

        public static readonly DependencyProperty BinContainerProperty = DependencyProperty.Register("BinContainer",
                                                                                                     typeof(
                                                                                                         FrameworkElement
                                                                                                         ),
                                                                                                     typeof(
                                                                                                         BinItemMultiSelectRectangle
                                                                                                         ),
                                                                                                     new
                                                                                                         PropertyMetadata
                                                                                                         (null));

        public FrameworkElement BinContainer
        {
            get { return (FrameworkElement) GetValue(BinContainerProperty); }
            set { SetValue(BinContainerProperty, value); }
        }

        /// <summary>
        /// The change callback makes this property the start/stop switch for a drag: true runs
        /// StartSelection, false runs EndSelection.
        /// </summary>
        public static readonly DependencyProperty SelectionIsOpenProperty = DependencyProperty.Register("SelectionIsOpen"
                                                                                              , typeof(bool),
                                                                                              typeof
                                                                                                  (BinItemMultiSelectRectangle
                                                                                                  ),
                                                                                              new PropertyMetadata(
                                                                                                  false,
                                                                                                  OnSelectionIsOpenChanged
                                                                                                  ));

        public bool SelectionIsOpen
        {
            get { return (bool) GetValue(SelectionIsOpenProperty); }
            set { SetValue(SelectionIsOpenProperty, value); }
        }

        private static void OnSelectionIsOpenChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var multiSelectRectangle = (BinItemMultiSelectRectangle) sender;

            if ((bool) e.NewValue)
            {
                multiSelectRectangle.StartSelection();
            }
            else
            {
                multiSelectRectangle.EndSelection();
            }
        }

        public static readonly DependencyProperty SelectionTopProperty = DependencyProperty.Register("SelectionTop",
                                                                                                     typeof (double),
                                                                                                     typeof
                                                                                                         (
                                                                                                         BinItemMultiSelectRectangle
                                                                                                         ),
                                                                                                     new
                                                                                                         PropertyMetadata
                                                                                                         (0.0));

        public double SelectionTop
        {
            get { return (double) GetValue(SelectionTopProperty); }
            set { SetValue(SelectionTopProperty, value); }
        }

        public static readonly DependencyProperty SelectionLeftProperty = DependencyProperty.Register("SelectionLeft",
                                                                                                      typeof (double),
                                                                                                      typeof
                                                                                                          (
                                                                                                          BinItemMultiSelectRectangle
                                                                                                          ),
                                                                                                      new
                                                                                                          PropertyMetadata
                                                                                                          (0.0));

        public double SelectionLeft
        {
            get { return (double) GetValue(SelectionLeftProperty); }
            set { SetValue(SelectionLeftProperty, value); }
        }

        public static readonly DependencyProperty SelectionWidthProperty = DependencyProperty.Register(
            "SelectionWidth", typeof (double), typeof (BinItemMultiSelectRectangle), new PropertyMetadata(0.0));

        public double SelectionWidth
        {
            get { return (double) GetValue(SelectionWidthProperty); }
            set { SetValue(SelectionWidthProperty, value); }
        }

        public static readonly DependencyProperty SelectionHeightProperty = DependencyProperty.Register(
            "SelectionHeight", typeof (double), typeof (BinItemMultiSelectRectangle), new PropertyMetadata(0.0));

        public double SelectionHeight
        {
            get { return (double) GetValue(SelectionHeightProperty); }
            set { SetValue(SelectionHeightProperty, value); }
        }

        public static readonly DependencyProperty IsAssetLibraryTreeProperty =
            DependencyProperty.Register("IsAssetLibraryTree", typeof (bool), typeof (BinItemMultiSelectRectangle),
                                        new PropertyMetadata(false));

        public bool IsAssetLibraryTree
        {
            get { return (bool) GetValue(IsAssetLibraryTreeProperty); }
            set { SetValue(IsAssetLibraryTreeProperty, value); }
        }
        #endregion
        /// <summary>
        /// The selection model is the BinContainer's DataContext, read through an "as" cast each
        /// time it is needed.
        /// </summary>
        private ISelectionState SelectionState
        {
            get { return BinContainer.DataContext as ISelectionState; }
        }
        
        public BinItemMultiSelectRectangle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every time this handler fires, the selection is recomputed from the current rectangle
        /// values.
        /// </summary>
        private void MultiSelectRectSizeChanged(object sender, EventArgs e)
        {
            ChangeSelectionArea();
        }

        private void StartSelection()
        {
            if (MultiSelectRectangleManager == null || BinContainer == null)
            {
                return;
            }

            // Without the multiple-selection key, a new drag replaces the existing selection
            // instead of adding to it.
            if (!WPFTimeline.Util.IsMultipleSelectionKeyDown())
            {
                SelectionState.ClearSelectedItems(null);
            }

            // The snapshot is taken after any clearing, so in the plain case it is empty and
            // HandleMediaWithinBounds just selects.
            _originalSelection = SelectionState.SelectedItemsAsBinViewModels;

            _dragging = true;
        }

        private void ChangeSelectionArea()
        {
            if (MultiSelectRectangleManager == null || BinContainer == null)
            {
                return;
            }

            if (!_dragging)
            {
                return;
            }

            // If the key is released mid-drag, the snapshot is dropped so later updates act as a
            // plain selection. The Any() check avoids allocating a new list on every update once
            // it is already empty.
            if (!WPFTimeline.Util.IsMultipleSelectionKeyDown() && _originalSelection.Any())
            {
                _originalSelection = new List<BinItemViewModel>();
            }

            var selectionRect = new Rect(SelectionLeft, SelectionTop, SelectionWidth, SelectionHeight);

            selectionRect = BinContainer.TranslateBounds(selectionRect, BinContainer);
            // Clips the rectangle to the container's own area. For example, (-20, 10, 100, 50) in
            // a 300x200 container becomes (0, 10, 80, 50). With no overlap, Rect.Intersect leaves
            // Rect.Empty.
            selectionRect.Intersect(new Rect(0, 0, BinContainer.ActualWidth, BinContainer.ActualHeight));

            List<FrameworkElement> itemsUnderSelectionRect;

            if (IsAssetLibraryTree)
            {
                itemsUnderSelectionRect = new List<FrameworkElement>();
                // Passing null as the previous context lets the root element itself be tested as a
                // candidate.
                FindElementsUnderInLibraryTreeview(selectionRect, BinContainer, itemsUnderSelectionRect, null);
            }
            else
            {
                // Find all items within the dragged rect which are media sources
                itemsUnderSelectionRect = BinContainer
                                              .FindElementsInHostCoordinates<FrameworkElement>(selectionRect,
                                                                                               IsMediaSource,
                                                                                               IsMediaSource)
                                              .ToList();
            }

            // Nothing is under the rectangle now and nothing was last time, so no selection can
            // change. When the previous set is non-null, the method must continue even with an
            // empty list so those items get restored.
            if (itemsUnderSelectionRect.Count == 0 && _lastMediaWithinRectangle == null)
            {
                return;
            }

            // Only elements bound to a BinItemViewModel are kept. In tree mode the candidates were
            // chosen for AssetViewModel, so only those whose context is also a BinItemViewModel
            // remain. Several elements sharing one context give duplicates, which the handlers
            // tolerate because they check IsSelected first.
            var mediasUnderRect = itemsUnderSelectionRect.FindAll(binItem => binItem.DataContext is BinItemViewModel)
                                                         .Select(
                                                             binItem =>
                                                             binItem.DataContext as BinItemViewModel).ToList();

            // Current items are handled first. The second pass only touches items no longer under
            // the rectangle, so the two passes never set the same item.
            HandleMediaWithinBounds(mediasUnderRect);
            HandleMediaPreviouslyWithinBounds(mediasUnderRect);

            // An empty result is stored as null rather than an empty list, which is what the early
            // return above tests for.
            _lastMediaWithinRectangle = mediasUnderRect.Count > 0 ? mediasUnderRect : null;
        }

        /// <summary>
        /// Recursive visual-tree walk. An element is a candidate only where its DataContext differs
        /// by reference from its parent's, so the topmost element carrying an AssetViewModel is
        /// added and the descendants that inherit that context are not. Invisible children are
        /// skipped together with their whole subtree. Matching elements are still descended into,
        /// so a nested element with a different AssetViewModel can also be added.
        /// </summary>
        private void FindElementsUnderInLibraryTreeview(Rect rect, FrameworkElement elementToCheck,
                                                        ICollection<FrameworkElement> returnList, object previousDataContext)
        {
            if (elementToCheck.DataContext != previousDataContext && elementToCheck.DataContext is AssetViewModel)
            {
                if (elementToCheck.GetBounds(BinContainer).IntersectsWith(rect))
                {
                    returnList.Add(elementToCheck);
                }
            }

            var childCount = VisualTreeHelper.GetChildrenCount(elementToCheck);
            for (var i = 0; i < childCount; i++)
            {
                var child = VisualTreeHelper.GetChild(elementToCheck, i) as FrameworkElement;
                if (child != null && child.IsVisible)
                {
                    FindElementsUnderInLibraryTreeview(rect, child, returnList, elementToCheck.DataContext);
                }
            }
        }

        /// <summary>
        /// Accepts only FrameworkElements whose DataContext is a BinItemViewModel; anything else,
        /// including non-framework elements, is rejected.
        /// </summary>
        private static bool IsMediaSource(DependencyObject obj)
        {
            var element = obj as FrameworkElement;

            if (element == null)
            {
                return false;
            }

            return element.DataContext is BinItemViewModel;
        }

        /// <summary>
        /// With a snapshot, covering an item toggles it: originally selected items are deselected
        /// and others are selected. For example, original {A} with the rectangle over A and B
        /// yields A off, B on. Without a snapshot, covered items are simply selected.
        /// </summary>
        private void HandleMediaWithinBounds(IEnumerable<BinItemViewModel> mediasUnderRect)
        {
            foreach (var media in mediasUnderRect)
            {
                if (_originalSelection.Any())
                {
                    if (_originalSelection.Contains(media) && media.IsSelected)
                    {
                        media.IsSelected = false;
                    }
                    else if (!_originalSelection.Contains(media) && !media.IsSelected)
                    {
                        media.IsSelected = true;
                    }
                }
                else if (!media.IsSelected)
                {
                    media.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Restores items that were under the previous rectangle but not the current one to their
        /// snapshot state: selected if they were originally selected, otherwise deselected.
        /// Continuing the example, shrinking the rectangle to cover only B turns A back on.
        /// </summary>
        private void HandleMediaPreviouslyWithinBounds(IEnumerable<BinItemViewModel> mediasUnderRect)
        {
            if (_lastMediaWithinRectangle == null)
            {
                return;
            }

            foreach (var media in _lastMediaWithinRectangle)
            {
                if (_originalSelection.Any())
                {
                    if (_originalSelection.Contains(media) && !mediasUnderRect.Contains(media))
                    {
                        media.IsSelected = true;
                    }
                    else if (!_originalSelection.Contains(media) && !mediasUnderRect.Contains(media))
                    {
                        media.IsSelected = false;
                    }
                }
                else if (!mediasUnderRect.Contains(media))
                {
                    media.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Only the drag flags are reset. The selection made during the drag stays, and
        /// _originalSelection is replaced at the next StartSelection.
        /// </summary>
        private void EndSelection()
        {
            if (MultiSelectRectangleManager == null || BinContainer == null)
            {
                return;
            }

            _dragging = false;
            _lastMediaWithinRectangle = null;
        }
    }
}
