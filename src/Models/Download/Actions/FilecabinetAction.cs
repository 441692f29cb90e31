/*
 * A file cabinet download action whose state is copied entirely from an FcFile through
 * AbstractAction. The overload that takes an ICommandLine ignores it and produces the same result,
 * and the empty constructor is for XML loading.
 */
using BpDownloader.Commons;
using BpDownloader.Models.FileSystem.Files;

namespace BpDownloader.Models.Download.Actions
{
    /// <summary>
    /// ファイルキャビネットファイルのダウンロード情報です.
    /// </summary>
    public class FilecabinetAction : AbstractAction
    {
        public FilecabinetAction() { }

        public FilecabinetAction(string currentPath, string directoryPath, string filename, FcFile file)
            : base(currentPath, directoryPath, filename, file)
        { }

        public FilecabinetAction(string currentPath, string directoryPath, string filename, FcFile file, ICommandLine cmd)
            : this(currentPath, directoryPath, filename, file)
        { }
    }
}
