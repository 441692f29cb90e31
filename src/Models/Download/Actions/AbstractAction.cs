/*
 * Holds everything one file download needs: the save location, the names shown to the user, the
 * size, the date and the server ids. Subclasses either copy these values from a File through the
 * protected constructor or set them directly, and they may override GetDownloadUri. The Get
 * methods only return the matching properties. Equality depends on the concrete type and
 * ResourceId, so two actions for the same resource are equal even when their paths differ.
 */
using System;
using BpDownloader.Commons;
using BpDownloader.Models.FileSystem.Files;

namespace BpDownloader.Models.Download.Actions
{
    /// <summary>
    /// ダウンロードする1ファイル分の処理情報を表す基底クラスです.
    /// 中断ファイルにXMLで保存されるため,状態はすべて読み書きできるプロパティで持ちます.
    /// </summary>
    public abstract class AbstractAction
    {
        /// <summary>
        /// ローカルファイルとの比較結果を取得または設定します.
        /// </summary>
        public ActionVersionKind VersionKind { get; set; }

        /// <summary>
        /// 展開先のパスを取得または設定します.
        /// </summary>
        public string CurrentPath { get; set; }

        /// <summary>
        /// 展開先からのディレクトリパスを取得または設定します.
        /// </summary>
        public string DirectoryPath { get; set; }

        /// <summary>
        /// 保存ファイル名を取得または設定します.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 表示用のディレクトリパスを取得または設定します.
        /// </summary>
        public string ViewDirectoryPath { get; set; }

        /// <summary>
        /// 表示用のファイル名を取得または設定します.
        /// </summary>
        public string ViewName { get; set; }

        /// <summary>
        /// ファイルサイズを取得または設定します.
        /// </summary>
        public long ByteSize { get; set; }

        /// <summary>
        /// ファイルの更新日を取得または設定します.
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// 事案IDを取得または設定します.
        /// </summary>
        public int TeamId { get; set; }

        /// <summary>
        /// リソースIDを取得または設定します.
        /// </summary>
        public string ResourceId { get; set; }

        /// <summary>
        /// XMLの読み込み用に初期化します.
        /// </summary>
        public AbstractAction() { }

        /// <summary>
        /// ファイル情報からダウンロード情報を初期化します.
        /// </summary>
        /// <param name="currentPath">現在地パス</param>
        /// <param name="directoryPath">ファイルが置かれているディレクトリパス</param>
        /// <param name="filename">保存ファイル名</param>
        /// <param name="file">ダウンロードするファイル</param>
        protected AbstractAction(string currentPath, string directoryPath, string filename, File file)
        {
            this.CurrentPath = currentPath;
            this.DirectoryPath = directoryPath;
            this.Name = filename;
            // The display directory comes from the File itself, while DirectoryPath is the save
            // path passed in, so the two can differ.
            this.ViewDirectoryPath = file.GetViewDirectoryPath();
            this.ViewName = file.ViewName;
            this.ByteSize = file.FileSize;
            // "s" is the sortable pattern yyyy-MM-ddTHH:mm:ss with no time zone, and the date is
            // kept as text.
            this.Date = file.FileDate.ToString("s");
            this.TeamId = file.TeamId;
            this.ResourceId = file.ResourceId;
        }

        /// <summary>
        /// 展開先のパスを変更します.
        /// </summary>
        /// <param name="currentPath">新しい展開先のパス</param>
        public void SetCurrentPath(string currentPath)
        {
            this.CurrentPath = currentPath;
        }

        /// <summary>
        /// ファイルサイズを取得します.
        /// </summary>
        public long GetByteSize()
        {
            return this.ByteSize;
        }

        /// <summary>
        /// ファイルの更新日を取得します.
        /// </summary>
        public string GetDate()
        {
            return this.Date;
        }

        /// <summary>
        /// 保存先のディレクトリパスを区切り文字で終わる形で取得します.
        /// </summary>
        public string GetDirectoryPath()
        {
            // Example: CurrentPath C:\dl and DirectoryPath a\b give C:\dl\a\b\. Nothing is
            // trimmed, so a separator already at the end of either part is doubled.
            return this.CurrentPath + "\\" + this.DirectoryPath + "\\";
        }

        /// <summary>
        /// 保存ファイル名を取得します.
        /// </summary>
        public string GetName()
        {
            return this.Name;
        }

        /// <summary>
        /// 表示用のディレクトリパスを取得します.
        /// </summary>
        public string GetViewDirectoryPath()
        {
            return this.ViewDirectoryPath;
        }

        /// <summary>
        /// 表示用のファイル名を取得します.
        /// </summary>
        public string GetViewName()
        {
            return this.ViewName;
        }

        /// <summary>
        /// ダウンロードするURIを取得します.
        /// </summary>
        public virtual Uri GetDownloadUri()
        {
            return new Uri(BpApplication.Protocol + "://" + BpApplication.ServerName + "/auth/downloader/download?tm_code=" + this.TeamId + "&resourceId=" + this.ResourceId);
        }

        /// <summary>
        /// 複製を作成します.
        /// </summary>
        public AbstractAction DeepCopy()
        {
            // MemberwiseClone makes a shallow copy. Setting a property on the copy leaves the
            // original's property unchanged.
            return (AbstractAction)this.MemberwiseClone();
        }

        /// <summary>
        /// 同じ種類で同じリソースIDのアクションを等しいとします.
        /// </summary>
        public override bool Equals(object obj)
        {
            AbstractAction other = obj as AbstractAction;
            // Because the exact type is checked, a WorkflowAction and a FilecabinetAction with the
            // same ResourceId are not equal.
            if (other == null || other.GetType() != this.GetType())
            {
                return false;
            }
            return this.ResourceId == other.ResourceId;
        }

        public override int GetHashCode()
        {
            // A null ResourceId still gives a hash without throwing. Actions that are equal under
            // Equals always hash the same.
            return (this.ResourceId ?? "").GetHashCode();
        }
    }
}
