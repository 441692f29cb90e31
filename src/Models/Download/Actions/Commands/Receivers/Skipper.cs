/*
 * Handles an action without transferring anything. Skip raises Started and then Completed with an
 * OK result and OK command kind, synchronously on the caller's thread. ProgressChanged, Suspended
 * and Aborted are never raised.
 */
using BpDownloader.Models.Download.Actions.Progress;
using BpDownloader.Models.Download.Actions.Result;
using System;

namespace BpDownloader.Models.Download.Actions.Commands.Receivers
{
    public class Skipper : ISkipper
    {
        public event Action<AbstractAction> Started = (a) => { };
        public event Action<IActionProgress> ProgressChanged = (a) => { };
        public event Action<ActionResult> Suspended = (a) => { };
        public event Action<ActionResult> Aborted = (a) => { };
        public event Action<ActionResult, CommandResultKind> Completed = (a, c) => { };

        public void Skip(AbstractAction action)
        {
            Started(action);
            Completed(new ActionResult(action, ActionResultKind.OK), CommandResultKind.OK);
        }
    }
}
