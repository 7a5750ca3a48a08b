// Stand-in for the editing engine's captions: the captions of the project's one caption track,
// timed in the engine's frames, with their line wraps and their global style, and read from and
// written to caption files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Media;
using WPFCommonFiles.Interfaces;

namespace WPFCommonFiles.DataTypes
{
    /// <summary>
    /// The engine's CaptionsGate: keeps the captions it is handed, ordered by start, and
    /// their global style; a caption shows for its duration or until the next one starts. Each
    /// change is told through the gate's events, during which IsUIUpdating is true.
    /// </summary>
    public class CaptionsGateStandIn : ICaptionsGate
    {
        internal static readonly CaptionsGateStandIn Instance = new CaptionsGateStandIn();

        /// <summary>
        /// A caption holds two lines of at most 32 characters; the rest is past its split index.
        /// </summary>
        private const int CharactersPerLine = 32, LinesPerCaption = 2;
        private const int DefaultDurationSeconds = 4;

        internal class Caption
        {
            public ObjectId Id = new ObjectId();
            public long Frame;
            public long Duration;
            public RichText Text = new RichText();
        }

        private readonly List<Caption> _captions = new List<Caption>();
        private readonly ObjectId _trackId = new ObjectId();
        private Caption _selected, _addAfter;
        private bool _updateSelection;
        private int _uiUpdating;

        /// <summary>
        /// Raised for every change to the captions, which are part of the project.
        /// </summary>
        internal event EventHandler Changed;
        /// <summary>
        /// The length of a new caption from the preferences, in milliseconds; 0 when not set.
        /// </summary>
        internal Func<int> DefaultDurationMilliseconds = () => 0;

        public bool IsReady { get; private set; }
        public event EventHandler GateReady;
        public event EventHandler<CaptionAddedUIEventArgs> CaptionAdded;
        public event EventHandler<CaptionUIEventArgs> CaptionRemoved;
        public event EventHandler<CaptionTextChangedUIEventArgs> CaptionTextChanged;
        public event EventHandler<CaptionTimeChangedUIEventArgs> CaptionTimeChanged;
        public event EventHandler<CaptionIndexChangedUIEventArgs> CaptionIndexChanged;
        public event EventHandler<CaptionSelectionChangedUIEventArgs> CaptionSelectionChanged;
        public event EventHandler<CaptionLockedChangedUIEventArgs> CaptionLockedChanged;
        public event EventHandler<CaptionUIEventArgs> CaptionAddAfterChanged;
        public event EventHandler ClearAllCaptions;
        public event EventHandler<TimelinePlayStateEventArgs> PlayStateChanged;
        public event EventHandler<CaptionDimensionsChangedEventArgs> CaptionDimensionsChanged;
        public event EventHandler<CaptionGlobalPropertiesChangedUIEventArgs> CaptionGlobalPropertiesChanged;

        /// <summary>
        /// The gate is ready once the engine has a canvas to show captions on.
        /// </summary>
        internal void SetReady()
        {
            if (IsReady)
                return;
            IsReady = true;
            GateReady?.Invoke(this, EventArgs.Empty);
        }

        internal void RaisePlayStateChanged(bool isPlaying)
            => PlayStateChanged?.Invoke(this, new TimelinePlayStateEventArgs { IsPlaying = isPlaying });

        /// <summary>
        /// Where the last caption ends; 0 without captions.
        /// </summary>
        internal long EndFrame => _captions.Count == 0 ? 0 : EndOf(_captions.Count - 1);

        private static long Playhead => TimelineStandIn.Instance.CurrentFrame;

        public void AddCaption()
        {
            // After the add-after caption, else at the playhead or after the caption showing there.
            var start = _addAfter != null ? EndOf(_captions.IndexOf(_addAfter)) : Playhead;
            var showing = _captions.FindIndex(c => c.Frame <= start && start < EndOf(_captions.IndexOf(c)));
            if (showing >= 0)
                start = EndOf(showing);
            var milliseconds = DefaultDurationMilliseconds();
            var caption = new Caption
            {
                Frame = start,
                Duration = milliseconds > 0 ? milliseconds * TimelineStandIn.FramesPerSecond / 1000 : DefaultDurationSeconds * TimelineStandIn.FramesPerSecond
            };
            Insert(caption);
            Select(caption);
            SetAddAfter(caption);
        }

        public ObjectId GetSelectedCaptionId() => _selected?.Id;

        /// <summary>
        /// Selecting the caption track selects the caption at the playhead, if none is.
        /// </summary>
        public void SelectCaptionMedia(ObjectId captionableMediaId)
        {
            if (_selected == null)
                Select(_captions.FirstOrDefault(c => c.Frame <= Playhead && Playhead < EndOf(_captions.IndexOf(c))));
        }

        public void DeselectCaption(ObjectId captionableMediaId) => Select(null);

        public void ChangeCaptionText(ObjectId captionableMediaId, ObjectId captionKeyframeId, RichText richText)
        {
            var caption = Find(captionKeyframeId);
            if (caption == null || SameText(caption.Text, richText ?? new RichText()))
                return;
            caption.Text = richText ?? new RichText();
            NotifyText(caption);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void ChangeCaptionDuration(ObjectId captionableMediaId, ObjectId captionKeyframeId, long duration)
        {
            var caption = Find(captionKeyframeId);
            if (caption == null)
                return;
            caption.Duration = Math.Max(1, duration);
            NotifyTime(_captions.IndexOf(caption));
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public bool CanMergeWithNextCaption(ObjectId captionableMediaId, ObjectId captionKeyframeId)
        {
            var index = _captions.IndexOf(Find(captionKeyframeId));
            return index >= 0 && index + 1 < _captions.Count;
        }

        public bool CanMergeWithPreviousCaption(ObjectId captionableMediaId, ObjectId captionKeyframeId)
            => _captions.IndexOf(Find(captionKeyframeId)) > 0;

        public void MergeCaptionWithNext(ObjectId captionableMediaId, ObjectId captionKeyframeId)
        {
            if (CanMergeWithNextCaption(captionableMediaId, captionKeyframeId))
                Merge(_captions.IndexOf(Find(captionKeyframeId)));
        }

        public void MergeCaptionWithPrevious(ObjectId captionableMediaId, ObjectId captionKeyframeId)
        {
            if (CanMergeWithPreviousCaption(captionableMediaId, captionKeyframeId))
                Merge(_captions.IndexOf(Find(captionKeyframeId)) - 1);
        }

        public void MovePlayheadToCaptionStart(ObjectId captionableMediaId, ObjectId captionKeyframeId)
        {
            var caption = Find(captionKeyframeId);
            if (caption == null)
                return;
            TimelineStandIn.Instance.Seek(caption.Frame);
            Select(caption);
        }

        /// <summary>
        /// The caption starts at the playhead and still ends where it did; the playhead must
        /// lie after the previous caption's start and before this one's end.
        /// </summary>
        public void MoveStartOfCaptionToPlayhead(ObjectId captionableMediaId, ObjectId captionKeyframeId)
        {
            var caption = Find(captionKeyframeId);
            var index = _captions.IndexOf(caption);
            var frame = Playhead;
            if (caption == null || frame >= EndOf(index) || (index > 0 && frame <= _captions[index - 1].Frame))
                return;
            caption.Duration = Math.Max(1, caption.Frame + caption.Duration - frame);
            caption.Frame = frame;
            NotifyTime(index - 1);
            NotifyTime(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Splits the text where it no longer fits, or else between the words nearest its
        /// middle; the time is shared in proportion to the text.
        /// </summary>
        public void SplitCaption(ObjectId captionableMediaId, ObjectId captionKeyframeId, RichText richText)
        {
            var caption = Find(captionKeyframeId);
            if (caption == null)
                return;
            var text = caption.Text.Text;
            var splitIndex = SplitIndexOf(caption.Text);
            if (splitIndex <= 0)
            {
                splitIndex = text.LastIndexOf(' ', Math.Max(0, text.Length / 2));
                splitIndex = splitIndex > 0 ? splitIndex + 1 : text.Length / 2;
            }
            Split(caption, splitIndex, null);
        }

        public void SplitText(ObjectId captionableMediaId, ObjectId captionKeyframeId, int splitIndex)
            => Split(Find(captionKeyframeId), splitIndex, null);

        public void SplitTextAtPlayhead(ObjectId captionableMediaId, ObjectId captionKeyframeId, int splitIndex)
            => Split(Find(captionKeyframeId), splitIndex, Playhead);

        /// <summary>
        /// Where the text wraps onto a new line, and in splitIndex where it passes the
        /// caption's last line (-1 when it fits).
        /// </summary>
        public int[] WordWrapIndexes(RichText richText, ref int splitIndex)
        {
            var text = richText?.Text ?? string.Empty;
            var wraps = new List<int>();
            int lineStart = 0, lines = 1;
            splitIndex = -1;
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    lineStart = i + 1;
                }
                else if (i - lineStart >= CharactersPerLine && text[i] != ' ' && text[i] != '\r')
                {
                    // Wrap before the word that passes the line's end, or inside a word longer than a line.
                    var space = text.LastIndexOf(' ', i, i - lineStart);
                    lineStart = space > lineStart ? space + 1 : i;
                    wraps.Add(lineStart);
                }
                else
                {
                    continue;
                }
                if (++lines > LinesPerCaption && splitIndex < 0)
                    splitIndex = lineStart;
            }
            return wraps.ToArray();
        }

        public bool AreThereCaptionsPastPlayhead() => EndFrame > Playhead;

        /// <summary>
        /// Joins the captions from the start chosen into one that lasts to the end of the
        /// timeline, for a sync to cut up again; a sync that starts moves the playhead to that start.
        /// </summary>
        public void CombineAllCaptionsPastOption(SyncCaptionsStart startAt, bool isStartingSync)
        {
            var playhead = Playhead;
            var first = startAt == SyncCaptionsStart.StartAtBeginning ? 0
                : startAt == SyncCaptionsStart.StartAtPlayhead ? _captions.FindIndex(c => EndOf(_captions.IndexOf(c)) > playhead) : -1;
            if (first < 0 || first >= _captions.Count)
                return;
            var end = Math.Max(TimelineStandIn.Instance.Duration, EndFrame);
            while (_captions.Count > first + 1)
                Merge(first);
            var combined = _captions[first];
            combined.Duration = end - combined.Frame;
            NotifyTime(first);
            if (isStartingSync)
                TimelineStandIn.Instance.Seek(startAt == SyncCaptionsStart.StartAtBeginning ? 0 : playhead);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void DeleteAllCaptions()
        {
            if (_captions.Count == 0)
                return;
            _captions.Clear();
            _selected = _addAfter = null;
            Notify(() => ClearAllCaptions?.Invoke(this, EventArgs.Empty));
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the captions as SAMI when the path ends in .smi or .sami, else as SubRip (.srt),
        /// bold and italic as tags; false when the file cannot be written.
        /// </summary>
        public bool ExportCaptions(string filePath)
        {
            var srt = new StringBuilder();
            for (var i = 0; i < _captions.Count; i++)
            {
                srt.AppendLine((i + 1).ToString());
                srt.AppendLine(SrtTime(_captions[i].Frame) + " --> " + SrtTime(EndOf(i)));
                srt.AppendLine(ToTagged(_captions[i].Text).Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
                srt.AppendLine();
            }
            try
            {
                var extension = Path.GetExtension(filePath).ToLowerInvariant();
                File.WriteAllText(filePath, extension == ".smi" || extension == ".sami" ? ToSami() : srt.ToString(), Encoding.UTF8);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                return false;
            }
        }

        /// <summary>
        /// A SYNC block at each caption's start with its text, &amp;, &lt; and &gt; escaped, and a
        /// blank one (&amp;nbsp;) at its end.
        /// </summary>
        private string ToSami()
        {
            var sami = new StringBuilder("<SAMI>" + Environment.NewLine + "<BODY>" + Environment.NewLine);
            for (var i = 0; i < _captions.Count; i++)
            {
                var text = Regex.Replace(ToTagged(_captions[i].Text), "</?[bi]>|[&<>]", m => m.Length > 1 ? m.Value : WebUtility.HtmlEncode(m.Value))
                    .Replace("\r\n", "\n").Replace("\n", "<br>");
                sami.AppendLine($"<SYNC Start={_captions[i].Frame * 1000 / TimelineStandIn.FramesPerSecond}><P>{text}</P></SYNC>");
                sami.AppendLine($"<SYNC Start={EndOf(i) * 1000 / TimelineStandIn.FramesPerSecond}><P>&nbsp;</P></SYNC>");
            }
            return sami.AppendLine("</BODY>").AppendLine("</SAMI>").ToString();
        }

        /// <summary>
        /// Adds the captions of a SubRip (.srt) or SAMI (.smi, .sami) file; false when the file
        /// cannot be read or holds none.
        /// </summary>
        public bool ImportCaptions(string filePath)
        {
            List<Caption> captions;
            try
            {
                var content = File.ReadAllText(filePath);
                var extension = Path.GetExtension(filePath).ToLowerInvariant();
                captions = extension == ".smi" || extension == ".sami" ? ReadSami(content) : ReadSrt(content);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                return false;
            }
            if (captions.Count == 0)
                return false;
            captions.ForEach(Insert);
            return true;
        }

        // The playback stopper and the edit brackets keep the engine's own timeline still; nothing to do here.
        public void EnablePlaybackStopper() { }
        public void DisablePlaybackStopper() { }

        /// <summary>
        /// While on, selection and add-after changes are told; turning it on tells the current ones.
        /// </summary>
        public void SetShouldUpdateSelectionAndAddAfter(bool shouldUpdate)
        {
            if (_updateSelection == shouldUpdate)
                return;
            _updateSelection = shouldUpdate;
            if (!shouldUpdate)
                return;
            Notify(() => CaptionSelectionChanged?.Invoke(this, new CaptionSelectionChangedUIEventArgs { CaptionKeyframeId = _selected?.Id }));
            Notify(() => CaptionAddAfterChanged?.Invoke(this, new CaptionUIEventArgs { CaptionKeyframeId = _addAfter?.Id }));
        }

        public bool IsUIUpdating() => _uiUpdating > 0;
        public void StartControlEdit(FreezeType freezeType) { }
        public void EndControlEdit(FreezeType freezeType, bool cancel) { }
        public List<string> GetADAFontList() => new List<string>();
        public string GetDefaultADAFont() => string.Empty;
        public void MakeCompliant() { }
        public void SetGlobalFontFamily(string fontFamily) => SetStyle(ref _style.FontFamily, fontFamily);
        public void SetGlobalFontSize(int fontSize) => SetStyle(ref _style.FontSize, fontSize);
        public void SetGlobalTextColor(Color color) => SetStyle(ref _style.TextColor, color);
        public void SetGlobalFillColor(Color color) => SetStyle(ref _style.FillColor, color);
        public void SetGlobalTextAlignment(FontAlignment alignment) => SetStyle(ref _style.Alignment, alignment);

        /// <summary>
        /// The global style of the captions as the project file keeps it; a new project's is white
        /// Arial of size 16, centred, on a black fill 75% opaque.
        /// </summary>
        internal class SavedStyle
        {
            public string FontFamily = "Arial";
            public int FontSize = 16;
            public Color TextColor = Colors.White, FillColor = Color.FromArgb(191, 0, 0, 0);
            public FontAlignment Alignment = FontAlignment.Center;
        }

        private SavedStyle _style = new SavedStyle();

        internal SavedStyle SaveStyle() => _style;

        /// <summary>
        /// Takes the style a project kept (a new project's when it kept none) and tells it.
        /// </summary>
        internal void LoadStyle(SavedStyle style)
        {
            _style = style ?? new SavedStyle();
            NotifyStyle();
        }

        /// <summary>
        /// A new value of the style is told and changes the project; the same value again does
        /// nothing.
        /// </summary>
        private void SetStyle<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            NotifyStyle();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Tells the whole style; the compliance rules are the engine's, so the stand-in finds none
        /// broken.
        /// </summary>
        private void NotifyStyle()
            => Notify(() => CaptionGlobalPropertiesChanged?.Invoke(this, new CaptionGlobalPropertiesChangedUIEventArgs
            {
                FontFamily = _style.FontFamily, FontSize = _style.FontSize, TextColor = _style.TextColor, FillColor = _style.FillColor, Alignment = _style.Alignment,
                ComplianceStatus = new ADAComplianceStatus
                {
                    AlignmentCompliant = true, BackgroundColorCompliant = true, BackgroundOpacityCompliant = true,
                    FontColorCompliant = true, FontFamilyCompliant = true, FontSizeCompliant = true
                }
            }));

        /// <summary>
        /// Adds a caption of plain text, as speech to text finds one.
        /// </summary>
        internal void Add(long frame, long duration, string text)
            => Insert(new Caption { Frame = frame, Duration = duration, Text = new RichText(text, new List<IntegerRange>(), new List<IntegerRange>()) });

        /// <summary>
        /// A caption as a project file keeps it: bold and italic are tags in its text.
        /// </summary>
        internal class SavedCaption
        {
            public long Frame;
            public long Duration;
            public string Text;
        }

        internal List<SavedCaption> Save()
            => _captions.Select(c => new SavedCaption { Frame = c.Frame, Duration = c.Duration, Text = ToTagged(c.Text) }).ToList();

        /// <summary>
        /// Replaces the captions with those a project kept.
        /// </summary>
        internal void Load(IEnumerable<SavedCaption> captions)
        {
            DeleteAllCaptions();
            foreach (var saved in captions ?? Enumerable.Empty<SavedCaption>())
                Insert(new Caption { Frame = saved.Frame, Duration = Math.Max(1, saved.Duration), Text = FromTagged(saved.Text) });
        }

        private Caption Find(ObjectId id) => id == null ? null : _captions.FirstOrDefault(c => c.Id == id);

        private long EndOf(int index)
        {
            var caption = _captions[index];
            var end = caption.Frame + caption.Duration;
            return index + 1 < _captions.Count ? Math.Min(end, _captions[index + 1].Frame) : end;
        }

        private void Notify(Action raise)
        {
            _uiUpdating++;
            try
            {
                raise();
            }
            finally
            {
                _uiUpdating--;
            }
        }

        private void NotifyText(Caption caption)
            => Notify(() => CaptionTextChanged?.Invoke(this, new CaptionTextChangedUIEventArgs
                { CaptionKeyframeId = caption.Id, RichText = caption.Text, SplitIndex = SplitIndexOf(caption.Text) }));

        private void NotifyTime(int index)
        {
            if (index < 0 || index >= _captions.Count)
                return;
            var caption = _captions[index];
            Notify(() => CaptionTimeChanged?.Invoke(this, new CaptionTimeChangedUIEventArgs
                { CaptionKeyframeId = caption.Id, Frame = caption.Frame, EndFrame = EndOf(index), FullDuration = caption.Duration }));
        }

        private void Insert(Caption caption)
        {
            var index = _captions.FindLastIndex(c => c.Frame <= caption.Frame) + 1;
            _captions.Insert(index, caption);
            Notify(() => CaptionAdded?.Invoke(this, new CaptionAddedUIEventArgs
            {
                Index = index, CaptionableMediaId = _trackId, CaptionKeyframeId = caption.Id, Frame = caption.Frame, EndFrame = EndOf(index),
                FullDuration = caption.Duration, RichText = caption.Text, SplitIndex = SplitIndexOf(caption.Text)
            }));
            NotifyTime(index - 1);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private void Remove(Caption caption)
        {
            var index = _captions.IndexOf(caption);
            if (_selected == caption)
                Select(null);
            if (_addAfter == caption)
                SetAddAfter(null);
            _captions.RemoveAt(index);
            Notify(() => CaptionRemoved?.Invoke(this, new CaptionUIEventArgs { CaptionKeyframeId = caption.Id }));
            NotifyTime(index - 1);
        }

        private void Select(Caption caption)
        {
            if (_selected == caption)
                return;
            _selected = caption;
            if (_updateSelection)
                Notify(() => CaptionSelectionChanged?.Invoke(this, new CaptionSelectionChangedUIEventArgs { CaptionKeyframeId = caption?.Id }));
        }

        private void SetAddAfter(Caption caption)
        {
            _addAfter = caption;
            if (_updateSelection)
                Notify(() => CaptionAddAfterChanged?.Invoke(this, new CaptionUIEventArgs { CaptionKeyframeId = caption?.Id }));
        }

        /// <summary>
        /// The caption at index takes the next one's text and lasts to its end.
        /// </summary>
        private void Merge(int index)
        {
            Caption first = _captions[index], second = _captions[index + 1];
            var end = second.Frame + second.Duration;
            var secondWasSelected = _selected == second;
            first.Text = Join(first.Text, second.Text);
            Remove(second);
            first.Duration = end - first.Frame;
            NotifyText(first);
            NotifyTime(index);
            if (secondWasSelected)
                Select(first);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The text before splitIndex stays; the rest starts a caption at the frame given, or
        /// at the share of the time the text before it takes.
        /// </summary>
        private void Split(Caption caption, int splitIndex, long? atFrame)
        {
            if (caption == null)
                return;
            var index = _captions.IndexOf(caption);
            var end = EndOf(index);
            var text = caption.Text.Text;
            splitIndex = Math.Max(0, Math.Min(splitIndex, text.Length));
            var frame = atFrame ?? caption.Frame + (end - caption.Frame) * splitIndex / Math.Max(1, text.Length);
            if (frame <= caption.Frame || frame >= end)
                return;
            var rest = Cut(caption.Text, splitIndex);
            caption.Text = Cut(caption.Text, 0, splitIndex);
            caption.Duration = frame - caption.Frame;
            NotifyText(caption);
            NotifyTime(index);
            Insert(new Caption { Frame = frame, Duration = end - frame, Text = rest });
        }

        private int SplitIndexOf(RichText richText)
        {
            var splitIndex = -1;
            WordWrapIndexes(richText, ref splitIndex);
            return splitIndex;
        }

        private static bool SameText(RichText a, RichText b)
            => a.Text == b.Text && (a.BoldRanges ?? new List<IntegerRange>()).SequenceEqual(b.BoldRanges ?? new List<IntegerRange>())
               && (a.ItalicRanges ?? new List<IntegerRange>()).SequenceEqual(b.ItalicRanges ?? new List<IntegerRange>());

        private static RichText Join(RichText a, RichText b)
        {
            var separator = a.Text.Length > 0 && b.Text.Length > 0 ? " " : string.Empty;
            var offset = a.Text.Length + separator.Length;
            List<IntegerRange> Shifted(List<IntegerRange> first, List<IntegerRange> second)
                => (first ?? new List<IntegerRange>()).Concat((second ?? new List<IntegerRange>()).Select(r => new IntegerRange(r.Start + offset, r.End + offset))).ToList();
            return new RichText(a.Text + separator + b.Text, Shifted(a.BoldRanges, b.BoldRanges), Shifted(a.ItalicRanges, b.ItalicRanges));
        }

        /// <summary>
        /// The text from start to end (to its end when not given), spaces at the cut trimmed,
        /// with the bold and italic ranges inside it.
        /// </summary>
        private static RichText Cut(RichText richText, int start, int? end = null)
        {
            var text = richText.Text;
            var stop = end ?? text.Length;
            while (start < stop && char.IsWhiteSpace(text[start]) && end == null)
                start++;
            while (stop > start && char.IsWhiteSpace(text[stop - 1]) && end != null)
                stop--;
            List<IntegerRange> Inside(List<IntegerRange> ranges)
                => (ranges ?? new List<IntegerRange>()).Where(r => r.End > start && r.Start < stop)
                    .Select(r => new IntegerRange(Math.Max(r.Start, start) - start, Math.Min(r.End, stop) - start)).ToList();
            return new RichText(text.Substring(start, stop - start), Inside(richText.BoldRanges), Inside(richText.ItalicRanges));
        }

        private static string SrtTime(long frame)
        {
            var time = TimeSpan.FromMilliseconds(frame * 1000.0 / TimelineStandIn.FramesPerSecond);
            return $"{(int)time.TotalHours:00}:{time.Minutes:00}:{time.Seconds:00},{time.Milliseconds:000}";
        }

        private static long ToFrame(double milliseconds) => (long)Math.Round(milliseconds * TimelineStandIn.FramesPerSecond / 1000);

        private static List<Caption> ReadSrt(string content)
        {
            var cue = new Regex(@"^(\d+):(\d+):(\d+)[,.](\d+)\s*-->\s*(\d+):(\d+):(\d+)[,.](\d+)[^\n]*\n((?:[^\r\n]+\r?\n?)*)", RegexOptions.Multiline);
            double Milliseconds(Match m, int group) => ((int.Parse(m.Groups[group].Value) * 60 + int.Parse(m.Groups[group + 1].Value)) * 60
                + int.Parse(m.Groups[group + 2].Value)) * 1000.0 + int.Parse(m.Groups[group + 3].Value.PadRight(3, '0').Substring(0, 3));
            return cue.Matches(content.Replace("\r\n", "\n")).Cast<Match>().Select(m => new Caption
            {
                Frame = ToFrame(Milliseconds(m, 1)),
                Duration = Math.Max(1, ToFrame(Milliseconds(m, 5)) - ToFrame(Milliseconds(m, 1))),
                Text = FromTagged(m.Groups[9].Value.TrimEnd('\n')),
            }).ToList();
        }

        /// <summary>
        /// Each SYNC block starts a caption that lasts to the next one, an empty one too; a blank
        /// block (&amp;nbsp;) only ends the one before.
        /// </summary>
        private static List<Caption> ReadSami(string content)
        {
            string Text(string html)
            {
                html = Regex.Replace(Regex.Replace(html, @"\s+", " "), @"\s*<br\s*/?>\s*", "\n", RegexOptions.IgnoreCase);
                return WebUtility.HtmlDecode(Regex.Replace(html, @"<(?!/?[bi]>)[^>]*>", string.Empty, RegexOptions.IgnoreCase)).Trim();
            }
            var syncs = Regex.Matches(content, @"<sync\s+start\s*=\s*""?(\d+)""?[^>]*>(.*?)(?=<sync|</body|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline)
                .Cast<Match>().Select(m => (Start: ToFrame(double.Parse(m.Groups[1].Value)), Text: Text(m.Groups[2].Value),
                    Blank: m.Groups[2].Value.IndexOf("&nbsp;", StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            var captions = new List<Caption>();
            for (var i = 0; i < syncs.Count; i++)
            {
                if (syncs[i].Text.Length == 0 && syncs[i].Blank)
                    continue;
                var end = i + 1 < syncs.Count ? syncs[i + 1].Start : syncs[i].Start + DefaultDurationSeconds * TimelineStandIn.FramesPerSecond;
                captions.Add(new Caption { Frame = syncs[i].Start, Duration = Math.Max(1, end - syncs[i].Start), Text = FromTagged(syncs[i].Text) });
            }
            return captions;
        }

        /// <summary>
        /// The text with its bold ranges in &lt;b&gt; tags and its italic ranges in &lt;i&gt; tags.
        /// </summary>
        private static string ToTagged(RichText richText)
        {
            var text = richText.Text;
            var tags = new SortedDictionary<int, string>();
            void Tag(List<IntegerRange> ranges, string name)
            {
                foreach (var range in ranges ?? new List<IntegerRange>())
                {
                    tags.TryGetValue(range.Start, out var atStart);
                    tags[range.Start] = atStart + "<" + name + ">";
                    tags.TryGetValue(range.End, out var atEnd);
                    tags[range.End] = "</" + name + ">" + atEnd;
                }
            }
            Tag(richText.BoldRanges, "b");
            Tag(richText.ItalicRanges, "i");
            var tagged = new StringBuilder(text);
            foreach (var tag in tags.Reverse().Where(t => t.Key >= 0 && t.Key <= text.Length))
                tagged.Insert(tag.Key, tag.Value);
            return tagged.ToString();
        }

        /// <summary>
        /// Reads &lt;b&gt; and &lt;i&gt; tags into bold and italic ranges; any other text is kept as it is.
        /// </summary>
        private static RichText FromTagged(string tagged)
        {
            var text = new StringBuilder();
            var bold = new List<IntegerRange>();
            var italic = new List<IntegerRange>();
            int boldStart = -1, italicStart = -1, position = 0;
            foreach (Match tag in Regex.Matches(tagged ?? string.Empty, "</?[bi]>", RegexOptions.IgnoreCase))
            {
                text.Append(tagged, position, tag.Index - position);
                position = tag.Index + tag.Length;
                switch (tag.Value.ToLowerInvariant())
                {
                    case "<b>": boldStart = text.Length; break;
                    case "<i>": italicStart = text.Length; break;
                    case "</b>" when boldStart >= 0: bold.Add(new IntegerRange(boldStart, text.Length)); boldStart = -1; break;
                    case "</i>" when italicStart >= 0: italic.Add(new IntegerRange(italicStart, text.Length)); italicStart = -1; break;
                }
            }
            text.Append(tagged, position, (tagged ?? string.Empty).Length - position);
            if (boldStart >= 0)
                bold.Add(new IntegerRange(boldStart, text.Length));
            if (italicStart >= 0)
                italic.Add(new IntegerRange(italicStart, text.Length));
            return new RichText(text.ToString(), bold, italic);
        }
    }
}
