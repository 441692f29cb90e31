using BpDownloader.Commons;
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Items;
using System;

namespace BpDownloader.Models.FileSystem.Files
{
    /// <summary>
    /// 電子届_申請単位先なしの添付ファイルを格納するファイルを設計するためのクラスです.
    /// </summary>
    class DennoAttachedFile : File, IComparable<DennoAttachedFile>, IEquatable<DennoAttachedFile>
    {
        /// <summary>
        /// IDを取得または設定します.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 電子届_申請単位先なしの添付ファイルファイル情報を初期化します.
        /// </summary>
        public DennoAttachedFile()
            :base()
        {
            
        }

        /// <summary>
        /// 認証局ダウンロードツールと連携するためのダウンロード情報を初期化します.
        /// </summary>
        /// <param name="currentPath">認証局ダウンロードツールが有する展開先のパス</param>
        /// <param name="directoryPath">ファイルが追加されたディレクトリパス</param>
        /// <param name="name">ダウンロードしたファイル名</param>
        /// <param name="fileSize">表示されたファイルサイズ</param>
        /// <param name="uri">ダウンロードする際のリンク</param>
        /// <param name="dateTime">付与したい日時情報</param>
        /// <param name="resourceId">リソースのID</param>
        /// <returns>認証局ダウンロードツールのダウンロード情報</returns>
        public override AbstractAction ToAction(string currentPath, string directoryPath, string name, string fileSize, string uri, string dateTime, string resourceId)
        {
            return new DennoAttachedAction(currentPath, directoryPath, name, fileSize, uri, dateTime, resourceId);
        }

        /// <summary>
        /// ファイルシステムの優先度を取得します.
        /// 
        /// MEMO フォルダ+IDで一意.
        ///         上がすでに一意なので実装しない
        /// </summary>
        public override int Priority
        {
            // The priority must be unique to this class; CompareTo throws when a different type
            // has the same value.
            get { return 10002; }
        }


        /// <summary>
        /// ファイル情報を整列します.
        /// </summary>
        /// <param name="obj">整列するファイル情報</param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            Item item = obj as Item;
            if(item == null )
            {
                throw new ArgumentException("比較対象はItem型でなければなりません.");
            }

            // Lower priority sorts first, so types are grouped before their own rule applies.
            if (Priority < item.Priority)
            {
                return -1;
            }
            else if (Priority > item.Priority)
            {
                return 1;
            }
            // Equal priority with another type is treated as a setup error and throws instead of
            // returning 0.
            if (!(item is DennoAttachedFile))
            {
                throw new ArgumentException("優先度が同一のファイルシステムクラスがあります.優先度はクラスで一意にしてください.");
            }
            return CompareTo((DennoAttachedFile)item);
        }

        /// <summary>
        /// ファイル情報を整列します.
        /// </summary>
        /// <param name="other">整列するファイル情報</param>
        /// <returns></returns>
        public int CompareTo(DennoAttachedFile other)
        {
            // Files sort by date first and then by Id.
            if (FileDate.CompareTo(other.FileDate) == -1)
            {
                return -1;
            }
            else if (FileDate.CompareTo(other.FileDate) == 1)
            {
                return 1;
            }
            else
            {
                // Equal dates and Ids, as for an item compared with itself, give 0.
                if (Id > other.Id)
                {
                    return 1;
                }
                else if (Id == other.Id)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// ファイル情報が一意に決められるオブジェクトを指定して、等価性を判定します.
        /// </summary>
        /// <param name="other">比較するファイル情報が一意に決められるオブジェクト</param>
        /// <returns>
        /// 等しい: true
        /// 等しくない: false
        /// </returns>
        public bool Equals(DennoAttachedFile other)
        {
            // Equality depends only on Id, matching GetHashCode. A null argument throws here,
            // while Equals(object) returns false for it.
            return this.Id == other.Id;
        }

        /// <summary>
        /// ファイル情報を指定して、等価性を判定します.
        /// </summary>
        /// <param name="obj">比較するファイル情報</param>
        /// <returns>
        /// 等しい: true
        /// 等しくない: false
        /// </returns>
        public override bool Equals(object obj)
        {
            DennoAttachedFile other = obj as DennoAttachedFile;
            if (other == null)
            {
                return false;
            }
            return this.Equals(other);
        }

        /// <summary>
        /// オブジェクトのハッシュ コードを返します.
        /// </summary>
        /// <returns>ハッシュコード</returns>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
