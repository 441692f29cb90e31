/*
 * Holds the outcome lists of one job run and the number of actions expected to be reported in
 * them.
 */
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Actions.Result;
using BpDownloader.Models.Download.Job.Progress;
using System.Collections.Generic;

namespace BpDownloader.Models.Download.Job.Result {
	public class JobResult {
		/// <summary>
		/// ジョブで成功した結果のリストを取得します.
		/// </summary>
		public List<ActionResult> Successes { get; private set; }
		/// <summary>
		/// ジョブでスキップされた結果のリストを取得します.
		/// </summary>
		public List<ActionResult> Skippes { get; private set; }
		/// <summary>
		/// ジョブで失敗した結果のリストを取得します.
		/// </summary>
		public List<ActionResult> Failes { get; private set; }

		/// <summary>
		/// 処理の対象として移ったファイル数を取得します.
		/// </summary>
		public int MaxDownloadResource { get; private set; }

		/// <summary>
		/// ジョブの結果を管理するJobResultクラスのインスタンスを初期化します.
		/// </summary>
		/// <param name="job">処理結果を管理するジョブ.</param>
		public JobResult(AbstractJob job) {
			this.Successes = new List<ActionResult>();
			this.Skippes = new List<ActionResult>();
			this.Failes = new List<ActionResult>();
			this.MaxDownloadResource = 0;
			foreach(AbstractAction target in job.Actions) {
				// Counts only CREATE, LATEST and UPDATE actions, the same kinds JobProgress adds
				// to its lists.
				if((target.VersionKind == ActionVersionKind.CREATE) || (target.VersionKind == ActionVersionKind.LATEST) || (target.VersionKind == ActionVersionKind.UPDATE)) {
					this.MaxDownloadResource++;
				}
			}
		}

		/// <summary>
		/// 処理が完了したリソース数を取得します.
		/// </summary>
		/// <returns>処理完了したリソース数.</returns>
		public int GetCompletedCount() {
			// Sum of the three lists; each result JobManager records for a counted kind adds one
			// entry here.
			return this.Successes.Count + this.Skippes.Count + this.Failes.Count;
		}

		/// <summary>
		/// 処理が失敗したリソースのリストを取得します.
		/// </summary>
		/// <returns>処理が失敗したリソースのリスト.</returns>
		public List<AbstractAction> GetFailedResource() {
			// Returns the actions of the failed results, in the order they failed, as a new list.
			List<AbstractAction> resource = new List<AbstractAction>();
			foreach(ActionResult ar in this.Failes) {
				resource.Add(ar.Resource);
			}
			return resource;
		}
	}
}
