/*
 * A receiver that skips an action and reports through the IReceiver events.
 */
namespace BpDownloader.Models.Download.Actions.Commands.Receivers
{
    public interface ISkipper : IReceiver
    {
        void Skip(AbstractAction action);
    }
}
