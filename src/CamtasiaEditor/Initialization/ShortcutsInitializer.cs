/*
 * Initializes the shortcut repository and provider, makes a backup when the serializer reports a
 * partly read file, and publishes the provider through a static access point. It runs after the
 * launcher and after UserDataMigrationRunner.
 */
using System;
using WPFCamtasia.FileAccessor;
using WPFCamtasia.Shortcuts;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.Shortcuts;

namespace CamtasiaEditor.Initialization
{
    [Initializer(
        DependsOn = typeof(UserDataMigrationRunner)
    )]
    public class ShortcutsInitializer : ISyncStartupInitializer
    {
        private readonly ISerializer<ShortcutsRoot> _serializer;
        private readonly IBackupable _backupable;
        private readonly IShortcutProvider _shortcutProvider;
        private readonly IShortcutRepository _shortcutRepository;

        public ShortcutsInitializer(ISerializer<ShortcutsRoot> serializer, IBackupable backupable, IShortcutProvider shortcutProvider, IShortcutRepository shortcutRepository)
        {
            _serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
            _backupable = backupable ?? throw new ArgumentNullException(nameof(backupable));
            _shortcutProvider = shortcutProvider ?? throw new ArgumentNullException(nameof(shortcutProvider));
            _shortcutRepository = shortcutRepository ?? throw new ArgumentNullException(nameof(shortcutRepository));
        }

        public void Initialize()
        {
            // The repository is initialized before the provider.
            _shortcutRepository.Initialize();
            _shortcutProvider.Initialize();
            (_serializer as ShortcutSerializer).DeserializePartiallyRead += (sender, args) => _backupable.Backup();
            // The static access point is set only after the provider has been initialized.
            ShortcutProviderAccess.ShortcutProvider = _shortcutProvider;
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
