using WPFCamtasia.CommandLine;

namespace WPFCamtasia
{
    /// <summary>
    /// Acts on a command line handed over by a second launch of the program.
    /// </summary>
    public interface ICommandLineExecutor
    {
        void ExecuteCommands(CommandLineParser commands);
    }
}
