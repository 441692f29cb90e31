/*
 * Events shared by deleters, downloaders and skippers. They signal start with the action,
 * progress, suspend and abort with a result, and completion with a result and a CommandResultKind.
 */
using System;
using BpDownloader.Models.Download.Actions.Progress;
using BpDownloader.Models.Download.Actions.Result;

namespace BpDownloader.Models.Download.Actions.Commands.Receivers
{
    public interface IReceiver
    {
        event Action<AbstractAction> Started;
        event Action<IActionProgress> ProgressChanged;
        event Action<ActionResult> Suspended;
        event Action<ActionResult> Aborted;
        event Action<ActionResult, CommandResultKind> Completed;
    }
}
