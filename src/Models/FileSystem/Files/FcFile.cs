/*
 * Represents a file stored in a cabinet, carrying its id, text metadata, three workflow dates and
 * the ids of its attached files. The id constructor fills every field with an empty string or
 * DateTime.MinValue. The XML constructor requires id, resourceId, name, fileDate and fileSize and
 * copies the rest only when present. ToAction turns the file into a FilecabinetAction for
 * download, passing itself along. Sorting uses the shared Priority, then newest FileDate and
 * highest Id first; equality and hashing use Id.
 */
namespace BpDownloader.Models.FileSystem.Files
{
    using BpDownloader.Models.Download.Actions;
    using BpDownloader.Models.FileSystem.Directories;
    using BpDownloader.Models.FileSystem.Items;
    using BpDownloader.Commons;
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using System.IO;

    /**
    * キャビネットに格納されているファイルを表現するクラス.
    * 
    * @history 2014/08/26 初版
    */
    public class FcFile : File, IComparable<FcFile>, IEquatable<FcFile>
    {
        // ファイルID
        public Int64 Id
        {
            get;
            set;
        }

        // ファイル件名
        public string Title
        {
            get;
            set;
        }

        // ファイル説明
        public string Memo
        {
            get;
            set;
        }

        // 備考
        public string Note
        {
            get;
            set;
        }

        // 更新者名
        public string MemName
        {
            get;
            set;
        }

        // 計算式(fileName)
        public string Term1
        {
            // Term1, Term6, Term7 and Term8 are plain strings copied from the matching elements;
            // nothing here evaluates them.
            get;
            set;
        }

        // 計算式(title)
        public string Term6
        {
            get;
            set;
        }

        // 計算式(memo)
        public string Term7
        {
            get;
            set;
        }

        // 計算式(note)
        public string Term8
        {
            get;
            set;
        }

        // 起案日
        public DateTime DraftDate
        {
            get;
            set;
        }

        // 申請日
        public DateTime SubmitDate
        {
            get;
            set;
        }

        // 決裁日
        public DateTime CompleteDate
        {
            get;
            set;
        }

        // 引数
        public string Fname
        {
            get;
            set;
        }

        /// <summary>
        /// xmlattachedFileでの添付された最新ファイルのid
        /// </summary>
        [XmlArray("attachedFiles")]
        public List<long> AttachedFiles
        {
            get;
            set;
        }

        //　無引数コンストラクタ
        public FcFile() : base()
        { }

        /**
        * コンストラクタ
        * 
        * 以下のパラメータを受けます.
        * 
        * @param id     ファイルID
        */
        public FcFile(
            long id)
        {
            this.Id = id;
            // The resource id is "FC" followed by the id, e.g. 123 gives "FC123".
            this.ResourceId        = "FC" + this.Id.ToString();
            this.Name              = id.ToString();
            this.ViewName          = id.ToString();
            this.Title             = "";
            this.Extension         = "";
            this.FileDate          = DateTime.MinValue;
            this.Memo              = "";
            this.Note              = "";
            this.MemName           = "";
            this.Term1             = "";
            this.Term6             = "";
            this.Term7             = "";
            this.Term8             = "";
            this.DraftDate         = DateTime.MinValue;
            this.SubmitDate        = DateTime.MinValue;
            this.CompleteDate      = DateTime.MinValue;
            this.Fname             = "";
            // An empty list rather than null, so AttachedFiles can be enumerated on an instance
            // built from an id.
            this.AttachedFiles = new List<long>();

        }

        /**
        * コンストラクタ
        * 
        * 以下のパラメータを受けます.
        * 
        * @param node   ファイルを記すXMLノード
        */
        public FcFile(
            XmlNode node)
        {
            // Title starts empty so that a missing title element still leaves a non-null string.
            // Memo, Note, MemName, the Term fields and Fname get no such default and stay null
            // when their element is absent.
            this.Title = "";

            // A missing id attribute or a missing resourceId, name, fileDate or fileSize element
            // throws a NullReferenceException, and unparseable text throws a FormatException.
            this.Id = Int64.Parse(node.Attributes["id"].Value);
            this.ResourceId        = node["resourceId"].InnerText;
            if (node["title"] != null)
            {
                this.Title = node["title"].InnerText;
            }
            this.Name              = node["name"].InnerText;
            // DateTime.Parse reads the text using the current culture.
            this.FileDate          = DateTime.Parse(node["fileDate"].InnerText);
            this.FileSize          = Int64.Parse(node["fileSize"].InnerText);
            if (node["memo"] != null)
            {
                this.Memo          = node["memo"].InnerText;
            }
            if (node["note"] != null)
            {
                this.Note          = node["note"].InnerText;
            }
            if (node["memName"] != null)
            {
                this.MemName       = node["memName"].InnerText;
            }
            if (node["term1"] != null)
            {
                this.Term1         = node["term1"].InnerText;
            }
            if (node["term6"] != null)
            {
                this.Term6         = node["term6"].InnerText;
            }
            if (node["term7"] != null)
            {
                this.Term7         = node["term7"].InnerText;
            }
            if (node["term8"] != null)
            {
                this.Term8         = node["term8"].InnerText;
            }
            // Absent dates become DateTime.MinValue, matching what the id constructor assigns.
            if (node["draftDate"] != null)
            {
                this.DraftDate     = DateTime.Parse(node["draftDate"].InnerText);
            }
            else
            {
                this.DraftDate     = DateTime.MinValue;
            }
            if (node["submitDate"] != null)
            {
                this.SubmitDate    = DateTime.Parse(node["submitDate"].InnerText);
            }
            else
            {
                this.SubmitDate    = DateTime.MinValue;
            }
            if (node["completeDate"] != null)
            {
                this.CompleteDate  = DateTime.Parse(node["completeDate"].InnerText);
            }
            else
            {
                this.CompleteDate  = DateTime.MinValue;
            }
            if (node["fname"] != null)
            {
                this.Fname         = node["fname"].InnerText;
            }
            // AttachedFiles is assigned only when the element has child nodes; with no element, or
            // an empty one, it stays null on this constructor path.
            if (node["attachedFiles"] != null)
            {
                var attachedFileNodes = node["attachedFiles"].ChildNodes;
                if (attachedFileNodes != null && attachedFileNodes.Count > 0)
                {
                    this.AttachedFiles = new List<long>();
                    foreach (XmlNode item in attachedFileNodes)
                    {
                        // Each child's text is parsed as an Int64. Every child node counts,
                        // including whitespace or comment nodes if present.
                        this.AttachedFiles.Add(long.Parse(item.InnerText));
                    }
                }
            }
            // The display name is the same as the file name here.
            this.ViewName          = this.Name;
            this.Extension         = "";
            // Extension is the text after the last dot: "report.v2.pdf" gives "pdf", while
            // "README" gives "".
            if (this.Name.LastIndexOf(".") != -1)
            {
                this.Extension     = this.Name.Substring(this.Name.LastIndexOf(".") + 1);
            }

        }

        /**
        * アクションクラスに変換する.
        * 
        * @param currentPath      現在地パス
        * @param directoryPath    ファイルが置かれているディレクトリパス
        * @param filename         保存ファイル名
        * @return アクションクラス
        */
        public override AbstractAction ToAction(
            string currentPath,
            string directoryPath,
            string filename)
        {
            // Hands this file to FilecabinetAction together with the target paths and file name;
            // the overload below also passes the command line.
            return new FilecabinetAction(
                 currentPath,
                 directoryPath,
                 filename,
                 this);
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
        public override AbstractAction ToAction(
            string currentPath,
            string directoryPath,
            string filename,
            ICommandLine cmd)
        {
            return new FilecabinetAction(
                 currentPath,
                 directoryPath,
                 filename,
                 this,
                 cmd);
        }

        /**
        * 比較オーバーロード
        * 
        * ファイル日付とファイルIDを基準にして比較する.
        * 
        * ファイル日付が新しい側が先とする.
        * ファイル日付も同じ場合, ファイルIDを比較する.
        * ファイルIDもまた同じということは有り得ない.
        *
        * @param other ソート対象に比較する他のItem
        * @return 他クラスも含めた相対的な比較番号
        */
        public int CompareTo(FcFile other)
        {
            // Newest first: an earlier FileDate returns 1, so a file dated later sorts ahead of
            // it.
            if (this.FileDate.CompareTo(other.FileDate) == -1)
            {
                return 1;
            }
            else if (this.FileDate.CompareTo(other.FileDate) == 1)
            {
                return -1;
            }
            else
            {
                // Equal dates fall back to descending Id, the reverse of WfAttachedFile and
                // WfReportFile, so Id 50 sorts before Id 20.
                if (this.Id < other.Id)
                {
                    return 1;
                }
                else if (this.Id == other.Id)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
        }

        /**
        * 比較オーバーロード
        * 
        * オブジェクトに対する比較を行い, 相対的な比較結果を返却する.
        * 比較対象が自クラスのインスタンスでなければArgumentExceptionがスローされる
        * 
        * @param other ソート対象に比較する他のItem
        * @except ArgumentException 他クラスが自クラスのインスタンスでない場合
        */
        public override int CompareTo(
            object other)
        {
            Item otherItem = other as Item;
            if (otherItem == null)
            {
                throw new ArgumentException("比較対象はItem型でなければなりません.");
            }
            if (this.Priority < otherItem.Priority)
            {
                return -1;
            }
            else if (this.Priority > otherItem.Priority)
            {
                return 1;
            }
            else
            {
                // Another class with priority 10000 would leave the order undefined, so the
                // comparison throws instead.
                if (otherItem as FcFile == null)
                {
                    throw new ArgumentException("優先度が同一のファイルシステムクラスがあります.優先度はクラスで一意にしてください.");
                }
                else
                {
                    return this.CompareTo(otherItem as FcFile);
                }
            }
        }

        public bool Equals(
            FcFile other)
        {
            return this.Id == other.Id;
        }
        
        public override bool Equals(
            object obj)
        {
            FcFile other = obj as FcFile;
            if (other == null)
            {
                return false;
            }
            return this.Equals(other);
        }
        
        public override int GetHashCode()
        {
            // The Int64 id is hashed with GetHashCode, unlike the directory classes, which return
            // their int Id directly.
            return this.Id.GetHashCode();
        }
        
        /**
        * 優先度を取得する.
        * 
        * 値が小さいほどディレクトリツリーの上位に現れます.
        */
        public override int Priority
        {
            get
            {
                // 10000 places cabinet files before WfReportFile (10001) and WfAttachedFile
                // (10002).
                return 10000;
            }
        }
    }
}
