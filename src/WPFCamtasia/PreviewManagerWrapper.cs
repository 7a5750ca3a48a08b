/*
 * Adapts a PreviewCLRWrapper to the IPreviewManager interface by passing each setup and playback
 * call straight to the wrapped object and returning its result unchanged. Frames raised by the
 * wrapped object arrive in ReceivedVideoFrameMessageHandler, which re-raises them as
 * VideoFrameEventArgs with this adapter as sender. CreatePreviewManager must run before any other
 * method, because every forwarding method dereferences the field it sets.
 */
using System;
using CSEncodeLibInterop;
using WPFCommonFiles.Interfaces;

namespace WPFCamtasia
{
    /// <summary>
    /// This class exists for the sole purpose of wrapping a Camtasia class in a WPFCommonFiles interface.
    /// </summary>
    public class PreviewManagerWrapper : IPreviewManager
    {
        #region Member data

        /// <summary>
        /// Stays null until CreatePreviewManager runs, which is the only place it is assigned.
        /// </summary>
        PreviewCLRWrapper _EncoderLibPreviewManager;

        #endregion

        public event EventHandler<VideoFrameEventArgs> ReceivedVideoFrameMessage;

        #region Methods

        public void CreatePreviewManager()
        {
            // The null check makes repeated calls harmless: a second call keeps the existing
            // instance and does not subscribe the handler again, so each frame is forwarded only
            // once.
            if (_EncoderLibPreviewManager == null)
            {
                _EncoderLibPreviewManager = new PreviewCLRWrapper();
                _EncoderLibPreviewManager.ReceivedVideoFrameMessage += new EventHandler<ReceivedVideoFrameEventArgs>(ReceivedVideoFrameMessageHandler);
            }
        }

        void ReceivedVideoFrameMessageHandler(object sender, ReceivedVideoFrameEventArgs e)
        {
            // When nothing subscribes, the null-conditional call skips reading the frame and time
            // and building the new args.
            ReceivedVideoFrameMessage?.Invoke(this, new VideoFrameEventArgs(e.GetVideoFrame(), e.GetTime()));
        }

        public bool ChangeTransitionNameOnTransitionService(string transitionName)
        {
            return _EncoderLibPreviewManager.ChangeTransitionNameOnTransitionService(transitionName);
        }

        public bool InitServiceWithTransitionName(string transitionName, string leftMediaFileName, string rightMediaFileName, bool forceSoftwareMode, bool audioOnly)
        {
            return _EncoderLibPreviewManager.InitServiceWithTransitionName(transitionName, leftMediaFileName, rightMediaFileName, forceSoftwareMode, audioOnly);
        }

        public bool InitServiceWithMediaOrProjectName(string srcMediaOrProjectName, bool forceSoftwareMode, bool audioOnly)
        {
            return _EncoderLibPreviewManager.InitServiceWithMediaOrProjectName(srcMediaOrProjectName, forceSoftwareMode, audioOnly);
        }

        public void Stop()
        {
            _EncoderLibPreviewManager.Stop();
        }

        public void Play()
        {
            _EncoderLibPreviewManager.Play();
        }

        public void Pause()
        {
            _EncoderLibPreviewManager.Pause();
        }

        public bool IsRunning()
        {
            return _EncoderLibPreviewManager.IsRunning();
        }

        /// <summary>
        /// Neither the seek time nor the returned flag is converted or checked here.
        /// </summary>
        public bool SeekToTime(long seekTime)
        {
            return _EncoderLibPreviewManager.SeekToTime(seekTime);
        }

        public long GetTimelineDuration()
        {
            return _EncoderLibPreviewManager.GetTimelineDuration();
        }

        #endregion
    }
}
