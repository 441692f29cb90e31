/*
 * Represents the report file of a workflow, identified by its id and built either from that id or
 * from an XML node. It expects a WfEntry parent, which GetParentWorkflowEntry enforces. On a name
 * clash, WfEntry.RenameDistinctChildren appends "_WF" and this Id to its name. ToAction builds a
 * WorkflowAction from it. Sorting uses the shared Priority, then oldest FileDate and lowest Id;
 * equality and hashing use Id only.
 */
namespace BpDownloader.Models.FileSystem.Files
{
    using BpDownloader.Models.Download.Actions;
    using BpDownloader.Models.FileSystem.Directories;
    using BpDownloader.Models.FileSystem.Items;
    using BpDownloader.Commons;
    using System;
    using System.Xml;

    public class WfReportFile : File, IEquatable<WfReportFile>, IComparable<WfReportFile>
    {
        // 帳票ID
        public Int64 Id
        {
            get;
            set;
        }

        //　無引数コンストラクタ
        public WfReportFile()
            : base()
        { }

        /**
        * コンストラクタ
        * 
        * 以下のパラメータを受けます.
        * 
        * @param id     ワークフローID
        */
        public WfReportFile(
            long id)
        {
            this.Id         = id;
            // The resource id is "WF" plus the id, e.g. 31 gives "WF31".
            this.ResourceId = "WF" + this.Id.ToString();
            this.Name       = id.ToString();
            this.ViewName   = this.Name;
            this.Extension  = "";
            this.FileDate   = DateTime.MinValue;
        }

        /**
        * コンストラクタ
        * 
        * 以下のパラメータを受けます.
        * 
        * @param node 帳票ファイルを記すXMLノード
        */
        public WfReportFile(
            XmlNode node)
        {
            // A missing id attribute or a missing resourceId, filename, updateDate or size element
            // throws, and unparseable numbers or dates throw a FormatException.
            this.Id = Int64.Parse(node.Attributes["id"].Value);
            this.ResourceId     = node["resourceId"].InnerText;
            this.Name           = node["filename"].InnerText;
            this.FileDate       = DateTime.Parse(node["updateDate"].InnerText);
            this.FileSize       = Int64.Parse(node["size"].InnerText);
            this.ViewName       = this.Name;
            this.Extension      = "";
            // Extension is taken after the last dot, so "form.pdf" gives "pdf" and a name without
            // a dot gives "".
            if (this.Name.LastIndexOf(".") != -1)
            {
                this.Extension      = this.Name.Substring(this.Name.LastIndexOf(".") + 1);
            }
        }

        /**
        * このワークフロー帳票が帰属するワークフローを取得する.
        * 
        * @return ワークフロー
        */
        public WfEntry GetParentWorkflowEntry()
        {
            // A null Parent also fails this test, so a report file not yet attached to a directory
            // throws InvalidOperationException as well.
            if (this.Parent is WfEntry == false)
            {
                throw new InvalidOperationException("帳票ファイルの親はワークフローでなければなりません.");
            }
            else
            {
                return (WfEntry)this.Parent;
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
            // Hands this file to WorkflowAction with the target paths and file name; the overload
            // below also passes the command line.
            return new WorkflowAction(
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
            return new WorkflowAction(
                 currentPath,
                 directoryPath,
                 filename,
                 this,
                 cmd);
        }
        
        /**
        * 比較オーバーロード
        * 
        * ファイル日付と帳票IDを基準にして比較する.
        * 
        * まず, ファイル日付を比較する.
        * ファイル日付も同じ場合, ファイルIDを比較する.
        * ファイルIDもまた同じということは有り得ない.
        *
        * @param other ソート対象に比較する他のItem
        * @return 他クラスも含めた相対的な比較番号
        */
        public int CompareTo(WfReportFile other)
        {
            // Oldest first, as in WfAttachedFile: an earlier FileDate returns -1.
            if (this.FileDate.CompareTo(other.FileDate) == -1)
            {
                return -1;
            }
            else if (this.FileDate.CompareTo(other.FileDate) == 1)
            {
                return 1;
            }
            else
            {
                // Equal dates fall back to ascending Id, so Id 2 sorts before Id 5.
                if (this.Id > other.Id)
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
        * @param obj ソート対象に比較する他のItem
        * @except ArgumentException 他クラスが自クラスのインスタンスでない場合
        */
        public override int CompareTo(
            object obj)
        {
            Item other = obj as Item;
            if (other == null)
            {
                throw new ArgumentException("比較対象はItem型でなければなりません.");
            }
            if (this.Priority < other.Priority)
            {
                return -1;
            }
            else if (this.Priority > other.Priority)
            {
                return 1;
            }
            else
            {
                // Another class with priority 10001 would leave the order undefined, so the
                // comparison throws instead.
                if (other as WfReportFile == null)
                {
                    throw new ArgumentException("優先度が同一のファイルシステムクラスがあります.優先度はクラスで一意にしてください.");
                }
                else
                {
                    return this.CompareTo(other as WfReportFile);
                }
            }
        }

        public bool Equals(
            WfReportFile other)
        {
            // Identity is the Id alone, consistent with GetHashCode hashing the Id.
            return this.Id == other.Id;
        }

        public override bool Equals(
            object obj)
        {
            WfReportFile other = obj as WfReportFile;
            if (other == null)
            {
                return false;
            }
            return this.Equals(other);
        }

        public override int GetHashCode()
        {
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
                // 10001 sorts the report after cabinet files (10000) and before attachments
                // (10002), so among a WfEntry's children it comes first.
                return 10001;
            }
        }
    }
}
