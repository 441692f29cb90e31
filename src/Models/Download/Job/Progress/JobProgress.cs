/*
 * Keeps the byte totals, speed, remaining-time estimate and result lists for one job run. The
 * constructor totals the byte size of CREATE, LATEST and UPDATE actions; ProgressChange updates
 * the in-flight amount during a download, and the Command methods called by JobManager settle a
 * finished action's size and record its result.
 */
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Actions.Progress;
using BpDownloader.Models.Download.Actions.Result;
using BpDownloader.Models.Download.Unit;
using System;
using BpDownloader.Models.Download.Job.Result;

namespace BpDownloader.Models.Download.Job.Progress {
	/// <summary>
	/// ジョブの現在の進行状況を提供します.
	/// </summary>
	public class JobProgress : IJobProgress {

		/// <summary>
		/// ジョブ全体の進捗率を取得します.
		/// </summary>
		public BytePercentage JobPercentage { get; private set; }

		/// <summary>
		/// 現在ダウンロードしているリソースを取得します.
		/// </summary>
		public AbstractAction CurrentResource { get; private set; }
		/// <summary>
		/// 処理結果を取得します.
		/// </summary>
		public JobResult JobResult { get; private set; }

		/// <summary>
		/// 秒間ダウンロードの大きさを取得します.
		/// </summary>
		public Bps BytePerSecond { get; private set; }

		/// <summary>
		/// 完了までの推定秒数を取得します.
		/// </summary>
		public EstimationSecond EstimationSecond { get; private set; }

		/// <summary>
		/// 処理を行うジョブを取得します.
		/// </summary>
		public AbstractJob Job { get; private set; }

		/// <summary>
		/// 指定されたジョブで,JobProgressクラスのインスタンスを初期化します.
		/// </summary>
		/// <param name="job">処理を行うジョブ.</param>
		public JobProgress(AbstractJob job) {
			this.Job = job;
			this.BytePerSecond = new Bps();
			this.EstimationSecond = new EstimationSecond();
			this.JobResult = new JobResult(job);
			long totalByteSize = 0;
			foreach(AbstractAction action in job.Actions) {
				// Only CREATE, LATEST and UPDATE actions count toward the total; e.g. two UPDATE
				// actions of 1000 and 3000 bytes plus an IGNORE action give 4000.
				if ((action.VersionKind == ActionVersionKind.CREATE) || (action.VersionKind == ActionVersionKind.LATEST) || (action.VersionKind == ActionVersionKind.UPDATE)) {
					totalByteSize += action.GetByteSize();
				}
			}
			this.JobPercentage = new BytePercentage(totalByteSize);
			this.CurrentResource = null;
		}

		public void Start() {
			// Start and Stop only drive the speed counter; JobManager calls them around the run.
			this.BytePerSecond.Start();
		}

		public void Stop() {
			this.BytePerSecond.Stop();
		}
		/// <summary>
		/// 現在の進捗状況を変更します.
		/// </summary>
		/// <param name="progress">現在の進捗状況.</param>
		public void ProgressChange(IActionProgress progress) {
			this.CurrentResource = progress.Action;
			// Speed and estimate are recalculated from the job total on every progress report.
			this.JobPercentage.SetUnstableNum(progress.Progress.UnStableNum);
			this.BytePerSecond.Update(this.JobPercentage.Num);
			this.EstimationSecond.Update(this.JobPercentage.RemainNum,this.BytePerSecond);
		}

		/// <summary>
		/// 指定したリソースのコマンド実行が成功した時に呼び出されます.
		/// </summary>
		/// <param name="resource">実行が成功したリソース.</param>
		public void CommandSuccess(ActionResult resource) {
			this.CompleteUpdate(resource);
			// Results of any other kind are not listed, which keeps the list counts comparable
			// with JobResult.MaxDownloadResource.
			if((resource.Resource.VersionKind == ActionVersionKind.CREATE) || (resource.Resource.VersionKind == ActionVersionKind.LATEST) || (resource.Resource.VersionKind == ActionVersionKind.UPDATE)) {
				this.JobResult.Successes.Add(resource);
			}
		}

		/// <summary>
		/// 指定したリソースのコマンド実行が失敗した時に呼び出されます.
		/// </summary>
		/// <param name="resource">実行が失敗したリソース.</param>
		public void CommandFailed(ActionResult resource) {
			this.CompleteUpdate(resource);
			if ((resource.Resource.VersionKind == ActionVersionKind.CREATE) || (resource.Resource.VersionKind == ActionVersionKind.LATEST) || (resource.Resource.VersionKind == ActionVersionKind.UPDATE))
			{
				this.JobResult.Failes.Add(resource);
			}
		}

		/// <summary>
		/// 指定したリソースのコマンド実行がスキップされた時に呼び出されます.
		/// </summary>
		/// <param name="resource">スキップしたリソース.</param>
		public void CommandSkip(ActionResult resource) {
			this.CompleteUpdate(resource);
			if ((resource.Resource.VersionKind == ActionVersionKind.CREATE) || (resource.Resource.VersionKind == ActionVersionKind.LATEST) || (resource.Resource.VersionKind == ActionVersionKind.UPDATE))
			{
				this.JobResult.Skippes.Add(resource);
			}
		}

		private void CompleteUpdate(ActionResult resource) {
			if ((resource.Resource.VersionKind == ActionVersionKind.CREATE) || (resource.Resource.VersionKind == ActionVersionKind.LATEST) || (resource.Resource.VersionKind == ActionVersionKind.UPDATE)) {
				// The finished action's full size is set and then passed to Fix, but only for the
				// three counted kinds, the same ones that made up the total in the constructor.
				this.JobPercentage.SetUnstableNum(resource.Resource.GetByteSize());
				this.JobPercentage.Fix();
			}
			// Speed and estimate are refreshed for every finished action, counted or not.
			this.BytePerSecond.Update(this.JobPercentage.Num);
			this.EstimationSecond.Update(this.JobPercentage.RemainNum,this.BytePerSecond);
		}
	}
}
