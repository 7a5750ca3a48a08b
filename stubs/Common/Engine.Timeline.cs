// Stand-in for the editing engine's timeline: the playhead and the length in frames, and playback,
// which moves the playhead with the clock as the engine's renderer would and tells when it stops.
using System;
using System.Diagnostics;
using System.Threading;
using WPFCommonFiles.Interfaces;

namespace WPFCommonFiles.DataTypes
{
    /// <summary>The engine's Timeline: the playhead, the length (what a project kept or a recording
    /// reached, and at least to the end of the captions) and playback, thirty frames to the second.</summary>
    public class TimelineStandIn : ITimeline
    {
        internal const int FramesPerSecond = 30;
        internal static readonly TimelineStandIn Instance = new TimelineStandIn();

        private readonly object _lock = new object();
        private readonly Stopwatch _clock = new Stopwatch();
        private Timer _endTimer;
        // Playback runs from _from to _to, over again from _loopFrom when it is not -1.
        private long _from, _to, _loopFrom = -1, _playStart, _length;
        private int _playback;

        public bool CanAddSelectionToLibrary() => default;
        public void AddSelectionToLibrary() { }
        public bool CanAddQuizToSelectedMedia() => default;
        public void AddQuizToSelectedMedia() { }
        public void AddQuizToTimeline(long frame) { }
        public void AddMarkerToTimeline(long frame) { }
        public void AddLastUsedCalloutToTimeline() { }
        public bool CanApplySmartFocus() => default;
        public void ApplySmartFocus() { }
        public void AddAnimationAtPlayhead(CannedAnimationType animationType) { }
        public void SetLastUsedCallout(string filename, string fileType) { }

        /// <summary>The length a project file kept or a recording reached.</summary>
        internal long Length
        {
            get { lock (_lock) return _length; }
            set { lock (_lock) _length = Math.Max(0, value); }
        }

        internal long Duration => Math.Max(Length, CaptionsGateStandIn.Instance.EndFrame);

        internal bool IsPlaying
        {
            get { lock (_lock) return _clock.IsRunning; }
        }

        internal long CurrentFrame
        {
            get
            {
                lock (_lock)
                {
                    if (!_clock.IsRunning)
                        return _from;
                    var frame = _from + (long)(_clock.Elapsed.TotalSeconds * FramesPerSecond);
                    if (_loopFrom >= 0 && _to > _loopFrom && frame >= _to)
                        return _loopFrom + (frame - _loopFrom) % (_to - _loopFrom);
                    return Math.Min(frame, _to);
                }
            }
        }

        /// <summary>Moves the playhead within the timeline; playback goes on from there.</summary>
        internal void Seek(long frame)
        {
            var duration = Duration;
            lock (_lock)
            {
                frame = Math.Max(0, Math.Min(frame, duration));
                if (_clock.IsRunning)
                    Start(frame, _to, _loopFrom);
                else
                    _from = frame;
            }
        }

        /// <summary>Plays from one frame to another, or over and over between them.</summary>
        internal void Play(long from, long to, bool loop)
        {
            lock (_lock)
            {
                _playStart = from;
                Start(from, to, loop ? from : -1);
            }
            CaptionsGateStandIn.Instance.RaisePlayStateChanged(true);
        }

        /// <summary>Stops where the playhead is; a recording that played past the end lengthens the timeline.</summary>
        internal void Pause()
        {
            lock (_lock)
            {
                if (!_clock.IsRunning)
                    return;
                Stop(CurrentFrame);
                _length = Math.Max(_length, _from);
            }
            CaptionsGateStandIn.Instance.RaisePlayStateChanged(false);
        }

        /// <summary>Stops and puts the playhead back where the last playback started.</summary>
        internal void ReturnToPlayStart()
        {
            Pause();
            Seek(_playStart);
        }

        private void Start(long from, long to, long loopFrom)
        {
            (_from, _to, _loopFrom) = (from, to, loopFrom);
            _endTimer?.Dispose();
            _clock.Restart();
            var playback = ++_playback;
            if (loopFrom < 0 && to != long.MaxValue)
                _endTimer = new Timer(ReachedEnd, playback, Math.Max(0, (to - from) * 1000 / FramesPerSecond), Timeout.Infinite);
        }

        private void Stop(long frame)
        {
            _from = frame;
            _clock.Reset();
            _playback++;
            _endTimer?.Dispose();
        }

        private void ReachedEnd(object playback)
        {
            lock (_lock)
            {
                if ((int)playback != _playback)
                    return;
                Stop(_to);
            }
            CaptionsGateStandIn.Instance.RaisePlayStateChanged(false);
        }
    }
}
