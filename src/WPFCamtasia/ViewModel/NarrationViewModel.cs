/*
 * A view model that binds a voice-narration gate, taken from the editor interop, to WPF properties
 * for the device list, mute, mic volume, auto-adjust, script text, recording state and an
 * elapsed-time display. The constructor reads the gate's current values with _updatingUI raised,
 * then subscribes to the gate's events. Property setters push user changes to the gate unless
 * _updatingUI is set, and gate event handlers raise that flag so their values are not echoed back.
 * Setting IsRecording to true starts the gate, the player and a half-second timer. Stopping or
 * cancelling then calls StopRecordingEngine, which also decides whether the take is deleted.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using WPFCamtasia.UI;
using WPFCamtasia.VoiceNarration;
using WPFCommonFiles;
using WPFCommonFiles.CustomControls;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Dialogs;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace WPFCamtasia.ViewModel
{
    public class NarrationViewModel : ViewModelBase, INarrationViewModel
    {
        private readonly IVoiceNarrationGate _narrationGate;
        private readonly IUrlLauncherGate _urlLauncherGate;
        private readonly IPlayerProvider _playerProvider;

        public IEnabledState EnabledState { get; private set; }

        /// <summary>
        /// While true, setters skip writing to the gate; it is raised during the constructor load
        /// and in gate-driven handlers.
        /// </summary>
        private bool _updatingUI;
        private DispatcherTimer _timer;
        private Stopwatch _stopWatch;
        /// <summary>
        /// 3599 seconds is 59:59, the longest time shown without an hours field.
        /// </summary>
        private readonly TimeSpan _maxSecondsBeforeHoursDigit;

        public NarrationViewModel(IEditorInterop editorInterop, IEnabledState enabledState, IPlayerProvider playerProvider)
        {
            _narrationGate = editorInterop.GetNarrationGate();
            _urlLauncherGate = editorInterop.GetUrlLauncherGate();
            EnabledState = enabledState;
            _playerProvider = playerProvider;

            // Without a gate, AudioDevices stays null and no events are hooked, so starting a
            // recording stops at the no-device message.
            if (_narrationGate != null)
            {
                _updatingUI = true;

                // The collection must exist before it is handed to LoadAudioDevices.
                _audioDevices = new ObservableCollection<string>();
                _narrationGate.LoadAudioDevices(AudioDevices);
                SelectedAudioDevice = _narrationGate.GetSelectedAudioDevice();
                MuteDuringRecording = _narrationGate.GetMuteDuringRecording();
                CurrentVolumeLevel = _narrationGate.GetCurMicVolumeLevel();
                MaxVolumeLevel = _narrationGate.GetMaxMicVolumeLevel();
                // Auto-adjust is switched off on the gate to match _isAutoAdjustVolume, which
                // starts false.
                _narrationGate.SetAutoAdjustVolumeEnabled(false);

                _narrationGate.UpdateVolumeEvent += UpdateVolume;
                _narrationGate.UpdateVolumeSliderEvent += UpdateVolumeSlider;
                _narrationGate.UpdateDeviceEvent += UpdateDevice;
                _narrationGate.UpdateScriptEvent += UpdateScript;
            }

            // Cleared outside the if so the flag is false whether or not a gate exists.
            _updatingUI = false;

            // Ticking twice a second means each new whole second from the stopwatch appears within
            // half a second.
            _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(0.5) };
            _timer.Tick += TimerTick;
            _stopWatch = new Stopwatch();
            _maxSecondsBeforeHoursDigit = TimeSpan.FromSeconds(3599);
        }

        private ObservableCollection<string> _audioDevices;
        public ObservableCollection<string> AudioDevices
        {
            get
            {
                return _audioDevices;
            }
            set
            {
                SetProperty(ref _audioDevices, value, "AudioDevices");
            }
        }

        private string _selectedAudioDevice;
        public string SelectedAudioDevice
        {
            get
            {
                return _selectedAudioDevice;

            }
            set
            {
                if (!_updatingUI && _narrationGate != null)
                {
                    _narrationGate.SetSelectedAudioDevice(value);
                }

                SetProperty(ref _selectedAudioDevice, value, "SelectedAudioDevice");
            }
        }

        private bool _muteDuringRecording;
        public bool MuteDuringRecording
        {
            get
            {
                return _muteDuringRecording;
            }
            set
            {
                if (!_updatingUI && _narrationGate != null)
                {
                    _narrationGate.SetMuteDuringRecording(value);
                }

                SetProperty(ref _muteDuringRecording, value, "MuteDuringRecording");
            }
        }

        private bool _isRecording;
        public bool IsRecording
        {
            get
            {
                return _isRecording;
            }
            set
            {
                // Returning on an unchanged value keeps the gate from being started or stopped
                // twice.
                if (_isRecording == value)
                {
                    return;
                }

                // The device and player checks apply only when turning recording on; returning
                // here leaves _isRecording false and raises no change.
                if ((AudioDevices == null || !AudioDevices.Any()) && value)
                {
                    MessageBox.Show(WPFElementsRes.Properties.Resources.IDS_No_Audio_Device);
                    return;
                }
                
                if (!_playerProvider.CanPlayPause() && value)
                {
                    ReusableDialog.ShowModal(new MessageBoxContent(_urlLauncherGate, WPFElementsRes.Properties.Resources.IDS_Unknown_Play_Error, MessageBoxImage.Error, true));
                    return;
                }

                // Under _updatingUI, as in UpdateDevice, only the flag changes, so that caller
                // stops the timer, re-enables the tab and pauses the player itself.
                if (!_updatingUI && _narrationGate != null)
                {
                    if (value)
                    {
                        // Start order is gate recording, player playback, tab lock, then timer, so
                        // elapsed time counts from after playback begins.
                        _narrationGate.StartRecording();
                        _playerProvider.PlayIndefinitely();
                        EnabledState.Disable(EnabledStateElement.RecordTabUI);
                        StartTimer();
                    }
                    else
                    {
                        // Stop runs the start steps in reverse; the recording engine itself is
                        // stopped separately through StopRecordingEngine.
                        StopTimer();
                        CanStopOrCancelRecording = false;
                        EnabledState.Enable(EnabledStateElement.RecordTabUI);
                        _playerProvider.Pause();
                        _narrationGate.StopRecordingBehavior();
                    }
                }

                SetProperty(ref _isRecording, value, "IsRecording");
            }
        }

        /// <summary>
        /// Starting at -1 makes the first assignment of 0 differ, so TimerDisplay gets set.
        /// </summary>
        private int _secondsCounter = -1;
        public int SecondsCounter
        {
            get 
            {
                return _secondsCounter;
            }
            set
            {
                if (_secondsCounter == value)
                {
                    return;
                }

                _secondsCounter = value;

                // For 75 seconds, ToString gives "00:01:15" and Remove(0, 3) leaves "01:15"; from
                // 3600 seconds the full "01:00:00" is shown. Only TimerDisplay raises a change
                // here, not SecondsCounter.
                TimeSpan ts = TimeSpan.FromSeconds(_secondsCounter);
                if (ts <= _maxSecondsBeforeHoursDigit)
                {
                    TimerDisplay = ts.ToString().Remove(0, 3);
                }
                else
                {
                    TimerDisplay = ts.ToString();
                }
            }
        }

        private string _timerDisplay;
        public string TimerDisplay
        {
            get
            {
                return _timerDisplay;
            }

            set
            {
                SetProperty(ref _timerDisplay, value, "TimerDisplay");
            }
        }
        
        private bool _isAutoAdjustVolume;
        public bool IsAutoAdjustVolume
        {
            get
            {
                return _isAutoAdjustVolume;
            }
            set
            {
                if (_isAutoAdjustVolume == value)
                {
                    return;
                }

                if (!_updatingUI && _narrationGate != null)
                {
                    _narrationGate.SetAutoAdjustVolumeEnabled(value);
                }

                SetProperty(ref _isAutoAdjustVolume, value, "IsAutoAdjustVolume");
                // The tooltip text depends on this flag, so its change is raised too.
                OnPropertyChanged("AudoAdjustToolTip");
            }
        }

        private bool _canStopOrCancelRecording;
        public bool CanStopOrCancelRecording
        {
            get
            {
                return _canStopOrCancelRecording;
            }

            set
            {
                if (_canStopOrCancelRecording == value)
                {
                    return;
                }

                SetProperty(ref _canStopOrCancelRecording, value, "CanStopOrCancelRecording");
            }
        }

        public string AudoAdjustToolTip
        {
            get
            {
                if (IsAutoAdjustVolume)
                {
                    return WPFElementsRes.Properties.Resources.IDS_Disable_Auto_Adjust;
                }
                
                return WPFElementsRes.Properties.Resources.IDS_Enable_Auto_Adjust;
            }
        }

        /// <summary>
        /// The mic level set by the slider, pushed to the gate; CurrentVolume is the separate live
        /// meter value that is never sent back.
        /// </summary>
        private int _currentVolumeLevel;
        public int CurrentVolumeLevel
        {
            get
            {
                return _currentVolumeLevel;
            }
            set
            {
                if (!_updatingUI && _narrationGate != null)
                {
                    _narrationGate.SetMicVolumeLevel(value);
                }
                SetProperty(ref _currentVolumeLevel, value, "CurrentVolumeLevel");
            }
        }

        private int _maxVolumeLevel;
        /// <summary>
        /// Only read from the gate, in the constructor and in UpdateDevice.
        /// </summary>
        public int MaxVolumeLevel
        {
            get
            {
                return _maxVolumeLevel;
            }
            set
            {
                SetProperty(ref _maxVolumeLevel, value, "MaxVolumeLevel");
            }
        }

        /// <summary>
        /// Filled from UpdateVolume events with the gate's current level.
        /// </summary>
        private double _currentVolume;
        public double CurrentVolume
        {
            get
            {
                return _currentVolume;
            }
            set
            {
                SetProperty(ref _currentVolume, value, "CurrentVolume");
            }
        }

        private string _scriptText = string.Empty;
        public string ScriptText
        {
            get
            {
                return _scriptText;
            }
            set
            {
                // The equality check stops an UpdateScript event with unchanged text from being
                // written back. Unlike the other setters, a changed value always goes to the gate,
                // since _updatingUI is not checked.
                if (_scriptText == value)
                {
                    return;
                }

                _scriptText = value;
                _narrationGate?.SetScriptText(value);
                OnPropertyChanged("ScriptText");
            }
        }

        public void StartTimer()
        {
            // Both objects are created in the constructor, so this return guards only against
            // their absence.
            if (_timer == null || _stopWatch == null)
            {
                return;
            }

            SecondsCounter = 0;
            // Start resumes from the current elapsed value; StopTimer's Reset is what makes each
            // recording count from zero.
            _stopWatch.Start();
            _timer.Start();
        }

        public void StopTimer()
        {
            if (_timer == null || _stopWatch == null)
            {
                return;
            }

            _stopWatch.Reset();
            _timer.Stop();
            SecondsCounter = 0;
        }

        private void TimerTick(object sender, EventArgs e)
        {
            // Stop and cancel become available only on the first tick, about half a second after
            // recording starts.
            if (!CanStopOrCancelRecording)
            {
                CanStopOrCancelRecording = true;
            }

            if (_stopWatch == null)
            {
                return;
            }

            // The cast truncates, so 2.9 elapsed seconds shows as 2.
            SecondsCounter = (int)_stopWatch.Elapsed.TotalSeconds;
        }

        private void UpdateVolume(object sender, UpdateVolumeEventArgs args)
        {
            CurrentVolume = args.CurrentLevel;
        }

        private void UpdateDevice(object sender, EventArgs args)
        {
            // This handler is hooked only when the gate exists. The flag keeps the selection and
            // volume sets from writing back, and it makes IsRecording = false skip its own stop
            // steps.
            _updatingUI = true;

            // Store the selected item before clearing the list.  The list will
            // clear out the selection.
            var selectedAudioDevice = _narrationGate.GetSelectedAudioDevice();

            // If we are recording using the audio device being removed then
            // stop the recording and re-enable the UI on the recording tab.
            if (SelectedAudioDevice != selectedAudioDevice && IsRecording)
            {
                // These steps stand in for the stop block that IsRecording skips while _updatingUI
                // is raised.
                StopTimer();
                CanStopOrCancelRecording = false;
                IsRecording = false;
                EnabledState.Enable(EnabledStateElement.RecordTabUI);
                _playerProvider.Pause();
            }

            _narrationGate.LoadAudioDevices(AudioDevices);

            // Restores the gate's selection into the reloaded list.
            SelectedAudioDevice = selectedAudioDevice;

            CurrentVolumeLevel = _narrationGate.GetCurMicVolumeLevel();
            MaxVolumeLevel = _narrationGate.GetMaxMicVolumeLevel();

            _updatingUI = false;
        }

        private void UpdateScript(object sender, UpdateNarrationScriptEventArgs args)
        {
            ScriptText = args.ScriptText;
        }

        private void UpdateVolumeSlider(object sender, UpdateVolumeSliderEventArgs args)
        {
            // The flag keeps the gate-supplied level from being sent back through
            // SetMicVolumeLevel.
            _updatingUI = true;

            CurrentVolumeLevel = args.CurrentVolumeLevel;
            _updatingUI = false;
        }

        /// <summary>
        /// Turns the gate's audio monitoring on or off; it does nothing without a gate.
        /// </summary>
        public void ControlVolumeMonitor(bool enable)
        {
            if (_narrationGate == null)
            {
                return;
            }

            if (enable)
            {
                _narrationGate.StartMonitorAudio();
            }
            else
            {
                _narrationGate.StopMonitorAudio();
            }
        }

        public void StopRecording()
        {
            // The property setter runs the UI and player stop steps first, then the engine is
            // stopped with false, so the take is not deleted.
            IsRecording = false;
            StopRecordingEngine(false);
        }

        public void StopRecordingEngine(bool autoDeleteRecording)
        {
             // Passes the flag to the gate unchanged; CancelRecording passes true for the choices
             // that discard the take.
             _narrationGate.StopRecordingEngine(autoDeleteRecording);
        }

        public void ToggleIsRecording()
        {
            // The check reads the property after the set, so it follows what the setter actually
            // did, including a refused start.
            IsRecording = !IsRecording;

            if (!IsRecording)
            {
                StopRecordingEngine(false);
            }

        }
        
        private ICommand _toggleIsRecordingCommand;
        public ICommand ToggleIsRecordingCommand
        {
            get
            {
                // Created on first access and always executable.
                return _toggleIsRecordingCommand ?? (_toggleIsRecordingCommand = new RelayCommand(ToggleIsRecording, () => { return true; }));
            }
        }

        public void CancelRecording()
        {
            if (!IsRecording)
            {
                return;
            }

            // Stops the timer, player and tab lock before the dialog opens; the engine stays
            // unstopped until a choice is made.
            IsRecording = false;

            var dialog = new ReusableDialog(new VoiceNarrationCancelRecordingDialog())
            {
                Owner = Application.Current.MainWindow
            };
            dialog.ShowDialog();

            // Cancel returns without stopping the engine. Accept deletes the take and starts again
            // through IsRecording, which reruns the start checks. Reject deletes the take and OK
            // keeps it. Any other result does nothing.
            switch (dialog.ButtonClicked)
            {
                case ReusableDialogButtonType.Cancel:
                    return;
                case ReusableDialogButtonType.Accept:
                    StopRecordingEngine(true);
                    IsRecording = true;
                    return;
                case ReusableDialogButtonType.Reject:
                    StopRecordingEngine(true);
                    return;
                case ReusableDialogButtonType.OK:
                    StopRecordingEngine(false);
                    return;
            }

        }

        private ICommand _cancelRecordingCommand;
        public ICommand CancelRecordingCommand
        {
            get
            {
                // Created on first access and always executable, like the toggle command.
                return _cancelRecordingCommand ?? (_cancelRecordingCommand = new RelayCommand(CancelRecording, () => { return true; }));
            }
        }

    }
}
