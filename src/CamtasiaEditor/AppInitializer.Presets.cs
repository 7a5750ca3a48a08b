/*
 * Registers the preset and effect-default services in the DryIoc container held in _container.
 * Most entries are type mappings resolved on demand. Two interfaces are bound to objects built
 * during registration, and the generator getters are delegates that call back into the container.
 */
using System;
using WPFCamtasia.Presets;
using WPFCommonFiles;
using CamtasiaEditor.Startup;
using DryIoc;

namespace CamtasiaEditor;

public partial class AppInitializer : IDisposable,IMainWindowResolver
{
    private void RegisterPresetDependencies()
    {
        _container.Register<IPresetPathProvider, PresetPathProvider>();
        _container.Register<EffectPathProvider>();
        // Resolve runs immediately, so EffectPathProvider and its dependencies must be registered
        // before this line. The interface then always yields this one pre-built object.
        _container.RegisterInstance<IEffectPathProvider>(_container.Resolve<EffectPathProvider>());
        _container.Register<DefaultToolsWriter>();
        // The writer is also built here, at registration time.
        _container.RegisterInstance<IDefaultToolsWriter>(_container.Resolve<DefaultToolsWriter>());
        _container.Register<IPresetableToolDefaultGeneratorsFactory, PresetableToolDefaultGeneratorsFactory>();
        // The factory is resolved only when the delegate is invoked, not now. Each call goes back
        // to the container and the factory.
        _container.RegisterInstance<GetVisualEffectsDefaultGeneratorFunction>(() => _container.Resolve<IPresetableToolDefaultGeneratorsFactory>().CreateVisualEffectsDefaultGenerator() );
        _container.RegisterInstance<GetCursorEffectsDefaultGeneratorFunction>(() => _container.Resolve<IPresetableToolDefaultGeneratorsFactory>().CreateCursorEffectsDefaultGenerator());
        _container.RegisterInstance<GetLeftClickCursorEffectsDefaultGeneratorFunction>(() => _container.Resolve<IPresetableToolDefaultGeneratorsFactory>().CreateLeftClickCursorEffectsDefaultGenerator());
        _container.RegisterInstance<GetRightClickCursorEffectsDefaultGeneratorFunction>(() => _container.Resolve<IPresetableToolDefaultGeneratorsFactory>().CreateRightClickCursorEffectsDefaultGenerator());
        _container.RegisterInstance<GetAudioEffectsDefaultGeneratorFunction>(() => _container.Resolve<IPresetableToolDefaultGeneratorsFactory>().CreateAudioEffectsDefaultGenerator());
        _container.RegisterInstance<GetBehaviorEffectsDefaultGeneratorFunction>(() => _container.Resolve<IPresetableToolDefaultGeneratorsFactory>().CreateBehaviorEffectsDefaultGenerator());
        _container.RegisterInstance<GetDynamicCaptionsDefaultGeneratorFunction>(() => _container.Resolve<IPresetableToolDefaultGeneratorsFactory>().CreateDynamicCaptionsDefaultGenerator());
        // Registered only as its concrete type, so consumers must ask for the class itself.
        _container.Register<PresetExporter>();
        _container.Register<IPresetImporter, PresetImporter>();
        _container.Register<IPresetMediator, PresetMediator>();
    }
}
