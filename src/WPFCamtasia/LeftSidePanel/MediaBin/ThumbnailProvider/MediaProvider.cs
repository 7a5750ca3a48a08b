/*
 * Flattens every track's media list in track order, read afresh from the timeline view model on
 * each call. SelectedMedia copies the selected media into a new list. MediaFromId returns the
 * first medium whose id equals the given one, or null.
 */
using System.Collections.Generic;
using System.Linq;
using WPFCommonFiles.DataTypes;
using WPFTimeline.Interfaces;
using WPFTimeline.ViewModel.TimelineViewModel;

namespace WPFCamtasia.LeftSidePanel.MediaBin.ThumbnailProvider
{
    /// <summary>
    /// The media on the timeline's tracks: the selected ones, or one found by its id.
    /// </summary>
    public class MediaProvider : IMediaProvider
    {
        private readonly TimelineViewModel _timelineViewModel;

        public MediaProvider(TimelineViewModel timelineViewModel)
        {
            _timelineViewModel = timelineViewModel;
        }

        private IEnumerable<ITimelineMedia> TimelineMedia => _timelineViewModel.Tracks.SelectMany(track => track.MediaList);

        public IList<ITimelineMedia> SelectedMedia() => TimelineMedia.Where(media => media.IsSelected).ToList();

        /// <summary>
        /// The static Equals also copes with a null id on either side.
        /// </summary>
        public ITimelineMedia MediaFromId(ObjectId mediaId) => TimelineMedia.FirstOrDefault(media => Equals(media.MediaId, mediaId));
    }
}
