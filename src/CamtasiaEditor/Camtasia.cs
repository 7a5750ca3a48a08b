/*
 * Entry point: it runs startup inside StartupExceptionHandler.Execute, then runs the app and
 * disposes it. If startup fails, it disposes whichever object was built and returns without
 * running the app.
 */
using System;
using CamtasiaEditor.Startup;
using NLog;
using WPFAudio.Log;
using WPFCommon.Helpers;
using WPFCommon.Logging;
using WPFCommonFiles.DataTypes;
using WPFCommon.Contracts;
using WPFCommonFiles.Exceptions;
using WPFCommonFiles.Exceptions.FileDoesNotExist;
using SystemInterface;
using WPFCommon;
using SystemInterface.Globalization;
using WPFSharedFiles;
using WPFCommonFiles.NLog;

namespace CamtasiaEditor
{
    public static class Camtasia
    {
        /// <summary>
        /// Runs before Main executes, so this registration is in place before any startup code.
        /// </summary>
        static Camtasia()
        {
            UpgradeWorkaroundsResolver.Register();
        }

        [STAThread]
        public static void Main(string[] args)
        {
            CamtasiaApp app = null;
            AppInitializer appInitializer = null;
            var startupSuccessful = StartupExceptionHandler.Execute(() =>
            {
                appInitializer = new AppInitializer();
                appInitializer.PreStartupChecks(args);
                app = new CamtasiaApp(appInitializer);
                app.Initialize();
            });
            if (!startupSuccessful)
            {
                // The app is disposed in preference to the initializer, which it was handed at
                // construction.
                if (app != null)
                    app.Dispose();
                else
                    appInitializer?.Dispose();
                return;
            }

            app.Run();
            app.Dispose();
        }
    }
}
