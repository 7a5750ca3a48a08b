/*
 * Links a zoom-and-pan tab to an editor interop object. Commands and the zoom slider forward to
 * the editor or its track gate, and the editor's UpdateZoomTab event pushes the current scale and
 * the enabled state back. Two flags keep these directions apart: _UpdatingUI stops values from the
 * editor being sent back to it, and _DragingSlider stops editor updates from overwriting the
 * slider during a drag. The drag-end command commits the final scale.
 */
using System;
using WPFCommonViewModel.ViewModel;
using WPFCommonFiles;
using WPFCommonFiles.Interfaces;
using System.Windows.Input;
using WPFCommonViewModel.Command;

namespace WPFCamtasia.ViewModel
{
    public class ZoomPanTabViewModel : ViewModelBase
    {
        /// <summary>
        /// Set once in the constructor together with the event subscription; if editorInterop is
        /// null, it stays null and no updates arrive.
        /// </summary>
        private readonly ITrack _trackGate;
        private readonly IEditorInterop _editorInterop;
        /// <summary>
        /// True only while UpdateUI runs, which tells the ZoomScale setter that the value came from
        /// the editor.
        /// </summary>
        private bool _UpdatingUI = false;
        public ZoomPanTabViewModel(IEditorInterop editorInterop)
        {
            _editorInterop = editorInterop;
            if (editorInterop != null)
            {
                _trackGate = editorInterop.GetTrackGate();
                _editorInterop.UpdateZoomTab += UpdateUI;
            }
        }

        private void UpdateUI(object sender, ZoomTabUpdateEventArgs e)
        {
            _UpdatingUI = true;
                        
            // During a drag the whole update is skipped, including the enabled state, so the
            // slider keeps the user's value.
            if (!_DragingSlider)
			{
                ZoomScale = _trackGate.GetZoomScaleFactor();
                AreControlsEnabled = e.HasVisualMediaUnderPlayhead;
			}            
            
            _UpdatingUI = false;
        }

        public void CreateZoomPanPreviewWndObject(IntPtr hwndHost, int width, int height)
        {
            _editorInterop.CreateZoomPanPreviewWndObject(hwndHost, width, height);
        }

        public IntPtr GetZoomPanPreviewWndObject()
        {
            if (_editorInterop == null)
            {
                // Without an editor interop the result is IntPtr.Zero.
                return IntPtr.Zero;
            }
            return _editorInterop.GetZoomPanPreviewWndObject();
        }

        public void ShowZoomWnd()
        {
            _editorInterop.ShowZoomWnd();
        }

        public void HideZoomWnd()
        {
            _editorInterop.HideZoomWnd();
        }

        private void OneToOneScale()
        {
            _trackGate.ApplyOneToOneScaling();
        }
        private ICommand _OneToOneScaleCommand;
        public ICommand OneToOneScaleCommand
		{
			get
			{               
                return _OneToOneScaleCommand ??
                       (_OneToOneScaleCommand = new RelayCommand(OneToOneScale, () => true));
			}
		}
        
        private void ScaleToFit(bool useSelection)
        {
            // The two flags passed are always opposites: useSelection true gives (false, true) and
            // false gives (true, false).
            _trackGate.ExpandZoomTrackerToFitMedias(!useSelection, useSelection);
        }
        private ICommand _ScaleToFitCommand;
        public ICommand ScaleToFitCommand
        {
            get
            {
                return _ScaleToFitCommand ??
                       (_ScaleToFitCommand = new RelayCommand<bool>(ScaleToFit, (unused) => true));
            }
        }

        private void MaintainAspectRatio()
        {
            // Sends the current toggle state, which starts as true.
            _editorInterop.ToggleMaintainAspectRatio(_IsToggleButtonChecked);
        }
        private ICommand _MaintainAspectRatioCommand;
        public ICommand MaintainAspectRatioCommand
        {
            get
            {
                return _MaintainAspectRatioCommand ??
                       (_MaintainAspectRatioCommand = new RelayCommand(() => MaintainAspectRatio(), () => true));
            }
        }

        private void SliderDragStarted()
        {
            _DragingSlider = true;
        }
        private ICommand _SliderDragStartedCommand;
        public ICommand SliderDragStartedCommand
        {
            get
            {
                return _SliderDragStartedCommand ??
                       (_SliderDragStartedCommand = new RelayCommand(() => SliderDragStarted(), () => true));
            }
        }

        private void SliderDragEnded()
        {
            // During a drag the setter sent each value with the dragging flag true. This sends the
            // last value again with false, so a drag from 100 to 150 ends with
            // SetZoomScaleValue(150, false).
            _editorInterop.SetZoomScaleValue(_ZoomScale, false);
            _DragingSlider = false;
        }
        private ICommand _SliderDragEndedCommand;
        public ICommand SliderDragEndedCommand
        {
            get
            {
                return _SliderDragEndedCommand ??
                       (_SliderDragEndedCommand = new RelayCommand(() => SliderDragEnded(), () => true));
            }
        }

        private bool _IsToggleButtonChecked = true;
        public bool IsToggleButtonChecked
        {
            get { return _IsToggleButtonChecked; }
            set { SetProperty(ref _IsToggleButtonChecked, value); }
        }

        private bool _DragingSlider = false;
        private int _ZoomScale;
        public int ZoomScale
        {
            get { return _ZoomScale; }
            set
            {
                // An equal value returns without notifying, and values below 1, such as 0 or -5,
                // leave the scale unchanged.
                if (_ZoomScale == value)
                    return;

                // Prevent user from setting size to 0% or negative
                if (value < 1)
                    return;

                _ZoomScale = value;
                // Only changes from the user reach the editor; values set by UpdateUI only update
                // the bound property.
                if (!_UpdatingUI)
                {
                  _editorInterop.SetZoomScaleValue(_ZoomScale, _DragingSlider);  
                }
                                
                // Raised by hand because this setter does not use SetProperty.
                OnPropertyChanged("ZoomScale");
            }
        }

        private bool _AreControlsEnabled;
        public bool AreControlsEnabled
        {
            get { return _AreControlsEnabled; }
            set { SetProperty(ref _AreControlsEnabled, value); }
        }
		
		   
        
       /// <summary>
       /// Always false, whatever the state.
       /// </summary>
       public bool ShowAspectRatio
        {
            get
            {
                return false;
            }
        }
    }
}
