/*
 * A command that is run with Execute and stopped with Cancel; the flag tells an abort apart from
 * other cancels.
 */
using System.Windows.Forms;
using BpDownloader.Commons.Request;
using BpDownloader.Models.Download.Actions.Commands.Receivers;
using BpDownloader.Models.Download.Actions.Result;

namespace BpDownloader.Models.Download.Actions.Commands
{
    public interface IActionCommand
    {
        void Execute();
        void Cancel(bool isAbort);
    }
}
