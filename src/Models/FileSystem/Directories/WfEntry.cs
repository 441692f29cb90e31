/*
 * Represents one workflow as a directory whose children are a report file (WfReportFile) and its
 * attached files (WfAttachedFile). An instance is built from an id or from an XML node whose
 * optional elements fill the metadata properties. Absent elements leave the strings null,
 * UpdateDate at DateTime.MinValue and State at its default value. RenameDistinctChildren finds the
 * report and attachments through GetWorkflowReportFile and GetWorkflowAttachedFiles and appends
 * IDs to any names that clash. Sorting is by the cross-class Priority first, then newest
 * UpdateDate and Id; equality and hashing use Id only.
 */
namespace BpDownloader.Models.FileSystem.Directories
{
    using BpDownloader.Models.FileSystem.Files;
    using BpDownloader.Models.FileSystem.Items;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Derives from Directory rather than GroupingDirectory, so it does not inherit
    /// GroupingDirectory's AddChild, which refuses File children.
    /// </summary>
    public class WfEntry : Directory, IComparable<WfEntry>, IEquatable<WfEntry>
    {
        // フォルダID
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// These metadata properties are XmlIgnore'd, so XmlSerializer neither writes nor reads
        /// them; a deserialized entry has them null or default.
        /// </summary>
        [XmlIgnore]
        public string DennoFormType
        {
            get;
            set;
        }
        [XmlIgnore]
        public string FormType
        {
            get;
            set;
        }
        [XmlIgnore]
        public string MeetType
        {
            get;
            set;
        }
        [XmlIgnore]
        public string ManagementKind
        {
            get;
            set;
        }
        [XmlIgnore]
        public string Creator
        {
            get;
            set;
        }
        [XmlIgnore]
        public string Submission
        {
            get;
            set;
        }
        [XmlIgnore]
        public DateTime UpdateDate
        {
            get;
            set;
        }
        [XmlIgnore]
        public string SysCreateDate
        {
            get;
            set;
        }
        [XmlIgnore]
        public string SysSubmitDate
        {
            get;
            set;
        }
        [XmlIgnore]
        public string SysAcceptDate
        {
            get;
            set;
        }
        [XmlIgnore]
        public string SubmitDate
        {
            get;
            set;
        }
        [XmlIgnore]
        public string AcceptDate
        {
            get;
            set;
        }
        [XmlIgnore]
        public string CompleteDate
        {
            get;
            set;
        }
        [XmlIgnore]
        public WorkflowState State
        {
            get;
            set;
        }

        //無引数コンストラクタ
        public WfEntry()
            : base()
        { }
        /**
        * コンストラクタ
        * 
        * 以下のパラメータを受けます.
        * 
        * @param id   ワークフローID
        */
        public WfEntry(
            int id)
        {
            // Both names become the decimal id, e.g. 17 gives "17".
            this.Id = id;

            this.Name = id.ToString();
            this.ViewName = this.Name;
        }

        /**
        * コンストラクタ
        * 
        * 以下のパラメータを受けます.
        * 
        * @param node       ファイルを記すXMLノード
        */
        public WfEntry(
            XmlNode node)
        {
            this.Id = Int32.Parse(node.Attributes["id"].Value);

            // Name here comes from the name element, not the id, so two entries can share a Name;
            // WfMaster.RenameDistinctChildren resolves such clashes. A missing id attribute or
            // name element throws.
            this.Name = node["name"].InnerText;
            this.ViewName = this.Name;
            
            if(node["dennoFormType"] != null)
            {
                this.DennoFormType = node["dennoFormType"].InnerText;
            }
            if (node["formType"] != null)
            {
                this.FormType = node["formType"].InnerText;
            }
            if (node["meetType"] != null)
            {
                this.MeetType = node["meetType"].InnerText;
            }
            if(node["creator"] != null)
            {
                this.Creator = node["creator"].InnerText;
            }
            if (node["submission"] != null)
            {
                this.Submission = node["submission"].InnerText;
            }
            if (node["updateDate"] != null)
            {
                // DateTime.Parse follows the current culture and throws a FormatException on
                // unreadable text. Without the element UpdateDate stays DateTime.MinValue, which
                // sorts last under the newest-first CompareTo.
                this.UpdateDate = DateTime.Parse(node["updateDate"].InnerText);
            }
            if (node["sysCreateDate"] != null)
            {
                this.SysCreateDate = node["sysCreateDate"].InnerText;
            }
            if (node["sysSubmitDate"] != null)
            {
                this.SysSubmitDate = node["sysSubmitDate"].InnerText;
            }
            if (node["sysAcceptDate"] != null)
            {
                this.SysAcceptDate = node["sysAcceptDate"].InnerText;
            }
            if (node["submitDate"] != null)
            {
                this.SubmitDate = node["submitDate"].InnerText;
            }
            if (node["acceptDate"] != null)
            {
                this.AcceptDate = node["acceptDate"].InnerText;
            }
            if (node["completeDate"] != null)
            {
                this.CompleteDate = node["completeDate"].InnerText;
            }
            if (node["state"] != null)
            {
                // Enum.Parse is case-sensitive here and throws an ArgumentException when the text
                // names no WorkflowState member.
                this.State = (WorkflowState)Enum.Parse(typeof(WorkflowState), node["state"].InnerText);
            }
            if (node["managementKind"] != null)
            {
                this.ManagementKind = node["managementKind"].InnerText;
            }
        }
        

        /**
        * 配下にある子のファイル名が重複しないようにリネームする.
        * 
        * 重複したファイル名にはIDを付加する.
        * 
        */
        public override void RenameDistinctChildren()
        {
            // アイテム同士の一致でファイルが重複しているかを判別する。

            //ファイル名の重複を調べてみる。
            Dictionary<String, int> distinguishDic = new Dictionary<string, int>();
            // Expects a report file child: with none, GetWorkflowReportFile returns null and
            // reading its Name throws a NullReferenceException.
            if (distinguishDic.ContainsKey(this.GetWorkflowReportFile().Name))
            {
                distinguishDic[this.GetWorkflowReportFile().Name]++;
            }
            else
            {
                distinguishDic.Add(this.GetWorkflowReportFile().Name, 1);
            }
            foreach (WfAttachedFile current in this.GetWorkflowAttachedFiles())
            {
                if (distinguishDic.ContainsKey(current.Name))
                {
                    distinguishDic[current.Name]++;
                }
                else
                {
                    distinguishDic.Add(current.Name, 1);
                }
            }

            //重複したら一致ファイルをリネームする。
            if (distinguishDic.ContainsKey(this.GetWorkflowReportFile().Name) && distinguishDic[this.GetWorkflowReportFile().Name] > 1)
            {
                // Counts were taken over all names before any rename, so every holder of a
                // duplicate name is renamed, the report included. For example, report "a.pdf" (Id
                // 7) and attachment "a.pdf" (Id 12) become "a_WF7.pdf" and "a_FILE12.pdf".
                this.GetWorkflowReportFile().Name = Path.GetFileNameWithoutExtension(this.GetWorkflowReportFile().Name) + "_WF" + this.GetWorkflowReportFile().Id.ToString() + "." + this.GetWorkflowReportFile().Extension;
            }
            foreach (WfAttachedFile current in this.GetWorkflowAttachedFiles())
            {
                if (distinguishDic.ContainsKey(current.Name) && distinguishDic[current.Name] > 1)
                {
                    // Attachments get "_FILE" plus their own Id, which keeps two clashing
                    // attachments apart from each other as well as from the report, as long as
                    // their Ids differ.
                    current.Name = Path.GetFileNameWithoutExtension(current.Name) + "_FILE" + current.Id.ToString() + "." + current.Extension;
                }
            }
        }

        /**
        * このワークフローに格納されている帳票ファイルを取得する.
        * 
        * @return 帳票ファイル
        */
        public WfReportFile GetWorkflowReportFile()
        {
            // Returns the first WfReportFile in child order, or null when there is none; any later
            // report file is not returned.
            foreach (Item current in this.GetChildren())
            {
                if (current is WfReportFile)
                {
                    return (WfReportFile)current;
                }
            }
            return null;
        }
        
        /**
        * このワークフローに格納されている添付ファイル達を取得する.
        * 
        * @return 添付ファイルのリスト
        */
        public List<WfAttachedFile> GetWorkflowAttachedFiles()
        {
            // A new list is built on each call, so adding to or removing from it does not change
            // the children.
            List<WfAttachedFile> attachedFiles = new List<WfAttachedFile>();
            foreach (Item current in this.GetChildren())
            {
                if (current is WfAttachedFile)
                {
                    attachedFiles.Add((WfAttachedFile)current);
                }
            }
            return attachedFiles;
        }

        /**
        * ツリービュー上でのアイコン番号を返却する.
        * 
        * @return アイコン番号
        */
        public override int GetTreeViewIconNumber()
        {
            return 49;
        }

        /**
        * ツリービュー上(フォルダ展開時)でのアイコン番号を返却する.
        * 
        * @return アイコン番号
        */
        public override int GetTreeViewOpenedIconNumber()
        {
            return 51;
        }

        /**
        * ListView上でのアイコン番号を返却する.(フォルダ,ディレクトリ)
        */
        public override int GetListViewIconNumber()
        {
            return 10;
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
                // 1002 puts entries after WfMaster (1001) and before every file priority (10000
                // and above).
                return 1002;
            }
        }

        /**
        * 比較オーバーロード
        * 
        * 更新日(新しい順)とワークフローIDを基準にして比較する.
        *
        * @param other ソート対象に比較する他のItem
        * @return 他クラスも含めた相対的な比較番号
        */
        public int CompareTo(WfEntry other)
        {
            // Negating the DateTime comparison sorts newest first: an entry updated later returns
            // -1 against an older one.
            int updateDateCompared = -1 * this.UpdateDate.CompareTo(other.UpdateDate);
            if (updateDateCompared != 0)
            {
                return updateDateCompared;
            }
            else
            {
                // Ties on UpdateDate fall back to ascending Id, so Id 4 sorts before Id 9.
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
        * @param other ソート対象に比較する他のItem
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
                // Another class with priority 1002 would leave the order undefined, so the
                // comparison throws instead.
                if (other as WfEntry == null)
                {
                    throw new ArgumentException("優先度が同一のファイルシステムクラスがあります.優先度はクラスで一意にしてください.");
                }
                else
                {
                    return this.CompareTo(other as WfEntry);
                }
            }
        }

        public bool Equals(
            WfEntry other)
        {
            // Identity is the Id alone, consistent with GetHashCode returning Id.
            return this.Id == other.Id;
        }

        public override bool Equals(
            object obj)
        {
            WfEntry other = obj as WfEntry;
            if (other == null)
            {
                return false;
            }
            return this.Equals(other);
        }

        public override int GetHashCode()
        {
            return this.Id;
        }
    }
}
