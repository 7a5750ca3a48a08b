// Stand-in for the editing engine's project, canvas and playback: the project is a small JSON file
// of its media, captions and their style, narration script, canvas size and metadata; the recent
// lists and the engine's settings are kept in the editor's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json;
using WPFCommonFiles.Helpers;
using WPFCommonFiles.Interfaces;

namespace WPFCommonFiles.Interfaces
{
    public partial interface IEditorInterop
    {
        /// <summary>
        /// Saves the project to the file given, which becomes the project's file.
        /// </summary>
        WPFCommonFiles.DataTypes.SaveProjectStatus SaveProjectAs(string fileName);
    }
}

namespace WPFCommonFiles.DataTypes
{
    public partial class EditorInteropManager
    {
        internal const string ProjectFilter = "Project (*.proj)|*.proj";
        private const string ZipFilter = "Zipped project (*.zip)|*.zip";
        private const int MaxRecent = 10;
        private static readonly double[] ZoomSteps = { 0.25, 0.5, 0.75, 1, 2, 3 };

        /// <summary>
        /// What a project file holds; media paths are relative to the file where they can be.
        /// </summary>
        internal class ProjectFile
        {
            public List<string> Media = new List<string>();
            public List<CaptionsGateStandIn.SavedCaption> Captions = new List<CaptionsGateStandIn.SavedCaption>();
            public CaptionsGateStandIn.SavedStyle CaptionStyle = new CaptionsGateStandIn.SavedStyle();
            public string NarrationScript = string.Empty;
            public int Width = 1920, Height = 1080, Red, Green, Blue;
            public long Length;
            public Dictionary<string, string> MetaData = new Dictionary<string, string>();
            public List<TimelineStandIn.SavedMedia> Timeline = new List<TimelineStandIn.SavedMedia>();
            public List<long> Markers = new List<long>(), Quizzes = new List<long>(), Animations = new List<long>();
        }

        private string _projectPath;
        private string _saveError;
        private bool _loading;
        private bool _canvasCreated;
        private IntPtr _canvasHost;
        private CanvasWindow _canvasWindow;
        private int _canvasWidth, _canvasHeight;
        private double _zoomLevel = 1;
        private bool _fitCanvas;

        private static TimelineStandIn Timeline => TimelineStandIn.Instance;

        /// <summary>
        /// The engine's settings, kept in EngineSettings.json in the editor's folder so that
        /// the next start reads them back; a missing or unreadable file gives a new install's.
        /// </summary>
        internal class NativeSettings
        {
            private const string FileName = "EngineSettings.json";

            public Dictionary<NativeConfigType, int> IntValues = new Dictionary<NativeConfigType, int>();
            public Dictionary<NativeConfigType, string> StringValues = new Dictionary<NativeConfigType, string>();
            public Dictionary<NativeConfigType, bool> BoolValues = new Dictionary<NativeConfigType, bool>();

            /// <summary>
            /// A new install's values where it has one: durations in milliseconds, hotkeys as
            /// the preferences write them.
            /// </summary>
            public static readonly Dictionary<NativeConfigType, int> IntDefaults = new Dictionary<NativeConfigType, int>
            {
                [NativeConfigType.TransitionDuration] = 1000, [NativeConfigType.ImageDuration] = 5000, [NativeConfigType.CalloutDuration] = 5000,
                [NativeConfigType.AnimationDuration] = 1000, [NativeConfigType.ProductionPreviewDuration] = 10000, [NativeConfigType.CaptionsDuration] = 4000,
            };
            public static readonly Dictionary<NativeConfigType, string> StringDefaults = new Dictionary<NativeConfigType, string>
            {
                [NativeConfigType.CalloutKey] = "Control+Shift+L", [NativeConfigType.AnimationKey] = "Control+Shift+A", [NativeConfigType.CaptionKey] = "Control+Shift+C",
                [NativeConfigType.TransitionKey] = "Control+Shift+T", [NativeConfigType.MarkerKey] = "Control+Shift+M", [NativeConfigType.QuizKey] = "Control+Shift+Q",
                [NativeConfigType.SplitMediaKey] = "Control+Shift+X", [NativeConfigType.ExtendFrameKey] = "Control+Shift+E",
            };

            public static NativeSettings Read() => EngineFolders.ReadJson<NativeSettings>(FileName);

            /// <summary>
            /// Sets one value and writes the settings at once.
            /// </summary>
            public void Write<T>(Dictionary<NativeConfigType, T> values, NativeConfigType configType, T value)
            {
                values[configType] = value;
                EngineFolders.WriteJson(FileName, this);
            }
        }

        /// <summary>
        /// The recent lists are read from the editor's folder; media, captions and the narration
        /// script handed to the engine's gates are changes to the project.
        /// </summary>
        private void AttachProject()
        {
            _recentProjects.AddRange(ReadList("RecentProjectsPath"));
            _recentRecordings.AddRange(ReadList("RecentRecordingsPath"));
            MediaBinGateStandIn.Instance.UpdateBinItem += (sender, e) => ProjectChanged();
            CaptionsGateStandIn.Instance.Changed += (sender, e) => ProjectChanged();
            VoiceNarrationGateStandIn.Instance.Changed += (sender, e) => ProjectChanged();
            Timeline.Changed += (sender, e) => ProjectChanged();
            AssetLibraryGateStandIn.Instance.CopyAssets = () => GetNativeConfigBoolValue(NativeConfigType.CopyAssetsToLibrary);
            CaptionsGateStandIn.Instance.DefaultDurationMilliseconds = () => GetNativeConfigIntValue(NativeConfigType.CaptionsDuration);
        }

        private void ProjectChanged()
        {
            if (!_loading)
                HasUnsavedChanges = true;
        }

        public bool IsSavedProject() => !string.IsNullOrEmpty(_projectPath);

        public bool NewProject()
        {
            if (!ConfirmDiscardChanges())
                return false;
            var project = new ProjectFile();
            int width = GetNativeConfigIntValue(NativeConfigType.CanvasWidth), height = GetNativeConfigIntValue(NativeConfigType.CanvasHeight);
            if (width > 0 && height > 0)
                (project.Width, project.Height) = (width, height);
            LoadProject(project, null, new string[0]);
            return true;
        }

        /// <summary>
        /// A project is opened only from a file that exists, once the changes to the open one are saved or given up.
        /// </summary>
        public bool PrepareForProjectLoad(string fileName)
        {
            if (!File.Exists(fileName))
            {
                ShowError($"The project {fileName} does not exist.");
                return false;
            }
            return ConfirmDiscardChanges();
        }

        /// <summary>
        /// Opens a project file, or the project in a zipped project, which is unpacked into the project folder;
        /// a zipped project that is refused leaves no folder there and is named in the error as the zip.
        /// </summary>
        public bool OpenProject(string fileName)
        {
            ProjectFile project;
            string[] media;
            string unpackedFolder = null, projectPath = fileName;
            try
            {
                if (string.Equals(Path.GetExtension(fileName), ".zip", StringComparison.OrdinalIgnoreCase))
                    unpackedFolder = Path.GetDirectoryName(projectPath = UnzipProject(fileName));
                project = JsonConvert.DeserializeObject<ProjectFile>(File.ReadAllText(projectPath)) ?? throw new InvalidDataException("The file is empty.");
                var folder = Path.GetDirectoryName(Path.GetFullPath(projectPath));
                media = project.Media.Select(path => Path.GetFullPath(Path.Combine(folder, path))).ToArray();
                project.Timeline.ForEach(clip => clip.Path = Path.GetFullPath(Path.Combine(folder, clip.Path)));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is JsonException || e is ArgumentException || e is NotSupportedException || e is InvalidDataException)
            {
                if (unpackedFolder != null)
                    Directory.Delete(unpackedFolder, true);
                ShowError($"The project {fileName} cannot be opened: {e.Message}");
                return false;
            }
            LoadProject(project, projectPath, media);
            return true;
        }

        public void SaveProject()
        {
            if (!IsSavedProject())
                SaveProjectAs();
            else if (SaveProjectAs(_projectPath) != SaveProjectStatus.kOK)
                ShowError(_saveError);
        }

        /// <summary>
        /// Asks where to save the project: cancelled when nothing is chosen, failed when the file cannot be written.
        /// </summary>
        public SaveProjectStatus SaveProjectAs()
        {
            var dialog = new Microsoft.Win32.SaveFileDialog
            {
                Filter = ProjectFilter,
                DefaultExt = ".proj",
                InitialDirectory = IsSavedProject() ? Path.GetDirectoryName(_projectPath) : ProgramInfoInteropStandIn.Instance.GetProjectFolder(),
                FileName = IsSavedProject() ? Path.GetFileName(_projectPath) : string.Empty
            };
            if (dialog.ShowDialog() != true)
                return SaveProjectStatus.kCancel;
            var status = SaveProjectAs(dialog.FileName);
            if (status != SaveProjectStatus.kOK)
                ShowError(_saveError);
            return status;
        }

        public SaveProjectStatus SaveProjectAs(string fileName)
        {
            try
            {
                var folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
                var project = CurrentProject(path => RelativePath(folder, path));
                File.WriteAllText(fileName, JsonConvert.SerializeObject(project, Formatting.Indented));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                _saveError = $"The project cannot be saved to {fileName}: {e.Message}";
                return SaveProjectStatus.kFailed;
            }
            SetProjectPath(fileName);
            return SaveProjectStatus.kOK;
        }

        /// <summary>
        /// Closing, or replacing the project, goes ahead when nothing is unsaved or the user
        /// saves or gives up the changes.
        /// </summary>
        private bool ConfirmDiscardChanges()
        {
            if (!HasUnsavedChanges)
                return true;
            var answer = System.Windows.MessageBox.Show("The project has changes that are not saved. Save them?", string.Empty,
                System.Windows.MessageBoxButton.YesNoCancel, System.Windows.MessageBoxImage.Question);
            if (answer == System.Windows.MessageBoxResult.No)
                return true;
            if (answer != System.Windows.MessageBoxResult.Yes)
                return false;
            SaveProject();
            return !HasUnsavedChanges;
        }

        public string GetImportZippedProjectPath()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = ZipFilter, InitialDirectory = ProgramInfoInteropStandIn.Instance.GetProjectFolder() };
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        /// <summary>
        /// Zips the project file with its media, which the zipped project refers to by name.
        /// </summary>
        public void ExportAsZip()
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = ZipFilter, DefaultExt = ".zip", FileName = Path.GetFileNameWithoutExtension(_projectPath ?? "Project") };
            if (dialog.ShowDialog() != true)
                return;
            try
            {
                File.Delete(dialog.FileName);
                using (var zip = ZipFile.Open(dialog.FileName, ZipArchiveMode.Create))
                {
                    var names = new Dictionary<string, string>();
                    foreach (var path in MediaBinGateStandIn.Instance.Media)
                    {
                        var name = "Media/" + names.Count + "_" + Path.GetFileName(path);
                        zip.CreateEntryFromFile(path, name);
                        names[path] = name;
                    }
                    using (var writer = new StreamWriter(zip.CreateEntry(Path.GetFileNameWithoutExtension(dialog.FileName) + ".proj").Open()))
                        writer.Write(JsonConvert.SerializeObject(CurrentProject(path => names[path]), Formatting.Indented));
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                ShowError($"The project cannot be zipped to {dialog.FileName}: {e.Message}");
            }
        }

        public void ExtractToDirectory(string source, string destination) => ZipFile.ExtractToDirectory(source, destination);

        /// <summary>
        /// A project or zipped project dropped on the editor is opened as if asked for; a
        /// library archive is imported into the library.
        /// </summary>
        public void DropProjectOrZipFromExplorer(string filePath)
        {
            if (filePath.IsValidLibzipExtension())
                AssetLibraryGateStandIn.Instance.ImportAssetsFromLibzip(filePath);
            else
                ProjectGateStandIn.Instance.RequestLoad(filePath);
            ExplorerDropped?.Invoke(this, EventArgs.Empty);
        }

        public List<string> GetRecentRecordings() => new List<string>(_recentRecordings);

        /// <summary>
        /// Puts an existing recording first in the recent list; one that no longer exists leaves it.
        /// </summary>
        public bool UpdateRecentRecording(string recordingPath)
        {
            var exists = File.Exists(recordingPath);
            AddRecent(_recentRecordings, "RecentRecordingsPath", recordingPath, exists);
            return exists;
        }

        /// <summary>
        /// The project's canvas size and colour; accepted changes are changes to the project.
        /// </summary>
        public void EditingDimensions()
        {
            if (!EditingDimensionsDlgStandIn.Instance.Show(Timeline.Duration == 0 && MediaBinGateStandIn.Instance.Media.Count == 0))
                return;
            ProjectChanged();
            if (_fitCanvas)
                CanvasZoomToFit();
        }

        public void CreateCanvasObject(IntPtr hwndHost, int width, int height)
        {
            (_canvasHost, _canvasWidth, _canvasHeight) = (hwndHost, width, height);
            _canvasCreated = true;
            _canvasWindow?.ReleaseHandle();
            _canvasWindow = new CanvasWindow(this, hwndHost);
            CaptionsGateStandIn.Instance.SetReady();
        }

        public IntPtr GetCanvasObject() => _canvasHost;

        public void ResizeCanvasObject(int width, int height)
        {
            (_canvasWidth, _canvasHeight) = (width, height);
            if (_fitCanvas)
                CanvasZoomToFit();
        }

        public bool CanZoomCanvas() => _canvasCreated;
        public void CanvasSetZoomLevel(double zoomLevel) => SetZoom(zoomLevel, false);
        public void CanvasZoomIn() => SetZoom(ZoomSteps.Where(step => step > _zoomLevel + 0.001).DefaultIfEmpty(ZoomSteps.Last()).First(), false);
        public void CanvasZoomOut() => SetZoom(ZoomSteps.Where(step => step < _zoomLevel - 0.001).DefaultIfEmpty(ZoomSteps[0]).Last(), false);

        /// <summary>
        /// The zoom at which the whole canvas fits the window hosting it.
        /// </summary>
        public void CanvasZoomToFit()
        {
            var dimensions = EditingDimensionsDlgStandIn.Instance;
            SetZoom(_canvasWidth > 0 && _canvasHeight > 0 ? Math.Min((double)_canvasWidth / dimensions.Width, (double)_canvasHeight / dimensions.Height) : 1, true);
        }

        public void ToggleCanvasFit(bool fitCanvasToWindow)
        {
            _fitCanvas = fitCanvasToWindow;
            if (fitCanvasToWindow)
                CanvasZoomToFit();
        }

        private void SetZoom(double zoomLevel, bool fit)
        {
            (_zoomLevel, _fitCanvas) = (zoomLevel, fit);
            CanvasZoomUpdated?.Invoke(this, new CanvasZoomEventArgs { CanvasZoomLevel = zoomLevel, CanvasFit = fit });
        }

        // Playback needs the canvas to show it.
        public bool CanPlayPause() => _canvasCreated;
        public void Play() => Timeline.Play(Timeline.CurrentFrame >= Timeline.Duration ? 0 : Timeline.CurrentFrame, Timeline.Duration, false);
        public void Pause() => Timeline.Pause();
        public void Stop() => Timeline.Pause();
        public void PlayFromPreviousStartTime() => Timeline.ReturnToPlayStart();
        public void PlayIndefinitely() => Timeline.Play(Timeline.CurrentFrame, long.MaxValue, false);
        public void PlaySelection(long startFrame, long endFrame, bool stopAtEnd) => Timeline.Play(startFrame, stopAtEnd ? endFrame : Timeline.Duration, false);
        public void LoopSelection(long startFrame, long endFrame) => Timeline.Play(startFrame, endFrame, true);
        public void SeekToBeginning(bool extendSelection) => Timeline.Seek(0);
        public void SeekToEnd(bool extendSelection) => Timeline.Seek(Timeline.Duration);
        public void StepBack() => Timeline.Seek(Timeline.CurrentFrame - 1);
        public void StepForward() => Timeline.Seek(Timeline.CurrentFrame + 1);

        private void LoadProject(ProjectFile project, string fileName, string[] media)
        {
            _loading = true;
            try
            {
                Timeline.Pause();
                MediaBinGateStandIn.Instance.Clear();
                MediaBinGateStandIn.Instance.AddMediaToBin(media, false);
                CaptionsGateStandIn.Instance.Load(project.Captions);
                CaptionsGateStandIn.Instance.LoadStyle(project.CaptionStyle);
                VoiceNarrationGateStandIn.Instance.LoadScript(project.NarrationScript);
                var dimensions = EditingDimensionsDlgStandIn.Instance;
                (dimensions.Width, dimensions.Height, dimensions.Red, dimensions.Green, dimensions.Blue) = (project.Width, project.Height, project.Red, project.Green, project.Blue);
                Timeline.Load(project.Timeline, project.Markers, project.Quizzes, project.Animations);
                Timeline.Length = project.Length;
                Timeline.Seek(0);
                _projectMetaData.Clear();
                foreach (var item in project.MetaData ?? new Dictionary<string, string>())
                    _projectMetaData[item.Key] = item.Value;
            }
            finally
            {
                _loading = false;
            }
            if (fileName == null)
            {
                _projectPath = null;
                HasUnsavedChanges = false;
                ProjectFileNameChanged?.Invoke(this, new ProjectFileNameChangedEventArgs { ProjectFileName = string.Empty });
            }
            else
            {
                SetProjectPath(fileName);
            }
        }

        private ProjectFile CurrentProject(Func<string, string> mediaPath)
        {
            var dimensions = EditingDimensionsDlgStandIn.Instance;
            return new ProjectFile
            {
                Media = MediaBinGateStandIn.Instance.Media.Select(mediaPath).ToList(),
                Captions = CaptionsGateStandIn.Instance.Save(),
                CaptionStyle = CaptionsGateStandIn.Instance.SaveStyle(),
                NarrationScript = VoiceNarrationGateStandIn.Instance.SaveScript(),
                Width = dimensions.Width, Height = dimensions.Height, Red = dimensions.Red, Green = dimensions.Green, Blue = dimensions.Blue,
                Length = Timeline.Length,
                MetaData = new Dictionary<string, string>(_projectMetaData),
                Timeline = Timeline.SaveMedia(mediaPath),
                Markers = Timeline.Markers.ToList(), Quizzes = Timeline.Quizzes.ToList(), Animations = Timeline.Animations.ToList()
            };
        }

        private void SetProjectPath(string fileName)
        {
            _projectPath = Path.GetFullPath(fileName);
            HasUnsavedChanges = false;
            AddRecent(_recentProjects, "RecentProjectsPath", _projectPath, true);
            ProjectFileNameChanged?.Invoke(this, new ProjectFileNameChangedEventArgs { ProjectFileName = _projectPath });
        }

        /// <summary>
        /// Unpacks a zipped project into a new folder of the project folder; the project file in it.
        /// A damaged zip, or one with no project file, leaves no folder behind.
        /// </summary>
        private static string UnzipProject(string zipPath)
        {
            var folder = Path.Combine(ProgramInfoInteropStandIn.Instance.GetProjectFolder(), Path.GetFileNameWithoutExtension(zipPath));
            for (var i = 2; Directory.Exists(folder); i++)
                folder = Path.Combine(ProgramInfoInteropStandIn.Instance.GetProjectFolder(), $"{Path.GetFileNameWithoutExtension(zipPath)} ({i})");
            try
            {
                ZipFile.ExtractToDirectory(zipPath, folder);
                return Directory.GetFiles(folder, "*.proj").FirstOrDefault() ?? throw new InvalidDataException("The zipped project holds no project file.");
            }
            catch (Exception) when (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
                throw;
            }
        }

        /// <summary>
        /// The window the canvas is drawn in: a right-click there asks for the canvas menu,
        /// the media menu while media is selected (the timeline's selection can be added to the
        /// library), the player view's otherwise; a left press there closes the editor's popups and
        /// tells it that the canvas took the focus from it.
        /// </summary>
        private class CanvasWindow : System.Windows.Forms.NativeWindow
        {
            private const int WM_NCHITTEST = 0x84, HTCLIENT = 1, WM_LBUTTONDOWN = 0x201, WM_RBUTTONUP = 0x205;
            private readonly EditorInteropManager _editor;

            public CanvasWindow(EditorInteropManager editor, IntPtr hwndHost)
            {
                _editor = editor;
                AssignHandle(hwndHost);
            }

            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                // The host is a static window, which lets the mouse through unless it claims its area.
                if (m.Msg == WM_NCHITTEST)
                {
                    m.Result = (IntPtr)HTCLIENT;
                    return;
                }
                if (m.Msg == WM_LBUTTONDOWN)
                {
                    _editor.PopupClose?.Invoke(_editor, EventArgs.Empty);
                    _editor.ForceLostFocus?.Invoke(_editor, new ForceLostFocusEventArgs { Hwnd = m.HWnd });
                }
                if (m.Msg == WM_RBUTTONUP)
                    _editor.ShowContextMenu?.Invoke(_editor, new ShowContextMenuEventArgs { MenuChoice = Timeline.CanAddSelectionToLibrary() ? ContextMenuType.kMedia : ContextMenuType.kPlayerView });
                base.WndProc(ref m);
            }
        }

        private static string RelativePath(string folder, string path)
        {
            var fullPath = Path.GetFullPath(path);
            var prefix = folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? fullPath.Substring(prefix.Length) : fullPath;
        }

        private void ShowError(string message)
            => ShowMessageBox?.Invoke(this, new ShowMessageBoxEventArgs { Message = message, MessageType = MessageBoxContentImage.Error });

        private static void AddRecent(List<string> list, string listName, string path, bool add)
        {
            if (string.IsNullOrEmpty(path))
                return;
            list.RemoveAll(item => string.Equals(item, path, StringComparison.OrdinalIgnoreCase));
            if (add)
                list.Insert(0, path);
            if (list.Count > MaxRecent)
                list.RemoveRange(MaxRecent, list.Count - MaxRecent);
            try
            {
                var file = EngineFolders.Get(listName);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllLines(file, list);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // The list is kept for this session only.
            }
        }

        private static IEnumerable<string> ReadList(string listName)
        {
            try
            {
                var file = EngineFolders.Get(listName);
                return File.Exists(file) ? File.ReadAllLines(file).Where(line => line.Length > 0).Take(MaxRecent).ToList() : new List<string>();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return new List<string>();
            }
        }
    }
}
