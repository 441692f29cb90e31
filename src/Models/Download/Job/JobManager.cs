/*
 * Runs one job at a time by turning its actions into a queue of commands executed one by one on
 * the ReceiveManager. Start executes the head of the queue; each Completed event goes through
 * GetNextExecution, which either hands back the same command or records the outcome in the shared
 * JobProgress and dequeues, and the next head is then executed. A command stays at the head while
 * it runs, so Suspend and Abort cancel it there. When the queue empties, the job's Complete or
 * InComplete is called and the matching event raised, depending on whether any command failed.
 */
using BpDownloader.Commons;
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Actions.Commands;
using BpDownloader.Models.Download.Actions.Progress;
using BpDownloader.Models.Download.Actions.Result;
using BpDownloader.Models.Download.Unit;
using System;
using System.Collections.Generic;
using BpDownloader.Models.Download.Job.Progress;
using BpDownloader.Models.Download.Job.Result;
using Console = System.Console;

namespace BpDownloader.Models.Download.Job {
	/// <summary>
	/// ジョブの処理を管理する責務を持ちます.
	/// </summary>
	public class JobManager : IJobEvent {

		/// <summary>
		/// 再試行回数.
		/// </summary>
		private int retry;
		/// <summary>
		/// 現在のIJobProgressを取得します.
		/// </summary>
		private JobProgress progress;
		/// <summary>
		/// ジョブを処理に用いるReceiveManagerを取得または設定します.
		/// </summary>
		private ReceiveManager manager;
		/// <summary>
		/// 処理するコマンドクラスのキューを取得します.
		/// </summary>
		private Queue<IActionCommand> commandQueue;


		/// <summary>
		/// 処理に失敗したかを表します.
		/// </summary>
		private bool isInComplete;

		/// <summary>
		/// AppConfigの[Download-RetryCount]の値を取得します.
		/// </summary>
		private int RETRY_MAX {
			get {
				// Read from the settings on every access, falling back to DEFAULT_RETRY_COUNT, so
				// a changed setting applies at the next result check.
				return BpDownloader.Commons.Settings.GetPropertyToInt("Download" , "RetryCount" , int.Parse(BpDownloader.Commons.Settings.DEFAULT_RETRY_COUNT));
			}
		}

		/// <summary>
		/// ダウンロードの中断が実行されたかを表す値を取得します.
		/// </summary>
		public bool IsCanceled { get; private set; }
		/// <summary>
		/// ジョブの処理が実行中かを表す値を取得します.
		/// </summary>
		public bool IsBusy { get; private set; }

		/// <summary>
		/// ジョブが開始された時に発生し,購読しているメソッドを呼び出します.
		/// </summary>
		public event Action JobStarted = () => { };
		/// <summary>
		/// ジョブが完了した時に発生し,購読しているメソッドを呼び出します.
		/// </summary>
		public event Action<AbstractJob , JobResult> JobCompleted = (a,c) => { };
		/// <summary>
		/// ジョブが中断された時に発生し,購読しているメソッドを呼び出します.
		/// </summary>
		public event Action<AbstractJob,JobResult> JobInCompleted = (a,c) => { };
		/// <summary>
		/// ジョブの進捗状況が変更された時に発生し,購読しているメソッドを呼び出します.
		/// </summary>
		public event Action<IJobProgress> JobProgressChanged = (a) => { };
		/// <summary>
		/// ジョブが中断された時に発生し,購読しているメソッドを呼び出します.
		/// </summary>
		public event Action<IJobProgress> JobSuspended = (a) => { };
		/// <summary>
		/// ジョブが中止された時に発生し,購読しているメソッドを呼び出します.
		/// </summary>
		public event Action<IJobProgress> JobAborted = (a) => { };

		/// <summary>
		/// 指定されたReceiveManagerと設定値でJobManagerクラスのインスタンスを初期化します.
		/// </summary>
		/// <param name="manager">ジョブを取得するのに用いるReceiveManager.</param>
		public JobManager(ReceiveManager manager) {
			
			//ReceiveManagerのアクション処理の完了を購読する.
            manager.Started += this.ReceiveStarted;
			manager.ProgressChanged += this.ReceiveProgressChanged;
			manager.Completed += this.ReceiveCompleted;
			manager.Suspended += this.ReceiveSuspended;
			manager.Aborted += this.ReceiveAborted;
			this.manager = manager;
			retry = 0;
			isInComplete = false;
			IsBusy = false;
			IsCanceled = false;
		}

		/// <summary>
		/// 指定されたジョブをJobManagerが管理するReceiveManagerに割り当てて処理を開始します.
		/// </summary>
		/// <param name="job">実行するジョブ.</param>
		public void Start(AbstractJob job) {
			if ( !this.IsBusy ) {
				progress = new JobProgress(job);
				// A new JobProgress and queue are built for every start, so results from a
				// previous run are not carried over.
				commandQueue = CommandCreator.CreateCommandQueue(manager , job);
				this.IsBusy = true;
				this.isInComplete = false;
				this.IsCanceled = false;
				progress.Start();
				// A job with no commands still raises JobStarted, then completes at once as
				// successful without touching the ReceiveManager.
				if(commandQueue.Count == 0) {
					JobStarted();
					progress.Stop();
					this.IsBusy = false;
					job.Complete();
					this.JobCompleted(job,progress.JobResult);
					return;
				}
				JobStarted();
				// Peek, not Dequeue: the command stays at the head until its result arrives, which
				// is how Suspend, Abort and GetNextExecution find it.
				this.commandQueue.Peek().Execute();
				return;
			}
			throw new InvalidOperationException("ジョブマネージャの処理中に処理を開始できません.");
		}

		public void Suspend() {
			this.IsBusy = false;
			this.IsCanceled = true;
			// IsBusy is cleared before cancelling, and IsCanceled stops ReceiveCompleted from
			// executing the next command; the rest of the queue is kept but not run.
			if(this.commandQueue != null && this.commandQueue.Count!=0) {
				this.commandQueue.Peek().Cancel(false);

			}
		}

		public void Abort() {
			this.IsBusy = false;
			this.IsCanceled = true;
            if (this.commandQueue != null && this.commandQueue.Count != 0)
            {
                //現在処理中のコマンドの処理を中止する。
                this.commandQueue.Peek().Cancel(true);
			}
		}



		

        /// <summary>
        /// Actionの結果を受け取り、再試行・成功・スキップ・失敗の判定を行い、
        /// 再試行する場合は現在のコマンドを返し、
        /// 成功・失敗時は次に処理すべきコマンドを返す。
        /// </summary>
        /// <param name="resourceResult">アクションの処理結果.</param>
        /// <param name="commandResult">コマンドの処理結果.</param>
        /// <returns>次に処理するコマンド.</returns>
        private IActionCommand GetNextExecution(ActionResult resourceResult , CommandResultKind commandResult) {

            //再試行の場合は再試行回数を加算する
            if (commandResult == CommandResultKind.RETRY)
            {
                // retry counts RETRY results for the head command and is reset when the queue
                // advances; with RetryCount 3, the third RETRY in a row records a failure and
                // moves on. A RetryCount of 0 or below makes the first result of any kind count as
                // failed.
                retry++;
            }

            //再試行回数を超えた場合 : 失敗として次のコマンドを処理。
            if (this.retry >= this.RETRY_MAX)
            {
                //エラー出力
                this.progress.CommandFailed(resourceResult);
                this.isInComplete = true;
                return this.NextCommand();
            }

            //成功時 : 次のアクションに処理を移行する。
            if (commandResult == CommandResultKind.OK)
            {
                switch (resourceResult.Resource.VersionKind)
                {
                    //処理終了
                    case ActionVersionKind.LATEST:
                    // LATEST and IGNORE actions are reported as skipped even on OK, every other
                    // kind as successful.
                    case ActionVersionKind.IGNORE:
                        this.progress.CommandSkip(resourceResult);
                        break;
                    default:
                        this.progress.CommandSuccess(resourceResult);
                        break;
                }
                return this.NextCommand();
            }

            //コマンド失敗の場合 : コマンドログだけ出力して次のコマンドを処理。
            if (commandResult == CommandResultKind.FAILED)
            {
                this.progress.CommandFailed(resourceResult);
                this.isInComplete = true;
                return this.NextCommand();
            }

            // Any other result kind re-runs the same command without raising the retry count.
            return this.commandQueue.Peek();    //現在のコマンドを返す
        }



		/// <summary>
		/// 次に処理しなければならないコマンドを取得します.
		/// </summary>
		/// <returns>次に処理しなければならないコマンド.</returns>
		private IActionCommand NextCommand() {
			this.retry = 0;
			// The finished command leaves the queue only here, so each result is handled once; an
			// empty queue returns null, which ReceiveCompleted treats as the end of the job.
			this.commandQueue.Dequeue();
            //キューが0 = ダウンロード終了 または一時停止中に、ダウンロード処理が完了した場合
            if (this.commandQueue.Count == 0) {
				return null;
			}
			return this.commandQueue.Peek();
		}

		/// <summary>
		/// 進捗に変更があったことを通知します.
		/// </summary>
		/// <param name="resource">処理を開始したアクション.</param>
		private void ReceiveStarted(AbstractAction resource) {
			this.JobProgressChanged(this.progress);
		}

		/// <summary>
		/// 受け取ったIActionCommandの処理が完了した時に処理を再開させます.
		/// </summary>
		/// <param name="resourceResult">要求を処理した結果.</param>
		/// <param name="commandResult">ジョブの要求の処理に基づいた結果.</param>
		private void ReceiveCompleted(ActionResult resourceResult , CommandResultKind commandResult) {
			IActionCommand nextExecution = this.GetNextExecution(resourceResult,commandResult);

			//処理し終わったらジョブ終了
			if(nextExecution == null) {

				this.JobProgressChanged(this.progress);
				this.IsBusy = false;
				progress.Stop();
				// isInComplete is set by any failure during the run, so a single failed action
				// routes the whole job to InComplete.
				if(!isInComplete) {
					this.progress.Job.Complete();
					this.JobCompleted(this.progress.Job,this.progress.JobResult);
					return;
				}
				this.progress.Job.InComplete();
				this.JobInCompleted(this.progress.Job,this.progress.JobResult);
				return;
			}

			//一時停止時、ダウンロードを終了
			if(this.IsCanceled) {
				// After Suspend or Abort the finished command's result is still recorded above,
				// but the new head is not executed; if the queue had already emptied, the job ends
				// through the branch above.
				return;
			}

            //IActionCommandの処理.
            nextExecution.Execute();

            // Listeners are notified after the next command has been started.
            this.JobProgressChanged(this.progress);
		}

		private void ReceiveAborted(ActionResult result) {
			this.JobAborted(this.progress);
		}

		private void ReceiveSuspended(ActionResult result) {
			this.JobSuspended(this.progress);
		}


		/// <summary>
		/// 進捗状況の値を更新し,進捗に変更があったことを通知します.
		/// </summary>
		/// <param name="progress">リソースの取得要求に対する進捗状況.</param>
		private void ReceiveProgressChanged(IActionProgress progress) {
			// Action-level progress is folded into the job totals before listeners are notified.
			this.progress.ProgressChange(progress);
			this.JobProgressChanged(this.progress);
		}
	}
}
