/*
 * A workflow report download action whose state is copied from a WfReportFile through
 * AbstractAction. The ICommandLine overload ignores that argument, and the empty constructor is
 * for XML loading.
 */
using BpDownloader.Commons;
using BpDownloader.Models.FileSystem.Files;

namespace BpDownloader.Models.Download.Actions
{
    /// <summary>
    /// 銘柄申請ファイルのダウンロード情報です.
    /// </summary>
    public class WorkflowAction : AbstractAction
    {
        public WorkflowAction() { }

        public WorkflowAction(string currentPath, string directoryPath, string filename, WfReportFile file)
            : base(currentPath, directoryPath, filename, file)
        { }

        public WorkflowAction(string currentPath, string directoryPath, string filename, WfReportFile file, ICommandLine cmd)
            : this(currentPath, directoryPath, filename, file)
        { }
    }
}
