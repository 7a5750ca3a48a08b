// Stand-in for the editing engine's timeline: the playhead and the length in frames, playback,
// which moves the playhead with the clock as the engine's renderer would and tells when it stops,
// and the media on its track with their selection, its markers, quizzes and animations.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using WPFCommonFiles.Helpers;
using WPFCommonFiles.Interfaces;
using WPFTimeline.Interfaces;

namespace WPFCommonFiles.DataTypes
{
    /// <summary>
    /// The engine's Timeline: the playhead, the length (what a project kept, a recording
    /// reached or the media on the track last, and at least to the end of the captions), playback,
    /// thirty frames to the second, and one track of media, each lasting ClipSeconds (reading a
    /// medium's own length is the engine's), with the markers, quizzes and animations added.
    /// </summary>
    public class TimelineStandIn : ITimeline
    {
        internal const int FramesPerSecond = 30, ClipSeconds = 5;
        internal static readonly TimelineStandIn Instance = new TimelineStandIn();

        private readonly object _lock = new object();
        private readonly Stopwatch _clock = new Stopwatch();
        private Timer _endTimer;
        // Playback runs from _from to _to, over again from _loopFrom when it is not -1.
        private long _from, _to, _loopFrom = -1, _playStart, _length;
        private int _playback;
        private readonly SortedDictionary<long, ObjectId> _markers = new SortedDictionary<long, ObjectId>(), _quizzes = new SortedDictionary<long, ObjectId>();
        private readonly SortedSet<long> _animations = new SortedSet<long>();

        /// <summary>
        /// The track the media added to the timeline go on, one after another.
        /// </summary>
        internal TimelineTrackStandIn Track { get; } = new TimelineTrackStandIn();

        /// <summary>
        /// Told of each change to the media, markers, quizzes and animations, and of an effect added.
        /// </summary>
        internal event EventHandler Changed;

        internal IEnumerable<long> Markers => _markers.Keys;
        internal IEnumerable<long> Quizzes => _quizzes.Keys;
        internal IEnumerable<long> Animations => _animations;
        private List<TimelineMediaStandIn> Selected => Track.Media.Where(media => media.IsSelected).ToList();

        public bool CanAddSelectionToLibrary() => Selected.Any();
        public void AddSelectionToLibrary() => AssetLibraryGateStandIn.Instance.AddMediaToFolder(Selected.Select(media => media.Path).ToList(), string.Empty);
        public bool CanAddQuizToSelectedMedia() => Selected.Any();
        public void AddQuizToSelectedMedia() => Selected.ForEach(media => AddQuizToTimeline(media.Start));
        public void AddQuizToTimeline(long frame) => AddPoint(_quizzes, frame);
        public void AddMarkerToTimeline(long frame) => AddPoint(_markers, frame);
        public void AddLastUsedCalloutToTimeline() { }
        public bool CanApplySmartFocus() => Selected.Any(media => media.CanAnimate);
        public void ApplySmartFocus() => Selected.Where(media => media.CanAnimate).ToList().ForEach(media => AddAnimation(media.Start));
        public void SetLastUsedCallout(string filename, string fileType) { }

        public void AddAnimationAtPlayhead(CannedAnimationType animationType)
        {
            if (Selected.Any(media => media.CanAnimate))
                AddAnimation(CurrentFrame);
        }

        /// <summary>
        /// Puts each file that exists on the track after the media already there; the
        /// added media are selected in place of what was.
        /// </summary>
        internal void AddMedia(IEnumerable<string> filePaths)
        {
            var added = filePaths.Where(File.Exists).ToList();
            if (!added.Any())
                return;
            Track.Media.ToList().ForEach(media => media.IsSelected = false);
            foreach (var path in added)
                Track.Media.Add(new TimelineMediaStandIn(path, Track.End, ClipSeconds * FramesPerSecond) { IsSelected = true });
            Length = Math.Max(Length, Track.End);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Takes a medium the project no longer holds off the track.
        /// </summary>
        internal void RemoveMedia(string filePath)
        {
            foreach (var media in Track.Media.Where(media => string.Equals(media.Path, filePath, StringComparison.OrdinalIgnoreCase)).ToList())
                Track.Media.Remove(media);
        }

        /// <summary>
        /// The clips that accept an effect among the selected ones receive it; their ids.
        /// </summary>
        internal IEnumerable<ObjectId> AddEffect(EffectType effectType)
        {
            var media = Selected.Where(clip => clip.CanAnimate).ToList();
            if (media.Any())
                Changed?.Invoke(this, EventArgs.Empty);
            return media.Select(clip => clip.MediaId).ToList();
        }

        internal TimelineMediaStandIn Find(ObjectId mediaId) => Track.Media.FirstOrDefault(media => media.MediaId == mediaId);

        internal IList<ObjectId> MarkersAt(long frame) => PointsAt(_markers, frame);
        internal IList<ObjectId> QuizzesAt(long frame) => PointsAt(_quizzes, frame);

        /// <summary>
        /// The first of the frames after the playhead, or the last before it.
        /// </summary>
        internal long? Next(IEnumerable<long> frames, bool forward)
        {
            var playhead = CurrentFrame;
            return forward ? frames.Where(frame => frame > playhead).Cast<long?>().FirstOrDefault() : frames.Where(frame => frame < playhead).Cast<long?>().LastOrDefault();
        }

        internal void MoveTo(IEnumerable<long> frames, bool forward)
        {
            var frame = Next(frames, forward);
            if (frame != null)
                Seek(frame.Value);
        }

        /// <summary>
        /// What a project file keeps of a medium on the track.
        /// </summary>
        internal class SavedMedia
        {
            public string Path;
            public long Start, Length;
        }

        internal List<SavedMedia> SaveMedia(Func<string, string> mediaPath)
            => Track.Media.Select(media => new SavedMedia { Path = mediaPath(media.Path), Start = media.Start, Length = media.Length }).ToList();

        /// <summary>
        /// The track, markers, quizzes and animations a project kept, in place of the present ones.
        /// </summary>
        internal void Load(IEnumerable<SavedMedia> media, IEnumerable<long> markers, IEnumerable<long> quizzes, IEnumerable<long> animations)
        {
            Track.Media.Clear();
            _markers.Clear();
            _quizzes.Clear();
            _animations.Clear();
            foreach (var saved in media)
                Track.Media.Add(new TimelineMediaStandIn(saved.Path, saved.Start, saved.Length));
            foreach (var frame in markers)
                _markers[frame] = new ObjectId();
            foreach (var frame in quizzes)
                _quizzes[frame] = new ObjectId();
            _animations.UnionWith(animations);
        }

        private void AddPoint(SortedDictionary<long, ObjectId> points, long frame)
        {
            if (points.ContainsKey(frame))
                return;
            points[frame] = new ObjectId();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private void AddAnimation(long frame)
        {
            if (_animations.Add(frame))
                Changed?.Invoke(this, EventArgs.Empty);
        }

        private static IList<ObjectId> PointsAt(SortedDictionary<long, ObjectId> points, long frame)
            => points.TryGetValue(frame, out var id) ? new List<ObjectId> { id } : new List<ObjectId>();

        /// <summary>
        /// The length a project file kept or a recording reached.
        /// </summary>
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

        /// <summary>
        /// Moves the playhead within the timeline; playback goes on from there.
        /// </summary>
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

        /// <summary>
        /// Plays from one frame to another, or over and over between them.
        /// </summary>
        internal void Play(long from, long to, bool loop)
        {
            lock (_lock)
            {
                _playStart = from;
                Start(from, to, loop ? from : -1);
            }
            CaptionsGateStandIn.Instance.RaisePlayStateChanged(true);
        }

        /// <summary>
        /// Stops where the playhead is; a recording that played past the end lengthens the timeline.
        /// </summary>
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

        /// <summary>
        /// Stops and puts the playhead back where the last playback started.
        /// </summary>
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

    /// <summary>
    /// The timeline's track: its media, in order.
    /// </summary>
    public class TimelineTrackStandIn : ITimelineTrack
    {
        internal ObservableCollection<TimelineMediaStandIn> Media { get; } = new ObservableCollection<TimelineMediaStandIn>();

        public IEnumerable<ITimelineMedia> MediaList => Media;

        internal long End => Media.Select(media => media.Start + media.Length).DefaultIfEmpty(0).Max();
    }

    /// <summary>
    /// A medium on the track: its file, where it starts and how long it lasts, and whether
    /// it is selected.
    /// </summary>
    public class TimelineMediaStandIn : ITimelineMedia, INotifyPropertyChanged
    {
        private bool _isSelected;

        internal TimelineMediaStandIn(string path, long start, long length)
        {
            (Path, Start, Length) = (path, start, length);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ObjectId MediaId { get; } = new ObjectId();
        public string Path { get; }
        public string Name => System.IO.Path.GetFileName(Path);
        internal long Start { get; }
        internal long Length { get; }

        /// <summary>
        /// Animations and visual effects go on pictures and video, not on sound.
        /// </summary>
        internal bool CanAnimate => Path.MediaKind() != BinItemTypes.Audio;

        public bool EffectBeingAdded { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
            }
        }

        public void ShowEffectAddedPopup(bool show) { }
    }
}
