/*
 * Pairs an action with its outcome kind. Both are fixed at construction, and the pair travels
 * through receiver events such as Suspended, Aborted and Completed.
 */
namespace BpDownloader.Models.Download.Actions.Result
{
    /// <summary>
    /// アクションの処理結果です.
    /// </summary>
    public class ActionResult
    {
        /// <summary>
        /// 処理したアクションを取得します.
        /// </summary>
        public AbstractAction Resource { get; private set; }

        /// <summary>
        /// 処理結果を取得します.
        /// </summary>
        public ActionResultKind Result { get; private set; }

        public ActionResult(AbstractAction resource, ActionResultKind result)
        {
            this.Resource = resource;
            this.Result = result;
        }
    }
}
