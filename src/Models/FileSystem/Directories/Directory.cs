/*
 * The base class for tree nodes that hold children. Each Directory owns a list of Items, sets
 * itself as their parent when one is added, and answers queries over them. Callers always get new
 * lists, never the internal one. IsEmpty is true only when there are no children of any kind,
 * files included.
 */
using System.Collections.Generic;
using BpDownloader.Models.FileSystem.Files;
using BpDownloader.Models.FileSystem.Items;

namespace BpDownloader.Models.FileSystem.Directories
{
    /// <summary>
    /// 子を持つことができるファイルシステムの基底クラスです.
    /// </summary>
    public abstract class Directory : Item
    {
        /// <summary>
        /// 子要素の一覧です.
        /// </summary>
        protected List<Item> children;

        /// <summary>
        /// ダウンロード可能かどうかを取得します.
        /// 事案に属しているディレクトリのみダウンロードできます.
        /// </summary>
        public bool IsDownloadable
        {
            // This is computed on every read and never stored.
            get { return GetTeam() != null; }
        }

        /// <summary>
        /// 子のディレクトリを持っているかどうかを取得します.
        /// </summary>
        public override bool IsEmpty
        {
            // MEMO 反転させてるので注意してください. 枝がない時にtrueを返します.
            get { return this.children.Count == 0; }
        }

        /// <summary>
        /// 子のファイルを持っているかどうかを取得します.
        /// </summary>
        public override bool IsFileEmpty
        {
            // MEMO 反転させてるので注意してください. ファイルがない時にtrueを返します.
            get { return GetChildrenFiles().Count == 0; }
        }

        /// <summary>
        /// ディレクトリ情報を初期化します.
        /// </summary>
        public Directory()
            : base()
        {
            this.children = new List<Item>();
        }

        /// <summary>
        /// 子要素を追加します.
        /// </summary>
        /// <param name="item">追加したい要素</param>
        public override void AddChild(Item item)
        {
            // Nothing checks for duplicates, and an item that already sits under another Directory
            // is not removed from that directory's list.
            item.Parent = this;
            this.children.Add(item);
        }

        /// <summary>
        /// 配下にある子のファイル名が重複しないようにリネームします.
        /// </summary>
        public virtual void RenameDistinctChildren()
        {
        }

        /// <summary>
        /// ディレクトリ情報を取得します.
        /// </summary>
        /// <returns>自クラスのインスタンス</returns>
        public override Directory GetDirectory()
        {
            return this;
        }

        /// <summary>
        /// 子供のディレクトリ情報を取得します.
        /// </summary>
        /// <returns>子供のディレクトリ情報</returns>
        public override List<Item> GetChildren()
        {
            // Returns a copy, so changing the returned list leaves the tree unchanged, though the
            // items themselves are shared.
            return new List<Item>(this.children);
        }

        /// <summary>
        /// 子供のディレクトリ情報を再帰的に取得します.
        /// </summary>
        /// <returns>子供のディレクトリ情報</returns>
        public override List<Item> GetChildrenRecursive()
        {
            var list = new List<Item>();
            foreach (Item child in this.children)
            {
                list.Add(child);
                // Depth-first pre-order: for children A, which has child A1, and B, the result is
                // A, A1, B.
                list.AddRange(child.GetChildrenRecursive());
            }
            return list;
        }

        /// <summary>
        /// 直下にあるディレクトリを取得します.
        /// </summary>
        /// <returns>ディレクトリのリスト</returns>
        public List<Directory> GetChildrenDirectories()
        {
            var list = new List<Directory>();
            foreach (Item child in this.children)
            {
                // Only direct children are checked. Subclasses of Directory count, while files and
                // other Items are skipped.
                if (child is Directory)
                {
                    list.Add((Directory)child);
                }
            }
            return list;
        }

        /// <summary>
        /// 直下にあるファイルを取得します.
        /// </summary>
        /// <returns>ファイルのリスト</returns>
        public List<File> GetChildrenFiles()
        {
            var list = new List<File>();
            foreach (Item child in this.children)
            {
                if (child is File)
                {
                    list.Add((File)child);
                }
            }
            return list;
        }
    }
}
