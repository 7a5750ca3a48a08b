/*
 * Registers the injected notification listener with the notifications object after the launcher is
 * shown.
 */
using System;
using WPFCommonFiles.Notifications;

namespace CamtasiaEditor.Initialization
{
    public class StartupNotificationsInitializer : ISyncStartupInitializer
    {
        private readonly CamtasiaNotifications _camtasiaNotifications;
        private readonly INotificationListener _notificationListener;

        public StartupNotificationsInitializer(CamtasiaNotifications camtasiaNotifications, INotificationListener notificationListener)
        {
            _camtasiaNotifications = camtasiaNotifications ?? throw new ArgumentNullException(nameof(camtasiaNotifications));
            _notificationListener = notificationListener ?? throw new ArgumentNullException(nameof(notificationListener));
        }

        public void Initialize()
        {
            _camtasiaNotifications.AddNotificationListener(_notificationListener);
        }

        public bool ShouldInitializeBeforeLauncher => false;
    }
}
