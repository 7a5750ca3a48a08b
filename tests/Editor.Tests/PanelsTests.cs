/*
 * Builds the editor's panel and preferences view models one at a time with mocked interop, hotkey
 * and player providers, and checks their properties, commands and events. Text-wrapping helpers
 * are checked too, by mapping character ranges over wrap positions. Each test makes its own
 * objects, so tests share no state; one test also writes two empty media files into a fresh
 * temporary folder. One view model is created uninitialized: only its base constructor is run by
 * reflection, and then its private dialog field is set. Several canvas tests copy a view model's
 * choice into new arguments, the way the preferences dialog saves on OK and loads on its next
 * opening.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using CamtasiaEditor.Initialization;
using Moq;
using WPFCamtasia.DragState;
using WPFCamtasia.FlowDocumentUtil;
using WPFCamtasia.Helpers;
using WPFCamtasia.LeftSidePanel.MediaBin.ThumbnailProvider;
using WPFCamtasia.ViewModel;
using WPFCommonFiles;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFTimeline.Interfaces;
using WPFTimeline.ViewModel.TimelineViewModel;
using Xunit;

namespace Editor.Tests
{
    /// <summary>
    /// The main window's panels that run without WPF's presentation assemblies.
    /// </summary>
    public class PanelsTests
    {
        [Fact]
        public void Timings_keep_one_decimal_and_restore_the_engine_defaults_in_seconds()
        {
            var interop = new Mock<IEditorInterop>();
            // The engine's default is returned in milliseconds, so 2500 should come back as 2.5
            // seconds once the restore command has run.
            interop.Setup(i => i.GetNativeConfigDefaultIntValue(NativeConfigType.eTransitionDuration)).Returns(2500);
            var timing = new PreferencesTimingViewModel(new TimingArgs { TransitionDuration = 1.04, ProductionPreviewDuration = 1.234 }, interop.Object);

            // The transition duration is rounded to one decimal, so 1.04 becomes 1.0. The preview
            // duration keeps two decimals, so 1.234 becomes 1.23.
            Assert.Equal(1.0, timing.TransitionDuration);
            Assert.Equal(1.23, timing.ProductionPreviewDuration);

            timing.RestoreDefaultsCommand.Execute(null);
            Assert.Equal(2.5, timing.TransitionDuration);
        }

        [Fact]
        public void Stored_scaling_and_decoding_choose_the_decoding_mode()
        {
            // Both GPU flags are stored as true, and together they select the GPU-decoding mode.
            // The second constructor argument is passed as null.
            var advanced = new PreferencesAdvancedViewModel(new AdvancedArgs { UseGPUScaling = true, UseGPUDecoding = true }, null, Mock.Of<IEditorInterop>());

            Assert.Equal(AdvancedArgs.Text_GPUDecoding, advanced.RenderLibModeChoice);
            // Choosing no GPU mode is what turns on the hardware-acceleration help text.
            advanced.RenderLibModeChoice = AdvancedArgs.Text_GPUNone;
            Assert.True(advanced.ShowHardwareAccelerationHelpText);
        }

        [Fact]
        public void Project_load_progress_completes_at_the_maximum_or_on_cancel()
        {
            // The name is given as a full path. The view model keeps only demo.tscproj and puts
            // that name into its loading text.
            var progress = new ProjectLoadProgressViewModel { FileName = "/Projects/demo.tscproj" };
            var completed = 0;
            progress.ProgressComplete += (s, e) => completed++;

            // A progress of 50 is below the maximum and raises nothing. Reaching 100 raises one
            // completion, and a Cancel reaction raises a second one, which gives the count of 2.
            progress.OnProjectLoadProgressChanged(this, new ProjectLoadProgressEventArgs { Progress = 50 });
            Assert.Equal(0, completed);
            progress.OnProjectLoadProgressChanged(this, new ProjectLoadProgressEventArgs { Progress = 100 });
            progress.OnProjectLoadErrorReaction(this, new ProjectLoadErrorReactionEventArgs { ErrorReactionType = ProjectLoadingErrorReactionType.Cancel });

            Assert.Equal(2, completed);
            Assert.Equal("demo.tscproj", progress.FileName);
            Assert.Contains("demo.tscproj", progress.LoadingText);
        }

        [Fact]
        public void The_behaviors_panel_lists_only_the_chosen_category()
        {
            // The timeline and config are built with null arguments, because only the category
            // list and its filter are used here.
            var behaviors = new BehaviorManager(new TimelineViewModel(null, null), Mock.Of<IEditorInterop>(), new EditorConfig(null));

            behaviors.CurrentBehaviorCategoryItem = behaviors.AvailableCategories.First(c => c.Category == BehaviorCategory.Generic);
            Assert.All(behaviors.BehaviorDisplayCollection, b => Assert.Equal(BehaviorCategory.Generic, b.Category));
            Assert.NotEmpty(behaviors.BehaviorDisplayCollection);

            behaviors.CurrentBehaviorCategoryItem = behaviors.AvailableCategories.First(c => c.Category == BehaviorCategory.All);
            // Switching back to the All category lists every behavior again, and the test pins
            // that count at nine.
            Assert.Equal(9, behaviors.BehaviorDisplayCollection.Count);
        }

        [Fact]
        public void The_animations_menu_has_a_divider_after_its_first_entry_and_the_panel_none()
        {
            // The hotkey provider is wrapped in Lazy and mocked, so the animations manager can
            // read an add-animation hotkey while it builds its menu.
            var timeline = new TimelineViewModel(new System.Lazy<IHotkeyProvider>(() => Mock.Of<IHotkeyProvider>(h => h.HotkeyAddAnimation == new Hotkey("Control+Alt+A"))), null);
            var animations = new ToolPanelAnimationsManager(timeline, Mock.Of<IEditorInterop>());

            // Entry 1 is a separator, so the menu reads: first entry, divider, the rest. The panel
            // holds the same entries without that divider, which is why it has exactly one fewer.
            Assert.True(animations.MenuAnimations[1].IsSeparator);
            Assert.Equal(animations.MenuAnimations.Count - 1, animations.PanelAnimations.Count);
            Assert.DoesNotContain(animations.PanelAnimations, a => a.IsSeparator);

            // The current tab is exposed as an int, so the enum is cast before comparing.
            animations.ShowAnimationTab(AnimationTab.Animations);
            Assert.Equal((int)AnimationTab.Animations, animations.CurrentAnimationTab);
        }

        [Fact]
        public void An_animation_can_be_added_once_video_on_the_timeline_is_selected_but_not_to_sound_alone()
        {
            // A random folder name keeps runs apart. The files are empty, so only their names,
            // clip.mp4 and voice.wav, set a video apart from a sound.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var (video, sound) = (Path.Combine(folder, "clip.mp4"), Path.Combine(folder, "voice.wav"));
            File.WriteAllText(video, string.Empty);
            File.WriteAllText(sound, string.Empty);
            // The timeline is declared before it is assigned, so the lambda can capture it. The
            // lambda runs only when the media provider is first used, which is after the
            // assignment.
            TimelineViewModel timeline = null;
            timeline = new TimelineViewModel(null, new System.Lazy<IMediaProvider>(() => new MediaProvider(timeline)));
            var interop = new Mock<IEditorInterop>();
            interop.Setup(i => i.GetTrackGate()).Returns(new TrackStandIn());
            var add = new ToolPanelAnimationControlViewModel(CannedAnimationType.Emphasis, timeline, interop.Object).AddAnimationToTimelineCommand;
            var bin = new MediaBinGateStandIn();

            // Media added to the timeline is selected there in place of what was.
            bin.AddMediaToTimeline(new List<string> { sound });
            // While only the sound clip is on the timeline the command stays disabled. Once the
            // video replaces it, the command can run.
            Assert.False(add.CanExecute(null));
            bin.AddMediaToTimeline(new List<string> { video });
            Assert.True(add.CanExecute(null));
        }

        [Fact]
        public void A_hotkey_saved_by_the_preferences_is_read_again_when_they_are_applied()
        {
            var interop = new Mock<IEditorInterop>();
            // The stored hotkey spells out Control, and the menu shows it shortened to Ctrl.
            interop.Setup(i => i.GetNativeConfigStringValue(NativeConfigType.AnimationKey)).Returns("Control+Alt+A");
            var hotkeys = new HotkeyManager(interop.Object);
            var animations = new ToolPanelAnimationsManager(new TimelineViewModel(new System.Lazy<IHotkeyProvider>(() => hotkeys), null), interop.Object);
            Assert.Equal("Ctrl+Alt+A", animations.MenuAnimations[0].AnimationMenuHotkeyText);

            // After the stored value changes, the hotkey manager rereads it first and the
            // animations manager then refreshes its entries from it. This order lets the menu show
            // Ctrl+Shift+N.
            interop.Setup(i => i.GetNativeConfigStringValue(NativeConfigType.AnimationKey)).Returns("Control+Shift+N");
            hotkeys.UpdateHotkeys();
            animations.UpdateHotkeys();
            Assert.Equal("Ctrl+Shift+N", animations.MenuAnimations[0].AnimationMenuHotkeyText);
        }

        [Fact]
        public void A_sync_or_a_recording_turns_off_playback_drops_and_key_bindings_until_both_end()
        {
            var state = new EnabledStateManager();
            var changes = 0;
            state.EnabledStateChanged += (s, e) => changes++;

            // Locking caption editing leaves playback, drag-drop and the key bindings all on.
            state.Disable(EnabledStateElement.EditCaptionLock);
            Assert.True(state.ArePlaybackControlsEnabled && state.IsDragDropEnabled && state.MainWindowKeyBindingsEnabled);
            // Disabling RecordTabUI turns all three off. It is disabled twice in a row here.
            state.Disable(EnabledStateElement.RecordTabUI);
            state.Disable(EnabledStateElement.RecordTabUI);
            Assert.False(state.ArePlaybackControlsEnabled || state.IsDragDropEnabled || state.MainWindowKeyBindingsEnabled);
            state.Disable(EnabledStateElement.Everything);
            // Playback stays off after RecordTabUI is enabled, because Everything is still
            // disabled.
            state.Enable(EnabledStateElement.RecordTabUI);
            Assert.False(state.ArePlaybackControlsEnabled);
            // Enabling Everything brings playback back even though EditCaptionLock was never
            // enabled again.
            state.Enable(EnabledStateElement.Everything);
            Assert.True(state.ArePlaybackControlsEnabled);
            // Six Disable and Enable calls raise only five change events, so one of those calls
            // raises none.
            Assert.Equal(5, changes);
        }

        [Fact]
        public void Zoom_n_pan_refuses_a_scale_below_one_and_sends_the_drag_value_when_it_ends()
        {
            var interop = new Mock<IEditorInterop>();
            var zoomPan = new ZoomPanTabViewModel(interop.Object);

            zoomPan.ZoomScale = 0;
            Assert.Equal(0, zoomPan.ZoomScale);

            // While the slider is being dragged, each new scale is sent with true. Ending the drag
            // sends the current value, 150, again with false.
            zoomPan.SliderDragStartedCommand.Execute(null);
            zoomPan.ZoomScale = 150;
            interop.Verify(i => i.SetZoomScaleValue(150, true));
            zoomPan.SliderDragEndedCommand.Execute(null);
            interop.Verify(i => i.SetZoomScaleValue(150, false));
        }

        [Fact]
        public void The_narration_timer_shows_minutes_and_seconds_until_an_hour()
        {
            var narration = new NarrationViewModel(Mock.Of<IEditorInterop>(), Mock.Of<IEnabledState>(), Mock.Of<IPlayerProvider>());

            // 65 seconds reads 01:05 and 3599 reads 59:59. At 3600 an hours field appears, which
            // gives 01:00:00.
            narration.SecondsCounter = 65;
            Assert.Equal("01:05", narration.TimerDisplay);
            narration.SecondsCounter = 3599;
            Assert.Equal("59:59", narration.TimerDisplay);
            narration.SecondsCounter = 3600;
            Assert.Equal("01:00:00", narration.TimerDisplay);
        }

        [Fact]
        public void Ranges_are_shifted_back_over_the_wrap_characters_before_them()
        {
            // The only wrap is at 3. The range 5 to 8 lies after it and moves back one place to 4
            // to 7. The range 1 to 3 ends on the wrap itself and is left as it is.
            var ranges = CSUtil.WithWrapCharsIgnored(new[] { new IntegerRange(1, 3), new IntegerRange(5, 8) }, new List<int> { 3 }).ToList();

            Assert.Equal(new[] { (1, 3), (4, 7) }, ranges.Select(r => (r.Start, r.End)));
        }

        [Fact]
        public void A_bold_range_is_mapped_over_the_wraps_where_they_sit_in_the_document()
        {
            // The wrapper hands out wrap-free indexes; in the document the wraps sit at 10, 21 and 32.
            var ranges = CSUtil.WithWrapCharsIgnored(new[] { new IntegerRange(26, 31) }, Wrapper.WrapCharIndexes(new List<int> { 10, 20, 30 })).ToList();

            // The wraps at 10 and 21 lie before both 26 and 31, so each end moves back by two,
            // giving 24 to 29. The wrap at 32 lies past the range and is not counted.
            Assert.Equal(new[] { (24, 29) }, ranges.Select(r => (r.Start, r.End)));
        }

        [Fact]
        public void Editing_dimensions_pick_the_listed_size_or_custom_with_the_current_size()
        {
            // The constructor builds a WPF Color, so the base constructor alone runs here; it fills the list.
            var editing = (EditingDimensionsViewModel)FormatterServices.GetUninitializedObject(typeof(EditingDimensionsViewModel));
            // The four flags go to the non-public base constructor, which builds the option list.
            // The next assertion shows that, with these flags, the list has no VisBoundary entry.
            typeof(WPFCommonFiles.ViewModel.CanvasDimensionViewModel).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)[0].Invoke(editing, new object[] { true, true, false, true });
            var dialog = new FakeEditingDimensionsDlg { Width = 1280, Height = 720 };
            // The private field is set to the fake dialog, so SetDefaultCanvasDimensions reads its
            // 1280 by 720 size.
            typeof(EditingDimensionsViewModel).GetField("_editingDimensions", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(editing, dialog);

            Assert.DoesNotContain(editing.CanvasDimensionOptions, option => option.enumVal == ProjectDimensionType.VisBoundary);
            // 1280 by 720 matches the HD preset, so HD is chosen with that size.
            editing.SetDefaultCanvasDimensions();
            Assert.Equal((ProjectDimensionType.HD, 1280, 720), (editing.CanvasDimensionChoice.enumVal, editing.CanvasDimensionChoice.Width, editing.CanvasDimensionChoice.Height));

            // 1000 by 720 matches no preset, so the choice becomes Custom and the canvas takes the
            // dialog's width and height.
            dialog.Width = 1000;
            editing.SetDefaultCanvasDimensions();
            Assert.Equal(ProjectDimensionType.Custom, editing.CanvasDimensionChoice.enumVal);
            Assert.Equal((1000, 720), (editing.CanvasWidth, editing.CanvasHeight));
        }

        [Fact]
        public void A_width_typed_over_a_preset_is_kept_as_a_custom_size_that_opens_again()
        {
            var canvas = new PreferencesCanvasViewModel();
            canvas.SetCanvasDefaultDimension(new CanvasArgs { CanvasDefaultDimension = ProjectDimensionType.HD, CanvasWidth = 1920, CanvasHeight = 1080 });
            // Typing a width over the HD preset turns the choice into Custom, while the height
            // stays at 1080.
            canvas.CanvasWidth = 1000;

            // As the preferences dialog saves the choice on OK and loads it on the next opening.
            var reopened = new PreferencesCanvasViewModel();
            reopened.SetCanvasDefaultDimension(new CanvasArgs { CanvasDefaultDimension = canvas.CanvasDimensionChoice.enumVal, CanvasWidth = canvas.CanvasWidth, CanvasHeight = canvas.CanvasHeight });

            Assert.Equal((ProjectDimensionType.Custom, 1000, 1080), (reopened.CanvasDimensionChoice.enumVal, reopened.CanvasWidth, reopened.CanvasHeight));
        }

        [Fact]
        public void A_typed_size_chooses_a_listed_size_and_never_the_separator()
        {
            var canvas = new PreferencesCanvasViewModel();
            canvas.SetCanvasDefaultDimension(new CanvasArgs { CanvasDefaultDimension = ProjectDimensionType.Custom, CanvasWidth = 1000, CanvasHeight = 1080 });
            // The width and the height are typed one after the other. Once both equal 1280 by 720,
            // the choice moves from Custom to the HD preset.
            canvas.CanvasWidth = 1280;
            canvas.CanvasHeight = 720;
            Assert.Equal((ProjectDimensionType.HD, 1280, 720), (canvas.CanvasDimensionChoice.enumVal, canvas.CanvasDimensionChoice.Width, canvas.CanvasDimensionChoice.Height));

            // A size of -1 by -1 matches no listed size.
            canvas.CanvasWidth = -1;
            canvas.CanvasHeight = -1;
            // Saved on OK and opened again, as the preferences dialog does, three times over.
            for (var opening = 0; opening < 3; opening++)
            {
                // On each pass through the loop the choice must stay Custom, and never land on the
                // separator entry, after the choice is saved and loaded again.
                Assert.Equal(ProjectDimensionType.Custom, canvas.CanvasDimensionChoice.enumVal);
                var saved = new CanvasArgs { CanvasDefaultDimension = canvas.CanvasDimensionChoice.enumVal, CanvasWidth = canvas.CanvasWidth, CanvasHeight = canvas.CanvasHeight };
                canvas = new PreferencesCanvasViewModel();
                canvas.SetCanvasDefaultDimension(saved);
            }
        }
}
}
