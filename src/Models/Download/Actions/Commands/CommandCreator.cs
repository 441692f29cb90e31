/*
 * Turns a job's actions into a queue holding one command per action, in the same order as the
 * actions. Each command keeps only the shared ReceiveManager and its own action. Execute and
 * Cancel forward to the manager's Downloader or Skipper, so results reach listeners through the
 * manager's events rather than as return values.
 */
using System.Collections.Generic;
using BpDownloader.Models.Download.Job;

namespace BpDownloader.Models.Download.Actions.Commands
{
    /// <summary>
    /// ジョブのアクションから実行するコマンドのキューを作成します.
    /// </summary>
    public static class CommandCreator
    {
        /// <summary>
        /// 最新(LATEST)と対象外(IGNORE)とサーバーから消えた(MISSING)アクションはスキップ,それ以外はダウンロードのコマンドにします.
        /// </summary>
        public static Queue<IActionCommand> CreateCommandQueue(ReceiveManager manager, AbstractJob job)
        {
            var queue = new Queue<IActionCommand>();
            foreach (AbstractAction action in job.Actions)
            {
                // Every kind not named here falls to the else branch and is downloaded.
                if (action.VersionKind == ActionVersionKind.LATEST || action.VersionKind == ActionVersionKind.IGNORE
                    || action.VersionKind == ActionVersionKind.MISSING)
                {
                    queue.Enqueue(new SkipCommand(manager, action));
                }
                else
                {
                    queue.Enqueue(new DownloadCommand(manager, action));
                }
            }
            return queue;
        }
    }

    /// <summary>
    /// アクションのファイルをダウンロードするコマンドです.
    /// </summary>
    public class DownloadCommand : IActionCommand
    {
        private ReceiveManager manager;
        private AbstractAction action;

        public DownloadCommand(ReceiveManager manager, AbstractAction action)
        {
            this.manager = manager;
            this.action = action;
        }

        public void Execute()
        {
            // Every DownloadCommand in the queue uses the same Downloader instance held by the
            // manager.
            this.manager.Downloader.Download(this.action);
        }

        public void Cancel(bool isAbort)
        {
            // isAbort is passed on unchanged, and the Downloader chooses between suspending and
            // aborting.
            this.manager.Downloader.Cancel(isAbort);
        }
    }

    /// <summary>
    /// アクションをダウンロードせずに完了とするコマンドです.
    /// </summary>
    public class SkipCommand : IActionCommand
    {
        private ReceiveManager manager;
        private AbstractAction action;

        public SkipCommand(ReceiveManager manager, AbstractAction action)
        {
            this.manager = manager;
            this.action = action;
        }

        public void Execute()
        {
            this.manager.Skipper.Skip(this.action);
        }

        /// <summary>
        /// スキップはその場で完了するため,待機中のダウンローダーに中断・中止の通知を任せます.
        /// </summary>
        public void Cancel(bool isAbort)
        {
            this.manager.Downloader.Cancel(isAbort);
        }
    }
}
