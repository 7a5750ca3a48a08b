/*
 * Holds one lazily created PreviewCLRWrapper for transition hover previews and forwards setup,
 * playback and frame-event subscription to it. The last transition name given to the service is
 * cached, so asking again for the same name skips the call. Each method first checks that the
 * service is not null, and if it is null it does nothing or returns false.
 */
using CSEncodeLibInterop;
using System;
using System.IO;

namespace WPFCamtasia.ViewModel
{
    public class HoverOverPreviewManager
    {
        /// <summary>
        /// This is set only when construction succeeds, so after a FileNotFoundException a later
        /// Instance read tries again.
        /// </summary>
        private static HoverOverPreviewManager _Instance;
        private PreviewCLRWrapper _TransitionPreviewService;
        /// <summary>
        /// Holds the last name passed to InitServiceWithTransitionName or accepted by
        /// ChangeTransitionNameOnTransitionService, and is null until either happens.
        /// </summary>
        private string _CurrentTransition;

        private HoverOverPreviewManager()
        {
            _TransitionPreviewService = new PreviewCLRWrapper();
        }

        public static HoverOverPreviewManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    try
                    {
                        _Instance = new HoverOverPreviewManager();
                    }
                    catch (FileNotFoundException)
                    {
                        // Only FileNotFoundException is caught here, and any other exception from
                        // the constructor reaches the caller.
                        return null;
                    }
                }

                return _Instance;
            }
        }

        public bool ChangeTransitionNameOnTransitionService(
            string internalTransitionName
        )
        {
            if (_TransitionPreviewService == null)
                return false;

            // Returns true without calling the service when the name equals the cached one.
            if (internalTransitionName == _CurrentTransition)
                return true;

            var result = _TransitionPreviewService.ChangeTransitionNameOnTransitionService(
                internalTransitionName
            );

            // Only an applied name is recorded, so a failed one is asked for again next time.
            if (result)
                _CurrentTransition = internalTransitionName;

            return result;
        }

        public void InitServiceWithTransitionName(
            string internalTransitionName,
            string leftMediaFileName,
            string rightMediaFileName,
            bool forceSoftwareMode
        )
        {
            if (_TransitionPreviewService == null)
                return;

            _TransitionPreviewService.InitServiceWithTransitionName(
                internalTransitionName,
                leftMediaFileName,
                rightMediaFileName,
                forceSoftwareMode,
                false
            );

            // The name is cached unconditionally because this call returns no result.
            _CurrentTransition = internalTransitionName;
        }

        public void Subscribe(
            EventHandler<ReceivedVideoFrameEventArgs> callback
        )
        {
            if (_TransitionPreviewService == null)
                return;

            _TransitionPreviewService.ReceivedVideoFrameMessage += callback;
        }

        public void Unsubscribe(
            EventHandler<ReceivedVideoFrameEventArgs> callback
        )
        {
            if (_TransitionPreviewService == null)
                return;

            // Removal only detaches a handler equal to one added through Subscribe.
            _TransitionPreviewService.ReceivedVideoFrameMessage -= callback;
        }

        public bool IsRunning()
        {
            if (_TransitionPreviewService == null)
                return false;

            return _TransitionPreviewService.IsRunning();
        }

        public void Play()
        {
            if (_TransitionPreviewService == null)
                return;

            _TransitionPreviewService.Play();
        }

        public void Stop()
        {
            if (_TransitionPreviewService == null)
                return;

            _TransitionPreviewService.Stop();
        }
	}
}
