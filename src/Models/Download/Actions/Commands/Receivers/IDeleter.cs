/*
 * A receiver that deletes for a given action and reports through the IReceiver events.
 */
namespace BpDownloader.Models.Download.Actions.Commands.Receivers
{
    public interface IDeleter : IReceiver
    {
        void Delete(AbstractAction action);
    }
}
