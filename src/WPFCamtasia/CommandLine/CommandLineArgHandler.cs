using System;
using System.Threading.Tasks;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.CommandLine;

namespace WPFCamtasia.CommandLine
{
    /// <summary>
    /// Acts on the command line the editor was started with, or the one the home window handed
    /// over, once the editor window exists: the main window's view model opens its file as it does
    /// for a later launch.
    /// </summary>
    public class CommandLineArgHandler : ICommandLineArgHandler, IEditorCommandLineArgHandler
    {
        private readonly Lazy<IMainWindowViewModel> _mainWindowViewModel;
        private readonly CommandLineParser _commandLineParser;

        public CommandLineArgHandler(Lazy<IMainWindowViewModel> mainWindowViewModel, CommandLineParser commandLineParser)
        {
            _mainWindowViewModel = mainWindowViewModel ?? throw new ArgumentNullException(nameof(mainWindowViewModel));
            _commandLineParser = commandLineParser ?? throw new ArgumentNullException(nameof(commandLineParser));
        }

        public Task HandleArgsAsync(object commandLineArgs)
        {
            _commandLineParser.m_strFileName = ((CommandLineArgs)commandLineArgs).FileName;
            ((ICommandLineExecutor)_mainWindowViewModel.Value).ExecuteCommands(_commandLineParser);
            return Task.CompletedTask;
        }
    }
}
