/*
 * Drives a caption-sync mode from the player's play state. Start, Pause, Resume and Stop record
 * the intended action in _syncAction and then ask the player to play, pause or stop.
 * PlayStateChangedHandler, subscribed to the captions gate, applies the matching state when the
 * play-state event arrives. Entering Syncing disables everything and the gate's playback stopper,
 * and returning to NotSyncing enables both again. CleanUp removes the subscription.
 */
using System;

using WPFCommonFiles;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;

namespace WPFCamtasia.Helpers
{
    public class CaptionSyncer : ICaptionSyncer
    {
        private enum CaptionSyncAction { None, Start, Pause, Resume, Stop }

        /// <summary>
        /// Pending action, reset to None after every play-state event, so events not caused by
        /// these methods fall through to the default branch.
        /// </summary>
        private CaptionSyncAction _syncAction;
        private ICaptionsGate _captionsGate;
        private IPlayerProvider _playerProvider;
        private IEnabledState _enabledState;
        private CaptionSyncState _captionSyncState;

        public CaptionSyncer(ICaptionsGate captionsGate, IPlayerProvider playerProvider, IEnabledState enabledState)
        {
            _captionsGate = captionsGate;
            _playerProvider = playerProvider;
            _enabledState = enabledState;

            if (_captionsGate != null)
                _captionsGate.PlayStateChanged += PlayStateChangedHandler;
        }

        public void CleanUp()
        {
            if (_captionsGate != null)
                _captionsGate.PlayStateChanged -= PlayStateChangedHandler;
        }

        public CaptionSyncState CurrentSyncState
        {
            get { return _captionSyncState; }

            set
            {
                // Setting the same state again raises no event.
                if (_captionSyncState == value)
                    return;

                _captionSyncState = value;
                OnCaptionSyncStateChanged(new CaptionSyncStateChangedEventArgs {SyncState = _captionSyncState});
            }
        }

        public event EventHandler<CaptionSyncStateChangedEventArgs> CaptionSyncStateChanged;

        protected void OnCaptionSyncStateChanged(CaptionSyncStateChangedEventArgs e)
        {
            CaptionSyncStateChanged?.Invoke(this, e);
        }

        private static void InvokeIfNecessary(Action action)
        {
            // Off the UI thread the action is queued with BeginInvoke, so the state may change
            // after this handler has already returned.
            if(System.Threading.Thread.CurrentThread != System.Windows.Application.Current.Dispatcher.Thread)
                System.Windows.Application.Current.Dispatcher.BeginInvoke(action);
            else
                action();
        }

        private void PlayStateChangedHandler(object sender, TimelinePlayStateEventArgs e)
        {
            switch (_syncAction)
            {
                case CaptionSyncAction.Start:
                case CaptionSyncAction.Resume:
                    // A not-playing event here changes nothing and the action is still cleared, so
                    // the state stays where it was.
                    if (e.IsPlaying)
                    {
                        InvokeIfNecessary(() =>
                        {
                            CurrentSyncState = CaptionSyncState.Syncing;

                            _captionsGate.DisablePlaybackStopper();
                            _enabledState.Disable(EnabledStateElement.Everything);
                        });
                    }
                    break;

                case CaptionSyncAction.Pause:
                    if (!e.IsPlaying)
                    {
                        InvokeIfNecessary(() =>
                        {
                            CurrentSyncState = CaptionSyncState.Paused;
                        });
                    }
                    break;

                // Any not-playing event without a pending Start, Resume or Pause, such as playback
                // ending on its own, returns to NotSyncing.
                case CaptionSyncAction.None:
                case CaptionSyncAction.Stop:
                default:
                    if (! e.IsPlaying)
                    {
                        InvokeIfNecessary(() =>
                        {
                            _enabledState.Enable(EnabledStateElement.Everything);
                            _captionsGate.EnablePlaybackStopper();
                            CurrentSyncState = CaptionSyncState.NotSyncing;
                        });                        
                    }
                    break;
            }
            // Cleared even if the event did not match, so one requested action is consumed by one
            // event.
            _syncAction = CaptionSyncAction.None;
        }

        public bool CanStart()
        {
            return CurrentSyncState == CaptionSyncState.NotSyncing && _playerProvider.CanPlayPause();
        }

        public void Start()
        {
            if (! CanStart())
                return;

            _syncAction = CaptionSyncAction.Start;
            _playerProvider.Play();
        }

        public bool CanPause()
        {
            return CurrentSyncState == CaptionSyncState.Syncing;
        }

        public void Pause()
        {
            if (! CanPause())
                return;

            _syncAction = CaptionSyncAction.Pause;
            // EditCaptionLock is enabled only around the player call and disabled again right
            // after it.
            _enabledState.Enable(EnabledStateElement.EditCaptionLock);
            _playerProvider.Pause();
            _enabledState.Disable(EnabledStateElement.EditCaptionLock);
        }

        public bool CanResume()
        {
            return CurrentSyncState == CaptionSyncState.Paused;
        }

        public void Resume()
        {
            if (!CanResume())
                return;

            _syncAction = CaptionSyncAction.Resume;
            _enabledState.Enable(EnabledStateElement.EditCaptionLock);
            _playerProvider.Play();
            _enabledState.Disable(EnabledStateElement.EditCaptionLock);
        }

        public bool CanStop()
        {
            return CurrentSyncState == CaptionSyncState.Syncing || CurrentSyncState == CaptionSyncState.Paused;
        }

        public void Stop()
        {
            if (!CanStop())
                return;

            // When paused, no not-playing event will follow, so the state and the enabled elements
            // are reset here directly.
            if (CurrentSyncState == CaptionSyncState.Paused)
            {
                CurrentSyncState = CaptionSyncState.NotSyncing;
                _syncAction = CaptionSyncAction.None;
                _enabledState.Enable(EnabledStateElement.Everything);
                _captionsGate.EnablePlaybackStopper();
            }
            else
            {
                // While syncing, the reset waits for the player's not-playing event in
                // PlayStateChangedHandler.
                _syncAction = CaptionSyncAction.Stop;
                _playerProvider.Stop();
            }            
        }
    }
}
