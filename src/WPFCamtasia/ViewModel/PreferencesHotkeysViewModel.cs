/*
 * Backs the hotkey preferences page. Eight editable Hotkey properties are seeded from HotkeyArgs,
 * and each later change through a setter saves the value it replaced, so RevertHotkey can put it
 * back. Per-hotkey Revertable flags mirror which hotkeys can be reverted. At construction,
 * reflection collects the public Hotkey properties, and their values are matched against the main
 * window's CamtasiaKeyBinding entries to learn which commands this page can rebind. IsHotkeyValid
 * then rejects a candidate gesture that duplicates another hotkey on the page or any other binding
 * whose command is not among those.
 */
using NeverTranslateNS;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using WPFCamtasia.UI;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace WPFCamtasia.ViewModel
{
    public class PreferencesHotkeysViewModel : ViewModelBase
    {
        /// <summary>
        /// Public instance properties of type Hotkey, found by reflection. The private _Prev
        /// properties are not public, so they stay out of this list, which validation and command
        /// discovery both walk.
        /// </summary>
        private readonly List<PropertyInfo> _HotKeyProperties;
        /// <summary>
        /// Commands of main-window bindings whose key and modifiers matched one of this page's
        /// hotkeys at construction. It is computed once, so later edits on the page do not change
        /// its contents.
        /// </summary>
        private readonly HashSet<ICommand> _ModifiableHotkeyCommands;
        private readonly IEditorInterop _EditorInterop;

        /// <summary>
        /// Hotkeys changed since load or since their last revert. Its membership drives the
        /// Revertable flags and decides whether RevertHotkey does anything.
        /// </summary>
        private List<NativeConfigType> _RevertableHotkeysList = new List<NativeConfigType>();

        /// <summary>
        /// True only while the constructor runs, so the initial assignments through the setters are
        /// not recorded as revertable changes.
        /// </summary>
        private bool _Constructing;

        public PreferencesHotkeysViewModel(HotkeyArgs args, IEditorInterop editorInterop)
        {
            _Constructing = true;

            // These go through the property setters. UpdateRevertState returns at once here
            // because _Constructing is set, which leaves every _Prev value unset and the revert
            // list empty.
            CalloutHotkey = new Hotkey(args.CalloutGesture);
            AnimationHotkey = new Hotkey(args.AnimationGesture);
            CaptionHotkey = new Hotkey(args.CaptionGesture);
            TransitionHotkey = new Hotkey(args.TransitionGesture);
            MarkerHotkey = new Hotkey(args.MarkerGesture);
            QuizHotkey = new Hotkey(args.QuizGesture);
            SplitHotkey = new Hotkey(args.SplitGesture);
            ExtendFrameHotkey = new Hotkey(args.ExtendFrameGesture);

            // Order matters here. DiscoverHotkeyCommands reads the values of the properties in
            // _HotKeyProperties, so the assignments above and this list must both exist before it
            // runs.
            _HotKeyProperties = DiscoverHotkeyProperties();
            _ModifiableHotkeyCommands = DiscoverHotkeyCommands();
            _EditorInterop = editorInterop;

            _Constructing = false;
        }

        private List<PropertyInfo> DiscoverHotkeyProperties()
        {
            List<PropertyInfo> hotKeyPropertyList = new List<PropertyInfo>();
            // GetType() reflects on the runtime type, so Hotkey properties declared by a derived
            // class are included too.
            PropertyInfo[] info = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo property in info)
            {
                if (property.PropertyType == typeof(Hotkey))
                {
                    hotKeyPropertyList.Add(property);
                }
            }

            return hotKeyPropertyList;
        }

        private HashSet<ICommand> DiscoverHotkeyCommands()
        {
            Collection<Hotkey> hotkeyCollection = new Collection<Hotkey>();
            foreach (var property in _HotKeyProperties)
            {
                if (property.PropertyType == typeof(Hotkey))
                {
                    // Reads the current value of each Hotkey property; during construction these
                    // are the values built from HotkeyArgs.
                    hotkeyCollection.Add((Hotkey)property.GetValue(this));
                }
            }

            // The list of modifiable commands can only be discovered at runtime by comparing the native config hotkeys that are modifiable
            // against the app's list of input bindings. Because the native config only contains the key and modifiers,
            // but not the ICommand itself
            var keyBindings = Application.Current.MainWindow.InputBindings;
            // Relies on Application.Current.MainWindow being available with its bindings already
            // registered. Only CamtasiaKeyBinding entries are considered.
            HashSet<ICommand> modifiableCommands = new HashSet<ICommand>();
            foreach (InputBinding keyBinding in keyBindings)
            {
                var camtasiaKeyBinding = keyBinding as CamtasiaKeyBinding;
                if (camtasiaKeyBinding != null)
                {
                    foreach (var hotkey in hotkeyCollection)
                    {
                        // A binding counts only when both its key and modifiers equal a hotkey's.
                        // For example, a binding on Control+M matches a hotkey with Key.M and
                        // ModifierKeys.Control, and since this is a set, each command is added at
                        // most once.
                        if (camtasiaKeyBinding.Modifiers == hotkey.Modifiers &&
                            camtasiaKeyBinding.Key == hotkey.Key)
                        {
                            modifiableCommands.Add(keyBinding.Command);
                        }
                    }
                }
            }

            return modifiableCommands;
        }

        private string GetGestureString(ModifierKeys modifierKeys, Key key)
        {
            // ModifierKeys is a flags enum whose ToString lists the set flags joined by ", ", so
            // replacing that separator builds a plus-joined prefix. If NeverTranslate returns its
            // literals as written, Control|Shift with Key.S gives "Control, Shift", which becomes
            // "Control+Shift+S". With ModifierKeys.None the result is just "S".
            string inputGesture = key.ToString();
            if (modifierKeys != ModifierKeys.None)
            {
                inputGesture = modifierKeys.ToString().Replace(NeverTranslateClass.NeverTranslate(", "), NeverTranslateClass.NeverTranslate("+")) + NeverTranslateClass.NeverTranslate("+") + inputGesture;
            }


            return inputGesture;
        }

        private void RefreshRevertableState()
        {
            // Each flag is recomputed from list membership and written through SetProperty, so the
            // bound Revertable properties follow every add and remove.
            CalloutHotkeyRevertable = _RevertableHotkeysList.Contains(NativeConfigType.HotkeysCallout);
            AnimationHotkeyRevertable = _RevertableHotkeysList.Contains(NativeConfigType.HotkeysAnimation);
            CaptionHotkeyRevertable = _RevertableHotkeysList.Contains(NativeConfigType.HotkeysCaption);
            TransitionHotkeyRevertable = _RevertableHotkeysList.Contains(NativeConfigType.HotkeysTransition);
            MarkerHotkeyRevertable = _RevertableHotkeysList.Contains(NativeConfigType.HotkeysMarker);
            QuizHotkeyRevertable = _RevertableHotkeysList.Contains(NativeConfigType.HotkeysQuiz);
            SplitHotkeyRevertable = _RevertableHotkeysList.Contains(NativeConfigType.HotkeysSplit);
            ExtendFrameHotkeyRevertable = _RevertableHotkeysList.Contains(NativeConfigType.HotkeysExtendFrame);
        }

        private void UpdateRevertState(NativeConfigType type)
        {
            // Skips all tracking during construction, so loaded values are never offered for
            // revert.
            if (_Constructing)
            {
                return;
            }

            // Each setter calls this before its backing field is replaced, so the _Prev property
            // captures the value being overwritten. Only the latest replaced value is kept: after
            // edits A→B→C, a revert returns to B, not A.
            switch (type)
            {
                case NativeConfigType.HotkeysCallout:
                    _PrevCalloutHotkey = _CalloutHotkey;
                    break;
                case NativeConfigType.HotkeysAnimation:
                    _PrevAnimationHotkey = _AnimationHotkey;
                    break;
                case NativeConfigType.HotkeysCaption:
                    _PrevCaptionHotkey = _CaptionHotkey;
                    break;
                case NativeConfigType.HotkeysTransition:
                    _PrevTransitionHotkey = _TransitionHotkey;
                    break;
                case NativeConfigType.HotkeysMarker:
                    _PrevMarkerHotkey = _MarkerHotkey;
                    break;
                case NativeConfigType.HotkeysQuiz:
                    _PrevQuizHotkey = _QuizHotkey;
                    break;
                case NativeConfigType.HotkeysSplit:
                    _PrevSplitHotkey = _SplitHotkey;
                    break;
                case NativeConfigType.HotkeysExtendFrame:
                    _PrevExtendFrameHotkey = _ExtendFrameHotkey;
                    break;
            }

            // Add the hotkey to the list of hotkeys to revert.
            if (!_RevertableHotkeysList.Contains(type))
            {
                // Adding only when absent keeps at most one entry per hotkey type.
                _RevertableHotkeysList.Add(type);
            }

            RefreshRevertableState();
        }

        public void RevertHotkey(NativeConfigType type)
        {
            // A hotkey never changed, or already reverted, is ignored, so an unset _Prev value is
            // never assigned back.
            if (!_RevertableHotkeysList.Contains(type))
            {
                return;
            }

            // Assignment goes through the setter, which calls UpdateRevertState again: it stores
            // the value being replaced in _Prev and re-adds the type to the list. The Remove below
            // must therefore come after this switch to leave the hotkey non-revertable.
            switch (type)
            {
                case NativeConfigType.HotkeysCallout:
                    CalloutHotkey = _PrevCalloutHotkey;
                    break;
                case NativeConfigType.HotkeysAnimation:
                    AnimationHotkey = _PrevAnimationHotkey;
                    break;
                case NativeConfigType.HotkeysCaption:
                    CaptionHotkey = _PrevCaptionHotkey;
                    break;
                case NativeConfigType.HotkeysTransition:
                    TransitionHotkey = _PrevTransitionHotkey;
                    break;
                case NativeConfigType.HotkeysMarker:
                    MarkerHotkey = _PrevMarkerHotkey;
                    break;
                case NativeConfigType.HotkeysQuiz:
                    QuizHotkey = _PrevQuizHotkey;
                    break;
                case NativeConfigType.HotkeysSplit:
                    SplitHotkey = _PrevSplitHotkey;
                    break;
                case NativeConfigType.HotkeysExtendFrame:
                    ExtendFrameHotkey = _PrevExtendFrameHotkey;
                    break;
            }

            // Remove it as it's no longer modified or can be reverted
            _RevertableHotkeysList.Remove(type);

            RefreshRevertableState();
        }

        public bool IsHotkeyValid(Key key, ModifierKeys modifiers, string propertyName)
        {
            // The candidate is compared by DisplayString against the page's other hotkeys, and by
            // Key and Modifiers against the window's bindings.
            Hotkey hotkey = new Hotkey(key, modifiers);

            foreach (var property in _HotKeyProperties)
            {
                if (property.PropertyType == typeof(Hotkey))
                {
                    Hotkey h = (Hotkey)property.GetValue(this);
                    // A hotkey with Key.None is treated as unassigned and cannot collide. The
                    // property named propertyName is skipped, so a hotkey never collides with its
                    // own current value.
                    if ((h.Key != Key.None) &&
                        (string.Compare(h.DisplayString, hotkey.DisplayString) == 0) &&
                        (string.Compare(property.Name, propertyName) != 0))
                    {
                        // ShowCollisionError is a side effect of validation. Every return path
                        // sets it, so it reflects the last candidate checked.
                        ShowCollisionError = true;
                        return false;
                    }
                }
            }

            // Iterate through all the key bindings and detemine if the hotkey displays a 
            // collision error
            var keyBindings = Application.Current.MainWindow.InputBindings;
            foreach (InputBinding binding in keyBindings)
            {
                var camtasiaKeyBinding = binding as CamtasiaKeyBinding;
                // Bindings whose command belongs to this page are skipped, because those hotkeys
                // were already checked by their current values in the loop above. Every other
                // CamtasiaKeyBinding keeps its gesture, and that gesture must not be reused.
                if (camtasiaKeyBinding != null &&
                    !IsModifiableKeyBinding(camtasiaKeyBinding) &&
                    ((hotkey.Key == camtasiaKeyBinding.Key) &&
                    (hotkey.Modifiers == camtasiaKeyBinding.Modifiers)))
                {
                    ShowCollisionError = true;
                    return false;
                }
            }

            ShowCollisionError = false;
            return true;
        }

        private bool IsModifiableKeyBinding(CamtasiaKeyBinding keyBinding)
        {
            // Commands are compared with ==, which is reference equality for ICommand. A binding
            // matches only when it holds one of the command instances collected at construction.
            foreach (var command in _ModifiableHotkeyCommands)
            {
                if (keyBinding.Command == command)
                {
                    return true;
                }
            }

            return false;
        }

        private void SetDefaultHotkeys()
        {
            // Defaults come from IEditorInterop as strings and are parsed by the Hotkey string
            // constructor. Each assignment goes through its setter, so any hotkey the setter
            // treats as changed becomes revertable to the value it had before the restore.
            CalloutHotkey = new Hotkey(_EditorInterop.GetNativeConfigDefaultStringValue(NativeConfigType.HotkeysCallout));
            AnimationHotkey = new Hotkey(_EditorInterop.GetNativeConfigDefaultStringValue(NativeConfigType.HotkeysAnimation));
            CaptionHotkey = new Hotkey(_EditorInterop.GetNativeConfigDefaultStringValue(NativeConfigType.HotkeysCaption));
            TransitionHotkey = new Hotkey(_EditorInterop.GetNativeConfigDefaultStringValue(NativeConfigType.HotkeysTransition));
            MarkerHotkey = new Hotkey(_EditorInterop.GetNativeConfigDefaultStringValue(NativeConfigType.HotkeysMarker));
            QuizHotkey = new Hotkey(_EditorInterop.GetNativeConfigDefaultStringValue(NativeConfigType.HotkeysQuiz));
            SplitHotkey = new Hotkey(_EditorInterop.GetNativeConfigDefaultStringValue(NativeConfigType.HotkeysSplit));
            ExtendFrameHotkey = new Hotkey(_EditorInterop.GetNativeConfigDefaultStringValue(NativeConfigType.HotkeysExtendFrame));
        }

        #region Commands

        private ICommand _RestoreDefaultsCommand = null;
        public ICommand RestoreDefaultsCommand
        {
            get
            {
                // Created lazily on first access and reused afterward; it can always execute.
                return _RestoreDefaultsCommand ?? (_RestoreDefaultsCommand = new RelayCommand(SetDefaultHotkeys, () => true));
            }
        }

        private ICommand _RevertHotkeyCommand = null;
        public ICommand RevertHotkeyCommand
        {
            get
            {
                // The command parameter is the NativeConfigType of the hotkey to revert.
                // RevertHotkey itself ignores types that are not in the revert list.
                return _RevertHotkeyCommand ??
                    (_RevertHotkeyCommand = new RelayCommand<NativeConfigType>(RevertHotkey,
                        NativeConfigType => true)); // Always can execute
            }
        }

        #endregion

        #region Properties

        #region CalloutHotkey

        private Hotkey _CalloutHotkey;
        /// <summary>
        /// Holds the value replaced by the latest setter change, for RevertHotkey to restore.
        /// </summary>
        private Hotkey _PrevCalloutHotkey { get; set; }
        public Hotkey CalloutHotkey
        {
            get
            {
                return _CalloutHotkey; ;
            }

            set
            {
                // If nothing changed return
                if (_CalloutHotkey == value)
                {
                    return;
                }

                // UpdateRevertState must run before SetProperty because it copies _CalloutHotkey
                // as the old value. In the reverse order it would save the new value, and a revert
                // would change nothing. The early return above keeps an equal assignment from
                // being tracked.
                UpdateRevertState(NativeConfigType.HotkeysCallout);
                SetProperty(ref _CalloutHotkey, value, nameof(CalloutHotkey));
            }
        }

        private bool _CalloutHotkeyRevertable;
        /// <summary>
        /// Mirrors whether HotkeysCallout is in the revert list; RefreshRevertableState writes it.
        /// </summary>
        public bool CalloutHotkeyRevertable
        {
            get
            {
                return _CalloutHotkeyRevertable;
            }
            set
            {
                SetProperty(ref _CalloutHotkeyRevertable, value, nameof(CalloutHotkeyRevertable));
            }
        }

        public string CalloutGesture
        {
            // Built on each read from the current callout hotkey by GetGestureString.
            get { return GetGestureString(CalloutHotkey.Modifiers, CalloutHotkey.Key); }
        }

        #endregion

        #region AnimationHotkey

        private Hotkey _AnimationHotkey;
        private Hotkey _PrevAnimationHotkey { get; set; }
        /// <summary>
        /// The current Hotkey being worked on
        /// </summary>
        public Hotkey AnimationHotkey
        {
            get
            {
                return _AnimationHotkey;
            }

            set
            {
                // If nothing changed return
                if (_AnimationHotkey == value)
                {
                    return;
                }

                // As in the callout setter, the old value is saved before SetProperty replaces it.
                UpdateRevertState(NativeConfigType.HotkeysAnimation);
                SetProperty(ref _AnimationHotkey, value, nameof(AnimationHotkey));
            }
        }

        private bool _AnimationHotkeyRevertable;
        /// <summary>
        /// Written only by RefreshRevertableState from membership of HotkeysAnimation in the revert
        /// list.
        /// </summary>
        public bool AnimationHotkeyRevertable
        {
            get
            {
                return _AnimationHotkeyRevertable;
            }
            set
            {
                SetProperty(ref _AnimationHotkeyRevertable, value, nameof(AnimationHotkeyRevertable));
            }
        }

        public string AnimationGesture
        {
            get { return GetGestureString(AnimationHotkey.Modifiers, AnimationHotkey.Key); }
        }

        #endregion

        #region CaptionHotkey

        private Hotkey _CaptionHotkey;
        private Hotkey _PrevCaptionHotkey { get; set; }
        public Hotkey CaptionHotkey
        {
            get
            {
                return _CaptionHotkey; ;
            }

            set
            {
                // If nothing changed return
                if (_CaptionHotkey == value)
                {
                    return;
                }

                // Records the caption hotkey as revertable and saves its old value before the
                // field changes.
                UpdateRevertState(NativeConfigType.HotkeysCaption);
                SetProperty(ref _CaptionHotkey, value, nameof(CaptionHotkey));
            }
        }

        private bool _CaptionHotkeyRevertable;
        public bool CaptionHotkeyRevertable
        {
            get
            {
                return _CaptionHotkeyRevertable;
            }
            set
            {
                SetProperty(ref _CaptionHotkeyRevertable, value, nameof(CaptionHotkeyRevertable));
            }
        }

        public string CaptionGesture
        {
            get { return GetGestureString(CaptionHotkey.Modifiers, CaptionHotkey.Key); }
        }

        #endregion

        #region TransitionHotkey

        private Hotkey _TransitionHotkey;
        private Hotkey _PrevTransitionHotkey { get; set; }
        public Hotkey TransitionHotkey
        {
            get
            {
                return _TransitionHotkey; ;
            }

            set
            {
                // If nothing changed return
                if (_TransitionHotkey == value)
                {
                    return;
                }

                // Records the transition hotkey as revertable and saves its old value before the
                // field changes.
                UpdateRevertState(NativeConfigType.HotkeysTransition);
                SetProperty(ref _TransitionHotkey, value, nameof(TransitionHotkey));
            }
        }

        private bool _TransitionHotkeyRevertable;
        public bool TransitionHotkeyRevertable
        {
            get
            {
                return _TransitionHotkeyRevertable;
            }
            set
            {
                SetProperty(ref _TransitionHotkeyRevertable, value, nameof(TransitionHotkeyRevertable));
            }
        }

        public string TransitionGesture
        {
            get { return GetGestureString(TransitionHotkey.Modifiers, TransitionHotkey.Key); }
        }

        #endregion

        #region MarkerHotkey

        private Hotkey _MarkerHotkey;
        private Hotkey _PrevMarkerHotkey { get; set; }
        public Hotkey MarkerHotkey
        {
            get
            {
                return _MarkerHotkey; ;
            }

            set
            {
                // If nothing changed return
                if (_MarkerHotkey == value)
                {
                    return;
                }

                // Records the marker hotkey as revertable and saves its old value before the field
                // changes.
                UpdateRevertState(NativeConfigType.HotkeysMarker);
                SetProperty(ref _MarkerHotkey, value, nameof(MarkerHotkey));
            }
        }

        private bool _MarkerHotkeyRevertable;
        public bool MarkerHotkeyRevertable
        {
            get
            {
                return _MarkerHotkeyRevertable;
            }
            set
            {
                SetProperty(ref _MarkerHotkeyRevertable, value, nameof(MarkerHotkeyRevertable));
            }
        }

        public string MarkerGesture
        {
            get { return GetGestureString(MarkerHotkey.Modifiers, MarkerHotkey.Key); }
        }

        #endregion

        #region QuizHotkey

        private Hotkey _QuizHotkey;
        private Hotkey _PrevQuizHotkey { get; set; }
        public Hotkey QuizHotkey
        {
            get
            {
                return _QuizHotkey; ;
            }

            set
            {
                // If nothing changed return
                if (_QuizHotkey == value)
                {
                    return;
                }

                // Records the quiz hotkey as revertable and saves its old value before the field
                // changes.
                UpdateRevertState(NativeConfigType.HotkeysQuiz);
                SetProperty(ref _QuizHotkey, value, nameof(QuizHotkey));
            }
        }

        private bool _QuizHotkeyRevertable;
        public bool QuizHotkeyRevertable
        {
            get
            {
                return _QuizHotkeyRevertable;
            }
            set
            {
                SetProperty(ref _QuizHotkeyRevertable, value, nameof(QuizHotkeyRevertable));
            }
        }

        public string QuizGesture
        {
            get { return GetGestureString(QuizHotkey.Modifiers, QuizHotkey.Key); }
        }

        #endregion

        #region SplitHotkey
        private Hotkey _SplitHotkey;
        private Hotkey _PrevSplitHotkey { get; set; }
        public Hotkey SplitHotkey
        {
            get
            {
                return _SplitHotkey;
            }
            set
            {
                // If nothing changed return
                if (_SplitHotkey == value)
                {
                    return;
                }

                // Records the split hotkey as revertable and saves its old value before the field
                // changes.
                UpdateRevertState(NativeConfigType.HotkeysSplit);
                SetProperty(ref _SplitHotkey, value, nameof(SplitHotkey));
            }
        }

        private bool _SplitHotkeyRevertable;
        public bool SplitHotkeyRevertable
        {
            get
            {
                return _SplitHotkeyRevertable;
            }
            set
            {
                SetProperty(ref _SplitHotkeyRevertable, value, nameof(SplitHotkeyRevertable));
            }
        }

        public string SplitGesture
        {
            get { return GetGestureString(SplitHotkey.Modifiers, SplitHotkey.Key); }
        }
        #endregion

        #region ExtendFrame
        private Hotkey _ExtendFrameHotkey;
        private Hotkey _PrevExtendFrameHotkey { get; set; }
        public Hotkey ExtendFrameHotkey
        {
            get
            {
                return _ExtendFrameHotkey;
            }
            set
            {
                // If nothing changed return
                if (_ExtendFrameHotkey == value)
                {
                    return;
                }

                // Records the extend-frame hotkey as revertable and saves its old value before the
                // field changes.
                UpdateRevertState(NativeConfigType.HotkeysExtendFrame);
                SetProperty(ref _ExtendFrameHotkey, value, nameof(ExtendFrameHotkey));
            }
        }

        private bool _ExtendFrameHotkeyRevertable;
        public bool ExtendFrameHotkeyRevertable
        {
            get
            {
                return _ExtendFrameHotkeyRevertable;
            }
            set
            {
                SetProperty(ref _ExtendFrameHotkeyRevertable, value, nameof(ExtendFrameHotkeyRevertable));
            }
        }

        private bool _ShowCollisionError;
        /// <summary>
        /// Set only by IsHotkeyValid: true after a candidate collides, false after one passes.
        /// </summary>
        public bool ShowCollisionError
        {
            get
            {
                return _ShowCollisionError;
            }
            set
            {
                SetProperty(ref _ShowCollisionError, value, nameof(ShowCollisionError));
            }
        }

        /// <summary>
        /// Recomputed on each read from the current extend-frame hotkey.
        /// </summary>
        public string ExtendFrameGesture
        {
            get { return GetGestureString(ExtendFrameHotkey.Modifiers, ExtendFrameHotkey.Key); }
        }
        #endregion

        #endregion
    }
}
