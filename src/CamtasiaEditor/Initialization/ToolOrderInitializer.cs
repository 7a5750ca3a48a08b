/*
 * Loads the saved tool order after the launcher is shown. A failed load is logged and swallowed,
 * so startup goes on.
 */
using System;
using WPFCommonFiles.Tools;
using WPFSharedFiles.Logging;

namespace CamtasiaEditor.Initialization
{
    public class ToolOrderInitializer : ISyncStartupInitializer
    {
        private readonly IToolOrderRepository _toolOrderRepository;
        private readonly IErrorLogger _errorLogger;

        public bool ShouldInitializeBeforeLauncher => false;

        public ToolOrderInitializer(IToolOrderRepository toolOrderRepository, IErrorLogger errorLogger)
        {
            _toolOrderRepository = toolOrderRepository ?? throw new ArgumentNullException(nameof(toolOrderRepository));
            _errorLogger = errorLogger ?? throw new ArgumentNullException(nameof(errorLogger));
        }

        public void Initialize()
        {
            // An exception from Load is only logged, so the runner records this initializer as run
            // even when loading failed.
            try
            {
                _toolOrderRepository.Load();
            }
            catch (Exception e)
            {
                _errorLogger.LogException(e);
            }
        }
    }
}
