/*
 * A download action for a file given as strings instead of a File object. The display path and
 * name simply equal the save path and name, and the download link is a server-relative path kept
 * in Uri. This constructor never sets TeamId, so it stays 0.
 */
using System;
using BpDownloader.Commons;

namespace BpDownloader.Models.Download.Actions
{
    /// <summary>
    /// 電子納品ファイルのダウンロード情報です.
    /// </summary>
    public class DennoAttachedAction : AbstractAction
    {
        /// <summary>
        /// ダウンロードする際のリンクを取得または設定します.
        /// </summary>
        public string Uri { get; set; }

        public DennoAttachedAction() { }

        public DennoAttachedAction(string currentPath, string directoryPath, string name, string fileSize, string uri, string dateTime, string resourceId)
        {
            this.CurrentPath = currentPath;
            this.DirectoryPath = directoryPath;
            this.Name = name;
            this.ViewDirectoryPath = directoryPath;
            this.ViewName = name;
            // long.Parse throws on an empty or non-numeric size, so construction fails instead of
            // storing a wrong size.
            this.ByteSize = long.Parse(fileSize);
            this.Uri = uri;
            this.Date = dateTime;
            this.ResourceId = resourceId;
        }

        /// <summary>
        /// ダウンロードするURIを取得します.
        /// </summary>
        public override Uri GetDownloadUri()
        {
            return new Uri(BpApplication.Protocol + "://" + BpApplication.ServerName + this.Uri);
        }
    }
}
