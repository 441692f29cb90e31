/*
 * Settings for a file download: the directories to fetch and two options. The XmlArrayItem
 * attributes name each Directory subclass so the serializer can write and read list items as their
 * real types. After the team tree is rebuilt, SyncDownloadDirectries replaces each saved directory
 * with the matching object in that tree, and Validate then reports a missing team or an empty
 * list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Items;

namespace BpDownloader.Models.Download.Job.Settings
{
    /// <summary>
    /// ファイルのダウンロードプロセスの設定です.
    /// </summary>
    public class FileSettings : AbstractSettings
    {
        /// <summary>
        /// ダウンロードするディレクトリの一覧を取得または設定します.
        /// </summary>
        [XmlArrayItem(typeof(Cabinet))]
        [XmlArrayItem(typeof(Folder))]
        [XmlArrayItem(typeof(Workflow))]
        [XmlArrayItem(typeof(WfMaster))]
        [XmlArrayItem(typeof(WfEntry))]
        public List<Directory> DownloadDirectories { get; set; }

        /// <summary>
        /// 検査用ファイル(FileList.csvと書類目録作成ツール)を作成するかを取得または設定します.
        /// </summary>
        public bool CreatesInspectionFile { get; set; }

        /// <summary>
        /// 日付が空の時にシステムの日付を使うかを取得または設定します.
        /// </summary>
        public bool UsesSystemDate { get; set; }

        public FileSettings()
        {
            this.DownloadDirectories = new List<Directory>();
        }

        /// <summary>
        /// ダウンロードするディレクトリを現在のチームの同じディレクトリに置き換えます.
        /// チームに見つからないディレクトリは除きます.
        /// </summary>
        public void SyncDownloadDirectries()
        {
            var directories = new List<Directory>();
            // Team must be set before this call. The list holds every descendant, so nested
            // folders are found as well.
            List<Item> items = this.Team.GetChildrenRecursive();
            foreach (Directory target in this.DownloadDirectories)
            {
                // IndexOf matches by Item's Equals and takes the first match. The cast assumes the
                // match is a Directory.
                int index = items.IndexOf(target);
                if (index != -1)
                {
                    directories.Add((Directory)items[index]);
                }
            }
            // The order follows the saved list, and saved entries with no match are dropped.
            // Duplicate saved entries stay duplicated.
            this.DownloadDirectories = directories;
        }

        /// <summary>
        /// チームとダウンロードするディレクトリが指定されているか検証します.
        /// </summary>
        public override List<ErrorMessage> Validate()
        {
            var errors = new List<ErrorMessage>();
            if (this.Team == null)
            {
                errors.Add(new ErrorMessage("チームが選択されていません."));
            }
            // Both checks always run, so with no team and no folders the list holds two messages.
            if (this.DownloadDirectories.Count == 0)
            {
                errors.Add(new ErrorMessage("ダウンロードするフォルダが選択されていません."));
            }
            return errors;
        }
    }
}
