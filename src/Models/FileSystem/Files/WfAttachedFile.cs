/*
 * Represents a file attached to a workflow, keeping its own id and the owning workflow's id. It is
 * built from ids, or from an XML node with the workflow id passed in separately. It expects to sit
 * under a WfEntry, which GetParentWorkflowEntry enforces. ToAction builds a WorkflowAttachedAction
 * from it. Sorting uses the shared Priority, then oldest FileDate and lowest Id first; equality
 * and hashing use Id only.
 */
namespace BpDownloader.Models.FileSystem.Files
{
    using BpDownloader.Models.Download.Actions;
    using BpDownloader.Models.FileSystem.Directories;
    using BpDownloader.Models.FileSystem.Items;
    using BpDownloader.Commons;
    using System;
    using System.Xml;

    public class WfAttachedFile : File, IComparable<WfAttachedFile>, IEquatable<WfAttachedFile>
    {
        // 添付ファイルID
        public Int64 Id
        {
            get;
            set;
        }

        // ワークフローID
        public Int64 WorkflowId
        {
            get;
            set;
        }

        //　無引数コンストラクタ
        public WfAttachedFile() : base()
        { }

        /**
        * コンストラクタ
        * 
        * 以下のパラメータを受けます.
        * 
        * @param id         添付ファイルID
        * @param workflowId ワークフローID
        */
        public WfAttachedFile(
            long id,
            long workflowId)
        {
            this.Id            = id;
            this.WorkflowId    = workflowId;
            // The resource id is "WFA" plus the id, e.g. 8 gives "WFA8".
            this.ResourceId    = "WFA" + Id.ToString();
            this.Name          = id.ToString();
            this.ViewName      = this.Name;
            this.Extension     = "";
            this.FileDate      = DateTime.MinValue;
        }

        /**
        * コンストラクタ
        * 
        * 以下のパラメータを受けます.
        * 
        * @param node 添付ファイルを記すXMLノード
        * @apram workflowId ワークフローID
        */
        public WfAttachedFile(
            XmlNode node,
            long workflowId)
        {
            // The node does not supply WorkflowId, which comes from the argument. A missing id
            // attribute or a missing resourceId, filename, updateDate or size element throws.
            this.Id         = Int64.Parse(node.Attributes["id"].Value);
            this.WorkflowId = workflowId;
            this.ResourceId = node["resourceId"].InnerText;
            this.Name       = node["filename"].InnerText;
            this.FileDate   = DateTime.Parse(node["updateDate"].InnerText);
            this.FileSize   = Int64.Parse(node["size"].InnerText);
            this.ViewName   = this.Name;
            this.Extension  = "";
            // Extension is taken after the last dot, so "scan.tar.gz" gives "gz" and a name
            // without a dot gives "".
            if (this.Name.LastIndexOf(".") != -1)
            {
                this.Extension = this.Name.Substring(this.Name.LastIndexOf(".") + 1);
            }
        }

        /**
        * このワークフロー添付ファイルが帰属するワークフローを取得する.
        * 
        * @return ワークフロー
        */
        public WfEntry GetParentWorkflowEntry()
        {
            // A null Parent also fails this test, so a file not yet attached to a directory throws
            // InvalidOperationException as well.
            if (this.Parent is WfEntry == false)
            {
                throw new InvalidOperationException("帳票添付ファイルの親はワークフローでなければなりません.");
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
            // Hands this file to WorkflowAttachedAction with the target paths and file name; the
            // overload below also passes the command line.
            return new WorkflowAttachedAction(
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
            return new WorkflowAttachedAction(
                currentPath,
                directoryPath,
                filename,
                this,
                cmd);
        }
        
        /**
        * 比較オーバーロード
        * 
        * ファイル日付と添付ファイルIDを基準にして比較する.
        * 
        * まず, ファイル日付を比較する.
        * ファイル日付も同じ場合, ファイルIDを比較する.
        * ファイルIDもまた同じということは有り得ない.
        *
        * @param other ソート対象に比較する他のItem
        * @return 他クラスも含めた相対的な比較番号
        */
        public int CompareTo(WfAttachedFile other)
        {
            // Oldest first, the opposite of FcFile: an earlier FileDate returns -1.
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
                // Equal dates fall back to ascending Id, so Id 3 sorts before Id 11.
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
                // Another class with priority 10002 would leave the order undefined, so the
                // comparison throws instead.
                if (other as WfAttachedFile == null)
                {
                    throw new ArgumentException("優先度が同一のファイルシステムクラスがあります.優先度はクラスで一意にしてください.");
                }
                else
                {
                    return this.CompareTo(other as WfAttachedFile);
                }
            }
        }

        public bool Equals(
            WfAttachedFile other)
        {
            // Only Id decides equality; two attachments with the same Id but different WorkflowId
            // values are equal.
            return this.Id == other.Id;
        }

        public override bool Equals(
            object obj)
        {
            WfAttachedFile other = obj as WfAttachedFile;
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
                // 10002 sorts attachments after the report file (10001), so when a WfEntry's
                // children are sorted the report comes before them.
                return 10002;
            }
        }
    }
}
