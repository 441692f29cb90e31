/*
 * Abstract base for downloadable files in the item tree, holding the resource id, size, extension
 * and file date. A file always answers GetFile with itself and GetDirectory with null, and it
 * finds its directory paths through its Parent. The short ToAction overloads fill in the parent
 * directory path and the file's Name, then forward to the virtual overloads. Because the base
 * versions of those overloads return null, the subclass decides which action is built.
 */
namespace BpDownloader.Models.FileSystem.Files
{
    using BpDownloader.Models.Download.Actions;
    using BpDownloader.Models.FileSystem.Directories;
    using BpDownloader.Models.FileSystem.Items;
    using System;
    using BpDownloader.Commons;

    public abstract class File : Item
    {
        public override abstract int Priority
        {
            get;
        }

        public abstract override int CompareTo(object other);

        // リソースID
        public String ResourceId
        {
            get;
            set;
        }

        // ファイルサイズ
        public Int64 FileSize
        {
            get;
            set;
        }

        // ファイルの拡張子(.なし)
        public String Extension
        {
            get;
            set;
        }

        // ファイルダウンロード時のファイル日付
        public DateTime FileDate
        {
            get;
            set;
        }

        public File()
            : base()
        {
            // FileDate is not set here and keeps DateTime.MinValue unless a subclass assigns it.
            this.ResourceId = "";
            this.FileSize = 0;
            this.Extension = "";
        }

        /**
        * このファイルが格納されているディレクトリのパスを返却する.
        * 
        * つまり本ファイルの親のパスである.
        * 
        * @return ディレクトリパス
        */
        public String GetDirectoryPath()
        {
            // A file not yet attached to a directory has no Parent and reports an empty path.
            if (this.Parent == null)
            {
                return "";
            }
            else
            {
                return this.Parent.GetPath();
            }
        }

        /**
        * このファイルが格納されているディレクトリの表示用パスを返却する.
        * 
        * つまり本ファイルの親の表示用パスである.
        * 
        * @return ディレクトリパス
        */
        public String GetViewDirectoryPath()
        {
            // Mirrors GetDirectoryPath but uses the parent's display path, so the result is built
            // from display names and may differ from the stored path.
            if (this.Parent == null)
            {
                return "";
            }
            else
            {
                return this.Parent.GetViewPath();
            }
        }

        /**
        * ファイルをディレクトリに変換する.
        * 
        * 変換に失敗した場合, nullを返却する.
        * 
        * @return このファイルに対応するディレクトリクラス
        */
        public override Directory GetDirectory()
        {
            // A file cannot be viewed as a directory, so this always yields null; GetFile below is
            // the counterpart.
            return null;
        }

        /**
        * ファイルに変換する.
        * 
        * @return 自クラスのインスタンス
        */
        public override File GetFile()
        {
            return this;
        }
    
        /**
        * アクションクラスに変換する. 親ディレクトリのパスがそのまま保存ディレクトリ
        * となる.
        * 
        * @param currentPath      現在地パス
        * @return アクションクラス
        */
        public AbstractAction ToAction(
            string currentPath)
        {
            // The parent's GetPath becomes the save directory and Name the save file name, so Name
            // is read at the time of the call, after any renaming.
            return ToAction(currentPath, GetDirectoryPath(), this.Name);
        }

        /**
        * アクションクラスに変換する. 親ディレクトリのパスがそのまま保存ディレクトリ
        * となる.
        * 
        * @param currentPath      現在地パス
        * @param cmd              実行時引数
        * @return アクションクラス
        */
        public AbstractAction ToAction(
            string currentPath,
            ICommandLine cmd)
        {
            return ToAction(currentPath, GetDirectoryPath(), this.Name, cmd);
        }

        /**
        * アクションクラスに変換する.
        * 
        * @param currentPath      現在地パス
        * @param directoryPath    ファイルが置かれているディレクトリパス
        * @param filename         保存ファイル名
        * @return アクションクラス
        */
        public virtual AbstractAction ToAction(
            string currentPath,
            string directoryPath,
            string filename)
        {
            // The base version builds no action, so a File subclass that does not override it
            // returns null here.
            return null;
        }

        /**
        * アクションクラスに変換する.
        * 
        * @param currentPath      現在地パス
        * @param directoryPath    ファイルが置かれているディレクトリパス
        * @param filename         保存ファイル名
        * @param cmd              実行時引数
        * @return アクションクラス
        */
        public virtual AbstractAction ToAction(
            string currentPath,
            string directoryPath,
            string filename,
            ICommandLine cmd)
        {
            return null;
        }
        
        /// <summary>
        /// Only DennoAttachedFile overrides this overload; the other files return null.
        /// </summary>
        public virtual AbstractAction ToAction(
            string currentPath,
            string directoryPath,
            string filename,
            string fileSize,
            string uri,
            string dateTime,
            string resourceId)
        {
            return null;
        }
        
        //ファイル
        public override int GetListViewIconNumber()
        {
            // All files share list-view icon 0 unless a subclass overrides this.
            return 0;
        }
    }
}
