/*
 * Abstract base of the item tree. Each item links upward through Parent and carries a display name
 * and a stored name. The virtual members give leaf behaviour by default: no children, null
 * directory and file, and an AddChild that throws. Subclasses override these to build branches.
 * GetViewPath and GetPath walk the Parent chain to the root and join names with backslashes, and
 * GetTeam walks the same chain to find the nearest Team. Priority and CompareTo are left to
 * subclasses so that mixed items can be sorted.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BpDownloader.Commons;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;

namespace BpDownloader.Models.FileSystem.Items
{
    /// <summary>
    /// BPホームにあるファイルシステムのルートクラスです.
    /// </summary>
    public abstract class Item : IComparable
    {
        /// <summary>
        /// ファイルシステムの優先度を取得します.
        /// </summary>
        [XmlIgnore]
        public abstract int Priority { get; }

        /// <summary>
        /// 比較対象のインスタンスの並び替えて、現在のインスタンスが順序のどこに出現するかを示す値を返します.
        /// </summary>
        /// <param name="obj">比較対象のアイテム</param>
        /// <returns>
        /// -1: 比較対象より先に表示すべき
        /// 0: 比較対象と順序が同じ
        /// 1: 比較対象より後に表示すべき
        /// </returns>
        public abstract int CompareTo(object obj);


        /// <summary>
        /// 事案IDを取得または設定します.
        /// </summary>
        [XmlIgnore]
        public int TeamId
        {
            get;
            set;
        }

        /// <summary>
        /// ディレクトリを取得または設定します.
        /// </summary>
        [XmlIgnore]
        public Directory Parent
        {
            get;
            set;
        }

        /// <summary>
        /// 画面に表示したい名前を取得または設定します.
        /// </summary>
        [XmlIgnore]
        public string ViewName
        {
            get;
            set;
        }

        /// <summary>
        /// 名称を取得または設定します.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// このディレクトリに枝があるかどうかを取得します.
        /// </summary>
        public virtual bool IsEmpty
        {
            // A plain item has no branches, so the base reports true; a class that holds children
            // can override it.
            get
            {
                // MEMO 反転させてるので注意してください.
                return true;
            }
        }

        /// <summary>
        /// ファイルをもっているかどうかを取得します.
        /// </summary>
        public virtual bool IsFileEmpty
        {
            get
            {
                // MEMO 反転させてるので注意してください.
                return true;
            }
        }

        /// <summary>
        /// アイテム情報を初期化します.
        /// </summary>
        public Item()
        {
            // Starts at -1 rather than 0 until a caller assigns a team id.
            this.TeamId = -1;
            this.Parent = null;
            this.ViewName = "";
            // Name copies the empty ViewName, so on a fresh item both path methods see empty
            // strings rather than null.
            this.Name = this.ViewName;
        }

        /// <summary>
        /// 親の位置に指定した要素を追加します.
        /// </summary>
        /// <param name="item">指定したい要素</param>
        public virtual void AddChild(Item item)
        {
            // The base always throws, so only a class that overrides AddChild can take children;
            // calling it on a leaf raises ArgumentException.
            throw new ArgumentException("親になるクラスはDirectoryクラスの派生クラスのみです.");
        }

        /// <summary>
        /// ディレクトリ情報を取得します.
        /// </summary>
        /// <returns>ディレクトリ情報</returns>
        public virtual Directory GetDirectory()
        {
            // Null means this item is not a directory, so callers must check before using the
            // result.
            return null;
        }

        /// <summary>
        /// ファイル情報を取得します.
        /// </summary>
        /// <returns>ファイル情報</returns>
        public virtual File GetFile()
        {
            return null;
        }

        /// <summary>
        /// 子供のディレクトリ情報を再帰的に取得します.
        /// </summary>
        /// <returns>子供のディレクトリ情報</returns>
        public virtual List<Item> GetChildrenRecursive()
        {
            // A new empty list on every call, so a caller that changes it does not touch the item.
            return new List<Item>();
        }

        /// <summary>
        /// 子供のディレクトリ情報を取得します.
        /// </summary>
        /// <returns>子供のディレクトリ情報</returns>
        public virtual List<Item> GetChildren()
        {
            return new List<Item>();
        }

        /// <summary>
        /// このインスタンスを最小に含むBp/を検索し、パスを文字列で取得する
        /// </summary>
        /// <returns></returns>
        public string GetViewPath()
        {
            // Uses display names as they are, with no escaping, unlike GetPath.
            return GetParentViewPath(this.ViewName);
        }

        /// <summary>
        /// このインスタンスを最小に含むBp/を検索し、パスを文字列で取得する
        /// </summary>
        /// <returns></returns>
        public string GetPath()
        {
            // Every segment, this item's Name included, goes through EscapeSpecialChars before it
            // is joined.
            return GetParentPath(BpDownloaderString.EscapeSpecialChars(Name));
        }

        /// <summary>
        /// 親を階層を遡ってパスを取得する
        /// </summary>
        /// <param name="path">現在の最下層ノードのパス</param>
        /// <returns>現在のノードを含めるパス</returns>
        private string GetParentViewPath(string path)
        {
            // Recursion stops at the root, which adds no leading separator. Example: root "A",
            // then "B", then "C": C gives B's path plus "\C", B gives "A\B", so the result is
            // "A\B\C".
            if (Parent == null) return path;
            return Parent.GetParentViewPath(Parent.ViewName) + "\\" + path;
        }

        /// <summary>
        /// 親を階層を遡ってパスを取得する
        /// </summary>
        /// <param name="path">現在の最下層ノードのパス</param>
        /// <returns>現在のノードを含めるパス</returns>
        private string GetParentPath(string path)
        {
            if (Parent == null) return path;
            // Same climb as GetParentViewPath, but each parent's Name is escaped before it is
            // prefixed.
            return Parent.GetParentPath(BpDownloaderString.EscapeSpecialChars(Parent.Name)) + "\\" + path;
        }

        /// <summary>
        /// 親を階層を遡って事案情報を取得します.
        /// </summary>
        /// <returns>事案情報</returns>
        public Team GetTeam()
        {
            // A Team asking for its team gets itself.
            if (this is Team)
            {
                return (Team)this;
            }
            if (Parent == null)
            {
                // Reached the root without meeting a Team.
                return null;
            }
            if (Parent is Team)
            {
                return (Team)Parent;
            }
            // Recurses upward until a Team or the root is found.
            return Parent.GetTeam();
        }

        /// <summary>
        /// TreeViewのアイコンの数値を取得します.
        /// </summary>
        /// <returns>アイコンの数値</returns>
        public virtual int GetTreeViewIconNumber()
        {
            // Default tree icon index, which subclasses may override.
            return 3;
        }

        /// <summary>
        /// TreeViewの開いた状態のアイコンの数値を取得します.
        /// </summary>
        /// <returns>アイコンの数値</returns>
        public virtual int GetTreeViewOpenedIconNumber()
        {
            return 3;
        }

        /// <summary>
        /// ListViewのアイコンの数値を取得します.
        /// </summary>
        /// <returns>アイコンの数値</returns>
        public virtual int GetListViewIconNumber()
        {
            return 0;
        }
    }
}
