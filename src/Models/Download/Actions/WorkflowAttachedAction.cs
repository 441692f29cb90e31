/*
 * A workflow attachment download action whose state is copied from a WfAttachedFile through
 * AbstractAction. The ICommandLine overload ignores that argument and gives the same result, and
 * the empty constructor is for XML loading.
 */
using BpDownloader.Commons;
using BpDownloader.Models.FileSystem.Files;

namespace BpDownloader.Models.Download.Actions
{
    /// <summary>
    /// 銘柄申請添付ファイルのダウンロード情報です.
    /// </summary>
    public class WorkflowAttachedAction : AbstractAction
    {
        public WorkflowAttachedAction() { }

        public WorkflowAttachedAction(string currentPath, string directoryPath, string filename, WfAttachedFile file)
            : base(currentPath, directoryPath, filename, file)
        { }

        public WorkflowAttachedAction(string currentPath, string directoryPath, string filename, WfAttachedFile file, ICommandLine cmd)
            : this(currentPath, directoryPath, filename, file)
        { }
    }
}
