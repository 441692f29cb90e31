/*
 * Abstracts reading the process command-line arguments behind an interface.
 */
namespace BpDownloader.Commons
{
    public interface ICommandLine
    {
        string[] GetCommandLineArgs();
    }
}
