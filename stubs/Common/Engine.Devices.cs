// Stand-ins for the editing engine's narration and speech-to-text gates: the recording devices and
// the speech recogniser are the machine's (Windows audio and Windows speech recognition), and what
// the panels set is kept.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using WPFCommonFiles.Dialogs;
using WPFCommonFiles.Interfaces;

namespace WPFCommonFiles.DataTypes
{
    /// <summary>
    /// The engine's VoiceNarrationGate: the recording devices the machine reports (none
    /// without Windows audio), the device, muting and level chosen, and the project's script.
    /// </summary>
    public class VoiceNarrationGateStandIn : IVoiceNarrationGate
    {
        internal static readonly VoiceNarrationGateStandIn Instance = new VoiceNarrationGateStandIn();

        private const int MaxMicLevel = 100;
        private string _selectedDevice = string.Empty;
        private bool _muteDuringRecording;
        private int _micLevel = MaxMicLevel;
        private string _scriptText = string.Empty;

        /// <summary>
        /// Raised when the script typed changes, a change to the project.
        /// </summary>
        internal event EventHandler Changed;

        public event EventHandler<UpdateVolumeEventArgs> UpdateVolumeEvent;
        public event EventHandler<UpdateVolumeSliderEventArgs> UpdateVolumeSliderEvent;
        public event EventHandler UpdateDeviceEvent;
        public event EventHandler<UpdateNarrationScriptEventArgs> UpdateScriptEvent;

        /// <summary>
        /// Fills the list with the machine's recording devices; a chosen device that is gone
        /// gives way to the first one.
        /// </summary>
        public void LoadAudioDevices(IList<string> audioDevices)
        {
            audioDevices.Clear();
            foreach (var device in RecordingDevices())
                audioDevices.Add(device);
            if (!audioDevices.Contains(_selectedDevice))
                _selectedDevice = audioDevices.FirstOrDefault() ?? string.Empty;
        }

        public string GetSelectedAudioDevice() => _selectedDevice;
        public void SetSelectedAudioDevice(string audioDevice) => _selectedDevice = audioDevice ?? string.Empty;
        public bool GetMuteDuringRecording() => _muteDuringRecording;
        public void SetMuteDuringRecording(bool mute) => _muteDuringRecording = mute;
        public int GetCurMicVolumeLevel() => _micLevel;
        public int GetMaxMicVolumeLevel() => MaxMicLevel;
        public void SetMicVolumeLevel(int level) => _micLevel = Math.Max(0, Math.Min(level, MaxMicLevel));
        public void SetAutoAdjustVolumeEnabled(bool enabled) { }

        public void SetScriptText(string scriptText)
        {
            if (_scriptText == (scriptText ?? string.Empty))
                return;
            _scriptText = scriptText ?? string.Empty;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal string SaveScript() => _scriptText;

        /// <summary>
        /// Takes the script a project kept (empty when it kept none) and tells it.
        /// </summary>
        internal void LoadScript(string scriptText)
        {
            _scriptText = scriptText ?? string.Empty;
            UpdateScriptEvent?.Invoke(this, new UpdateNarrationScriptEventArgs { ScriptText = _scriptText });
        }

        public void StartMonitorAudio() { }
        public void StopMonitorAudio() { }
        public void StartRecording() { }
        public void StopRecordingBehavior() { }
        public void StopRecordingEngine(bool autoDeleteRecording) { }

        [DllImport("winmm.dll")]
        private static extern int waveInGetNumDevs();

        [DllImport("winmm.dll", CharSet = CharSet.Unicode)]
        private static extern int waveInGetDevCaps(IntPtr deviceId, ref WaveInCaps caps, int size);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WaveInCaps
        {
            public ushort Mid, Pid;
            public uint DriverVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string Name;
            public uint Formats;
            public ushort Channels, Reserved;
        }

        private static List<string> RecordingDevices()
        {
            var devices = new List<string>();
            try
            {
                for (var i = 0; i < waveInGetNumDevs(); i++)
                {
                    var caps = new WaveInCaps();
                    if (waveInGetDevCaps((IntPtr)i, ref caps, Marshal.SizeOf(caps)) == 0)
                        devices.Add(caps.Name);
                }
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                // No Windows audio on this machine.
            }
            return devices;
        }
    }

    /// <summary>
    /// The engine's SpeechToTextGate over the machine's speech recogniser: ready when one is
    /// installed; it turns the project's wave audio into captions, with the words added to its dictionary.
    /// </summary>
    public class SpeechToTextGateStandIn : ISpeechToTextGate
    {
        internal static readonly SpeechToTextGateStandIn Instance = new SpeechToTextGateStandIn();

        private static readonly string[] AudioExtensions = { ".wav", ".mp3", ".m4a", ".wma" };
        private static readonly string SpeechFolder = Path.Combine(Environment.SystemDirectory, "Speech", "SpeechUX");
        private readonly List<string> _words = new List<string>();
        private bool? _recognizerInstalled;

        public bool IsReady => IsSpeechEngineReady();

        public bool IsSpeechEngineReady() => _recognizerInstalled ?? (_recognizerInstalled = RecognizerInstalled()).Value;

        public bool CanApplySpeechToText() => IsReady && WaveMedia().Any();

        /// <summary>
        /// The engine's timeline here holds the project's media and selects none apart, so
        /// its audio files are the audio media there are to choose.
        /// </summary>
        public bool HasSelectedAudioMedia()
            => MediaBinGateStandIn.Instance.Media.Any(path => AudioExtensions.Contains(Path.GetExtension(path).ToLowerInvariant()));

        /// <summary>
        /// Turns the speech in the project's wave files into captions from the playhead on,
        /// one file after another; the recognising runs apart from the window.
        /// </summary>
        public void ApplySpeechToText(SpeechToTextOption option)
        {
            var files = WaveMedia().ToList();
            var words = _words.ToList();
            var frame = TimelineStandIn.Instance.CurrentFrame;
            Task.Run(() => files.Select(file => Transcribe(file, words)).ToList()).ContinueWith(task =>
            {
                if (task.Status != TaskStatus.RanToCompletion)
                    return;
                foreach (var phrases in task.Result)
                {
                    foreach (var (start, length, text) in phrases)
                        CaptionsGateStandIn.Instance.Add(frame + ToFrames(start), Math.Max(1, ToFrames(length)), text);
                    frame += phrases.Select(phrase => ToFrames(phrase.Start + phrase.Length)).DefaultIfEmpty(0).Max();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        public bool CanShowImproveSpeechToText() => IsSpeechEngineReady() && File.Exists(Path.Combine(SpeechFolder, "SpeechUXWiz.exe"));

        public void ShowSpeechProperties()
        {
            var properties = Path.Combine(SpeechFolder, "sapi.cpl");
            if (File.Exists(properties))
                Process.Start(properties);
        }

        public void AddWordToSpeechDictionary(string word)
        {
            if (!_words.Contains(word))
                _words.Add(word);
        }

        public bool ShowProfileTrainingDialog() => RunSpeechWizard("UserTraining");

        public bool ShowMicSetupDialog() => RunSpeechWizard("MicTraining");

        /// <summary>
        /// Shows the dictionary's words, one a line, to change; true when the change is accepted.
        /// </summary>
        public bool ShowAddRemoveWordsDialog()
        {
            var words = new System.Windows.Controls.TextBox { AcceptsReturn = true, Text = string.Join(Environment.NewLine, _words), MinWidth = 300, MinHeight = 150 };
            if (!ReusableDialog.ShowModal(words))
                return false;
            _words.Clear();
            _words.AddRange(words.Text.Split('\r', '\n').Select(word => word.Trim()).Where(word => word.Length > 0).Distinct());
            return true;
        }

        private static IEnumerable<string> WaveMedia()
            => MediaBinGateStandIn.Instance.Media.Where(path => string.Equals(Path.GetExtension(path), ".wav", StringComparison.OrdinalIgnoreCase));

        private static long ToFrames(TimeSpan time) => (long)(time.TotalSeconds * TimelineStandIn.FramesPerSecond);

        /// <summary>
        /// True when the wizard page ran to its end.
        /// </summary>
        private static bool RunSpeechWizard(string page)
        {
            var wizard = Path.Combine(SpeechFolder, "SpeechUXWiz.exe");
            if (!File.Exists(wizard))
                return false;
            try
            {
                using (var process = Process.Start(wizard, page))
                {
                    process.WaitForExit();
                    return process.ExitCode == 0;
                }
            }
            catch (Win32Exception)
            {
                return false;
            }
        }

        private static bool RecognizerInstalled()
        {
            try
            {
                return InstalledRecognizerCount() > 0;
            }
            catch (Exception e) when (e is FileNotFoundException || e is TypeLoadException || e is PlatformNotSupportedException)
            {
                // No speech library on this machine.
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int InstalledRecognizerCount() => System.Speech.Recognition.SpeechRecognitionEngine.InstalledRecognizers().Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<(TimeSpan Start, TimeSpan Length, string Text)> Transcribe(string wavePath, List<string> words)
        {
            var phrases = new List<(TimeSpan, TimeSpan, string)>();
            try
            {
                using (var recognizer = new System.Speech.Recognition.SpeechRecognitionEngine())
                using (var done = new ManualResetEventSlim())
                {
                    recognizer.LoadGrammar(new System.Speech.Recognition.DictationGrammar());
                    if (words.Count > 0)
                        recognizer.LoadGrammar(new System.Speech.Recognition.Grammar(new System.Speech.Recognition.GrammarBuilder(new System.Speech.Recognition.Choices(words.ToArray()))));
                    recognizer.SetInputToWaveFile(wavePath);
                    recognizer.SpeechRecognized += (sender, e) =>
                    {
                        if (e.Result.Audio != null)
                            phrases.Add((e.Result.Audio.AudioPosition, e.Result.Audio.Duration, e.Result.Text));
                    };
                    recognizer.RecognizeCompleted += (sender, e) => done.Set();
                    recognizer.RecognizeAsync(System.Speech.Recognition.RecognizeMode.Multiple);
                    done.Wait();
                }
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is InvalidOperationException || e is ArgumentException)
            {
                // Not a wave file the recogniser can read.
            }
            return phrases;
        }
    }
}
