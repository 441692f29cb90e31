/*
 * Pairs an action with a BytePercentage sized to the action's recorded byte count, then advances
 * it from WebClient-style download progress events.
 */
using System.Net;
using BpDownloader.Models.Download.Unit;

namespace BpDownloader.Models.Download.Actions.Progress
{
    /// <summary>
    /// 実行中のアクションのバイト単位の進捗状況です.
    /// </summary>
    public class ActionProgress : IActionProgress
    {
        public AbstractAction Action { get; private set; }

        public BytePercentage Progress { get; private set; }

        public ActionProgress(AbstractAction action)
        {
            this.Action = action;
            this.Progress = new BytePercentage(action.GetByteSize());
        }

        /// <summary>
        /// 受信済みのバイト数で進捗を更新します.
        /// </summary>
        public void Update(DownloadProgressChangedEventArgs e)
        {
            // Only BytesReceived is used, so progress is measured against the action's stored size
            // and not the total reported by the event.
            this.Progress.SetUnstableNum(e.BytesReceived);
        }
    }
}
