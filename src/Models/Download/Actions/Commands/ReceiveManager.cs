/*
 * Creates one Downloader and one Skipper and relays their Started, ProgressChanged, Suspended,
 * Aborted and Completed events through its own events. Listeners subscribe once to the manager,
 * and commands reach the receivers through the Downloader and Skipper properties.
 */
using System;
using BpDownloader.Models.Download.Actions.Commands.Receivers;
using BpDownloader.Models.Download.Actions.Progress;
using BpDownloader.Models.Download.Actions.Result;

namespace BpDownloader.Models.Download.Actions.Commands
{
    /// <summary>
    /// コマンドが使うレシーバーを保持し,各レシーバーのイベントをまとめて通知します.
    /// </summary>
    public class ReceiveManager : IReceiver
    {
        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers never hits a
        /// null delegate.
        /// </summary>
        public event Action<AbstractAction> Started = (a) => { };
        public event Action<IActionProgress> ProgressChanged = (a) => { };
        public event Action<ActionResult> Suspended = (a) => { };
        public event Action<ActionResult> Aborted = (a) => { };
        public event Action<ActionResult, CommandResultKind> Completed = (a, c) => { };

        /// <summary>
        /// ダウンロードを行うレシーバーを取得します.
        /// </summary>
        public IDownloader Downloader { get; private set; }

        /// <summary>
        /// スキップを行うレシーバーを取得します.
        /// </summary>
        public ISkipper Skipper { get; private set; }

        public ReceiveManager()
        {
            this.Downloader = new Downloader();
            this.Skipper = new Skipper();
            // Subscribing inside the constructor means no receiver event can fire before the
            // manager relays it.
            this.Subscribe(this.Downloader);
            this.Subscribe(this.Skipper);
        }

        /// <summary>
        /// レシーバーのイベントを購読します.
        /// </summary>
        private void Subscribe(IReceiver receiver)
        {
            // Each lambda reads the manager's event at the moment it is raised, so handlers added
            // to the manager later still receive relayed events.
            receiver.Started += (a) => this.Started(a);
            receiver.ProgressChanged += (p) => this.ProgressChanged(p);
            receiver.Suspended += (r) => this.Suspended(r);
            receiver.Aborted += (r) => this.Aborted(r);
            receiver.Completed += (r, c) => this.Completed(r, c);
        }
    }
}
