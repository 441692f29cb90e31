/*
 * A receiver that downloads for an action and, unlike IDeleter and ISkipper, can also be cancelled
 * with an abort flag.
 */
using System.Net.Http;
using System.Windows;
using BpDownloader.Commons.Request;
using BpDownloader.Models.Download.Unit;

namespace BpDownloader.Models.Download.Actions.Commands.Receivers
{
    public interface IDownloader : IReceiver
    {
        void Download(AbstractAction action);
        void Cancel(bool isAbort);
    }
}
