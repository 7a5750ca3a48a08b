/*
 * Fills the DryIoc container held in _container with the timeline's services and view models, as
 * one part of the partial AppInitializer. Most lines map an interface to an implementation type,
 * so nothing is built until something later resolves that interface. A few concrete types are
 * resolved on the spot, and each resulting object is registered back as an instance.
 * IMediaSelector is served by casting a resolved IMediaManager. Those inline Resolve calls
 * construct objects in the middle of registration, so for them the order of lines in the method
 * matters.
 */
using AmbientInterop;
using CamtasiaEditor;
using CamtasiaEditor.Startup;
using CSCloudCore;
using CSCommon.UWP.Model;
using CSCommon.UWP.Service;
using DryIoc;
using EditingState.Application;
using EditorInterop;
using EditorInterop.GameWindowNotifiers;
using EditorUIInterop.Services;
using Events;
using EventsInterop;
using ExportingInterop;
using GameWindow;
using GameWindowInterop;
using HotKeys;
using HotKeysInterop;
using LumaInterop;
using Parameters;
using ProjectConstantsInterop.NameKey;
using Prism.Events;
using PropertyServices.Factories;
using PubSub;
using Recording;
using ResourcesInterop;
using SharedManagedTypes;
using SmartFocusInterop;
using Source;
using System;
using System.Windows;
using System.Windows.Threading;
using TechSmith.ExtensibilityFramework;
using Timeline3DTracksOutput;
using TscSharpCore;
using UserInterface;
using Venue;
using VenueInterop;
using WPFCamtasia.Analytics;
using WPFCamtasia.Audiate;
using WPFCamtasia.AudiateTranscript;
using WPFCamtasia.BackstageScreens;
using WPFCamtasia.BackstageScreens.Welcome;
using WPFCamtasia.Delivery;
using WPFCamtasia.GameWindow.RecordingState.Countdown;
using WPFCamtasia.HotKeys;
using WPFCamtasia.LeftSidePanel.MediaBin;
using WPFCamtasia.LeftSidePanel.MediaBin.ThumbnailProvider;
using WPFCamtasia.Managers;
using WPFCamtasia.Ribbon.Views;
using WPFCamtasia.Services;
using WPFCamtasia.Services.Audiate;
using WPFCamtasia.Services.Playback;
using WPFCamtasia.Services.Playback.HotKeys;
using WPFCamtasia.Services.Stock;
using WPFCamtasia.ShowTechspert;
using WPFCamtasia.TrafficLight;
using WPFCamtasia.UxGuidance.ModeLight;
using WPFCamtasia.UxGuidance.ModeLight.ViewModel;
using WPFCamtasia.VoiceNarration;
using WPFCamtasia.ZoomNotes;
using WPFCommonFiles;
using WPFCommonFiles.EditingState;
using WPFCommonFiles.GameWindow;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.Notification;
using WPFCommonFiles.Tooltips;
using WPFElementsRes;
using WPFIntegration;
using WPFLibrary;
using WPFPropertiesPanel;
using WPFTimeline;
using WPFTimeline.AttachedBehaviors;
using WPFTimeline.CursorImage;
using WPFTimeline.CursorPath;
using WPFTimeline.CustomCursor;
using WPFTimeline.DynamicCaption;
using WPFTimeline.ExtendFrame;
using WPFTimeline.Helpers;
using WPFTimeline.Interfaces;
using WPFTimeline.Markers;
using WPFTimeline.Media;
using WPFTimeline.MediaDuration;
using WPFTimeline.Parameters;
using WPFTimeline.PathEdit;
using WPFTimeline.Playhead;
using WPFTimeline.Quizzes;
using WPFTimeline.TimelineUI;
using WPFTimeline.TimelineUI.Audiate;
using WPFTimeline.TrackMatte;
using WPFTimeline.TrackSoloing;
using WPFTimeline.Transitions;
using WPFTimeline.ViewModel;
using WPFTimeline.ViewModel.CaptionViewModel;
using WPFTimeline.ViewModel.CursorClickViewModel;
using WPFTimeline.ViewModel.EffectViewModel;
using WPFTimeline.ViewModel.KeyframeViewModel;
using WPFTimeline.ViewModel.MediaViewModel;
using WPFTimeline.ViewModel.SnaplineViewModel;
using WPFTimeline.ViewModel.TimelineViewModel;
using WPFTimeline.ViewModel.TrackViewModel;
using WPFTimeline.Waveform;



namespace CamtasiaEditor;

public partial class AppInitializer : IDisposable, IMainWindowResolver
{
    /// <summary>
    /// Plain Register calls can come in any order, because DryIoc looks up constructor dependencies
    /// only at resolve time. Each inline Resolve below is different: every constructor dependency
    /// of the type it builds must already be registered when that line runs, either earlier in this
    /// method or earlier in startup.
    /// </summary>
    private void RegisterTimelineDependencies()
    {
        // Registers the concrete type first so that the following Resolve can build it with its
        // constructor dependencies injected.
        _container.Register<DynamicCaptionTimelineChangedHandler>();
        // Resolve runs right here, so the handler is constructed during registration rather than
        // on first use. Its dependencies must already be known to the container at this point, and
        // none registered further down this method can be supplied to it.
        _container.RegisterInstance<DynamicCaptionTimelineChangedHandler>(_container.Resolve<DynamicCaptionTimelineChangedHandler>());
        _container.Register<IEditingStateSignaller, EditingStateSignaller>();
        _container.Register<ITimelineTabContainerViewModel, TimelineTabContainerViewModel>();
        _container.Register<ITimelineZoomAdjuster, TimelineZoomAdjuster>();
        _container.Register<IPixelsPerFrameProvider, PixelsPerFrameProvider>();
        _container.Register<IMediaProvider, MediaProvider>();
        _container.Register<IMediaTimeCalculationService, MediaTimeCalculationService>();
        _container.Register<ITrackProvider, TrackProvider>();
        _container.Register<ITrackModifier, TrackModifier>();
        _container.Register<IMediaTrackPropertyService, MediaTrackPropertyService>();
        _container.Register<ITrackMatteAffiliationEvaluator, TrackMatteAffiliationEvaluator>();
        _container.Register<ITrackSoloEvaluator, TrackSoloEvaluator>();
        _container.Register<ITrackEvaluator, TrackEvaluator>();
        _container.Register<IPlayheadViewModel, PlayheadViewModel>();
        _container.Register<IViewportInfoProvider, ViewportInfoProvider>();
        // The lambda captures _container and looks up IMarkerManager only when the delegate is
        // invoked. That is why it does not matter that IMarkerManager is registered further down.
        // A consumer that takes this delegate gets no marker manager built at its own
        // construction.
        _container.RegisterInstance<GetMarkerManagerFunction>(() => _container.Resolve<IMarkerManager>());
        // Uses the same deferral as the marker delegate: IQuizManager is registered later in this
        // method and is only resolved when the delegate is called.
        _container.RegisterInstance<GetQuizManagerFunction>(() => _container.Resolve<IQuizManager>());
        _container.Register<ITransitionProvider, TransitionProvider>();
        _container.Register<IMediaDurationModifierViewModel, MediaDurationModifierViewModel>();
        _container.Register<ITimelineCommandProvider, TimelineCommandProvider>();
        _container.Register<IWaveformProvider, WaveformProvider>();
        _container.Register<IMediaManager, MediaManager>();
        _container.Register<ISnaplineManager, SnaplineManager>();
        _container.Register<IMediaEdgeModifyRule, MediaEdgeModifyRule>();
        _container.Register<IKeyframeModifier, KeyframeManager>();
        _container.Register<IEffectManager, EffectManager>();
        _container.Register<IMediaDragger, MediaDragger>();
        _container.Register<MultiSelectRectangleManager>();
        _container.Register<ICaptionProvider, CaptionProvider>();
        _container.Register<ICaptionManager, CaptionManager>();
        _container.Register<CursorClickManager>();
        _container.Register<ToolTipManager>();
        _container.Register<IDragExtender, DragExtender>();
        _container.Register<IThumbnailUpdater, ThumbnailUpdater>();
        _container.Register<IMarkerFactory, MarkerFactory>();
        _container.Register<IMarkerManager, MarkerManager>();
        _container.Register<IMarkerContextResolver, MarkerContextResolver>();
        _container.Register<IGhostMarker, GhostMarkerViewModel>();
        _container.Register<ITimelineGhostMarkerLogic, TimelineGhostMarkerLogic>();
        _container.Register<IMediaGhostMarkerLogic, MediaGhostMarkerLogic>();
        _container.Register<IMarkerService, MarkerService>();
        _container.Register<IMarkerRepository, MarkerRepository>();
        _container.Register<IQuizManager, QuizManager>();
        _container.Register<IQuizRepository, QuizRepository>();
        _container.Register<IQuizContextResolver, QuizContextResolver>();
        _container.Register<IQuizService, QuizService>();
        _container.Register<ITimelineGhostQuizLogic, TimelineGhostQuizLogic>();
        _container.Register<IMediaGhostQuizLogic, MediaGhostQuizLogic>();
        _container.Register<IGhostQuiz, GhostQuizViewModel>();
        _container.Register<IGhostWord, GhostWordViewModel>();
        _container.Register<IGhostWordLogic, GhostWordLogic>();
        _container.Register<ITranscriptService, TranscriptService>();
        // Follows the same register-then-resolve pattern as the caption handler, so the displayer
        // is constructed now with whatever dependencies are registered up to this line.
        _container.Register<WhisperDisclosureDialogDisplayer>();
        _container.RegisterInstance<WhisperDisclosureDialogDisplayer>(_container.Resolve<WhisperDisclosureDialogDisplayer>());
        _container.Register<IAudiateBoundariesViewModel, AudiateBoundariesViewModel>();
        _container.Register<ITimelineParameterService, TimelineParameterService>();
        // IMediaManager was registered above, so this Resolve builds a media manager now from the
        // registrations made so far. The explicit cast throws InvalidCastException during startup
        // if the resolved object does not implement IMediaSelector. Otherwise, IMediaSelector is
        // bound to that one object. Types registered below this line cannot reach that media
        // manager's constructor unless they were also registered earlier in startup.
        _container.RegisterInstance<IMediaSelector>((IMediaSelector)_container.Resolve<IMediaManager>());
        _container.Register<IMediaBoundaryModifier, MediaBoundaryModifier>();
        _container.Register<IFrameExtender, FrameExtender>();
        _container.Register<IMediaEdgeModifier, TimelineMediaEdgeModifier>();
        _container.Register<ITimelineMediaBoundaryCursorChanger, TimelineMediaBoundaryCursorChanger>();
        _container.Register<ISelectionInfoViewModel, SelectionInfoViewModel>();
        _container.Register<IWaveformManager, WaveformManager>();
        _container.Register<IDelayedWaveformTracker, DelayedWaveformTracker>();
        _container.Register<IGhostTransitionManager, GhostTransitionManager>();
        _container.Register<IVirtualizedViewportEvaluator, VirtualizedViewportEvaluator>();
        _container.Register<IMediaMoverTargetCalculator, MediaMoverTargetCalculator>();
        _container.Register<IMediaFactory, MediaFactory>();
        // The cursor path keyframe modifier is built immediately after all the mappings above, so
        // it can draw on any of them. Its instance is then registered under its concrete type.
        _container.Register<CursorPathKeyframeModifier>();
        _container.RegisterInstance<CursorPathKeyframeModifier>(_container.Resolve<CursorPathKeyframeModifier>());
        // The media path keyframe modifier follows the same pattern, registered and then resolved
        // at once so that one constructed object is handed to the container.
        _container.Register<MediaPathKeyframeModifier>();
        _container.RegisterInstance<MediaPathKeyframeModifier>(_container.Resolve<MediaPathKeyframeModifier>());
        // Registering the cursor image retriever before the CursorImageModifier resolve below
        // keeps it available, should that modifier's constructor ask for it.
        _container.Register<ICursorImageRetriever, CursorImageRetriever>();
        // The register-then-resolve sequence for CursorImageModifier comes last, so this object is
        // constructed after every other timeline registration in the method.
        _container.Register<CursorImageModifier>();
        _container.RegisterInstance<CursorImageModifier>(_container.Resolve<CursorImageModifier>());
    }
}
