/*
 * Turns the entries of an electronic delivery index into download actions. The constructor stores
 * a save path and a list of file records, and CreateActionList builds one attached-file action per
 * record. The actions are returned in the same order as the list, and nothing is downloaded here.
 */
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.DennoTeamSettings;
using BpDownloader.Models.FileSystem.Files;
using System;
using System.Collections.Generic;

namespace BpDownloader.Models.Denno
{
    /// <summary>
    /// 電子納品DISK01 （工事管理） ダウンロード処理クラス
    /// </summary>
    class DennoDownloadFile
    {
        /// <summary>
        /// 電子納品の保存パス
        /// </summary>
        public string CurrentPath { get; private set; }

        /// <summary>
        /// ダウンロードファイル情報
        /// </summary>
        /// <remarks>
        /// 電子納品INDEX情報に記載されているファイルをすべて保存。
        /// フォルダは今後構成が変化する可能性があるので現状保存しない
        /// </remarks>
        List<DennoFcFile> DennoFcFiles;

        /// <summary>
        /// 電子納品DISK01 （工事管理） ダウンロード処理クラスの新しいインスタンスを初期化します
        /// </summary>
        /// <param name="currentPath">電子納品の保存パス</param>
        /// <param name="dennoFcFiles">ダウンロードファイル情報</param>
        public DennoDownloadFile(string currentPath, List<DennoFcFile> dennoFcFiles)
        {
            this.CurrentPath = currentPath;
            this.DennoFcFiles = dennoFcFiles;
        }

        /// <summary>
        /// ダウンロードの準備を行います。
        /// </summary>
        /// <returns>ダウンロードを行う必要のあるアクション</returns>
        public List<AbstractAction> CreateActionList()
        {
            var action_list = new List<AbstractAction>();

            var attached_action_list = new List<AbstractAction>();

            foreach (var file in DennoFcFiles)
            {
                // Each record gets its own new DennoAttachedFile. CurrentPath is passed together
                // with the record's folder, name, size, URI, timestamp and resource id. An empty
                // record list gives an empty action list.
                attached_action_list.Add(new DennoAttachedFile().ToAction(this.CurrentPath, file.Folder, file.Name, file.FileSize, file.Uri, file.DateTime, file.ResoureceId));
            }

            action_list.AddRange(attached_action_list);

            return action_list;
        }
    }
}
