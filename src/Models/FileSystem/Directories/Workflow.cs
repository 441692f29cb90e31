/*
 * Represents a workflow container as a grouping directory holding WfMaster children, each of which
 * holds WfEntry children. GetWorkflowMasters reads the direct masters, and GetWorkflowEntries
 * flattens their entries into one list. RenameDistinctChildren appends IDs to clashing master
 * names. Instances come from an id or from an XML node with an optional order. Sorting uses the
 * shared Priority, then Order and Id, and equality and hashing use Id.
 */
namespace BpDownloader.Models.FileSystem.Directories
{
    using BpDownloader.Models.FileSystem.Files;
    using BpDownloader.Models.FileSystem.Items;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;

    public class Workflow : GroupingDirectory, IEquatable<Workflow>, IComparable<Workflow>
    {
        // フォルダID
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// XmlIgnore keeps Order out of XmlSerializer output, so a deserialized workflow has Order
        /// 0.
        /// </summary>
        [XmlIgnore]
        public int Order
        {
            get;
            set;
        }
        
        // 無引数コンストラクタ
        public Workflow()
            : base()
        { }

        /**
        * コンストラクタ
        * 
        * 以下のパラメータを受けます.
        * 
        * @param id   フォルダID
        */
        public Workflow(
            int id)
        {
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
        public Workflow(
            XmlNode node)
        {
            // A missing id attribute or name element throws; only the order element is optional.
            this.Id = Int32.Parse(node.Attributes["id"].Value);

            // Without an order element, Order defaults to 0 and the workflow sorts ahead of any
            // workflow with a positive order.
            if (node["order"] != null)
            {
                this.Order = Int32.Parse(node["order"].InnerText);
            }
            else
            {
                this.Order = 0;
            }

            // Name keeps the numeric Id while ViewName takes the name element's text, so sibling
            // workflows clash on Name only when their Ids match.
            this.Name = this.Id.ToString();
            this.ViewName = node["name"].InnerText;
        }
        
        /**
        * 配下にある子のディレクトリ名が重複しないようにリネームする.
        * 
        * 配下にあるワークフローマスタが重複しないようにする.
        */
        public override void RenameDistinctChildren()
        {
            // ワークフローマスタ名ごとの件数を数える
            Dictionary<String, int> distinguishDic = new Dictionary<string, int>();
            // Every master name is counted before renaming, so all holders of a duplicate name are
            // renamed, not only the later ones.
            foreach (WfMaster current in this.GetWorkflowMasters())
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
            foreach (WfMaster current in this.GetWorkflowMasters())
            {
                if (distinguishDic.ContainsKey(current.Name) && distinguishDic[current.Name] > 1)
                {
                    // Masters named "Sales" with Ids 2 and 6 become "Sales_2" and "Sales_6"; a
                    // unique name is left as is.
                    current.Name = current.Name + "_" + current.Id.ToString();
                }
            }
        }

        /**
        * 子要素のワークフローマスタ集合を取得する。
        * 
        * @return ワークフローマスタのリスト
        */
        public List<WfMaster> GetWorkflowMasters()
        {
            // Only WfMaster children are collected, in child order, into a new list on each call.
            List<WfMaster> masters = new List<WfMaster>();
            foreach (Item current in this.GetChildren())
            {
                if (current is WfMaster)
                {
                    masters.Add((WfMaster)current);
                }
            }
            return masters;
        }

        /**
        * 配下のワークフローマスタに属するワークフロー集合を取得する。
        * 
        * @return ワークフローのリスト
        */
        public List<WfEntry> GetWorkflowEntries()
        {
            // Entries are listed master by master in child order; a WfEntry placed directly under
            // this Workflow, not under a master, is not included.
            List<WfEntry> entries = new List<WfEntry>();
            foreach (WfMaster current in this.GetWorkflowMasters())
            {
                entries.AddRange(current.GetWorkflowEntries());
            }
            return entries;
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
                // 101 follows Cabinet's 100 and precedes WfMaster's 1001, so workflows sort right
                // after cabinets.
                return 101;
            }
        }

        /**
        * 比較オーバーロード
        * 
        * 表示順とフォルダIDを基準にして比較する.
        *
        * @param other ソート対象に比較する他のItem
        * @return 他クラスも含めた相対的な比較番号
        */
        public int CompareTo(Workflow other)
        {
            // Ascending by Order, then by Id: Order 0/Id 7 against Order 3/Id 1 returns -1 on
            // Order alone.
            if (this.Order < other.Order)
            {
                return -1;
            }
            else if (this.Order > other.Order)
            {
                return 1;
            }
            else
            {
                if (this.Id < other.Id)
                {
                    return -1;
                }
                else if (this.Id == other.Id)
                {
                    return 0;
                }
                else
                {
                    return 1;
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
                // Equal priority with another class throws, since no order between different
                // classes is defined at that point.
                if (other as Workflow == null)
                {
                    throw new ArgumentException("優先度が同一のファイルシステムクラスがあります.優先度はクラスで一意にしてください.");
                }
                else
                {
                    return this.CompareTo(other as Workflow);
                }
            }
        }

        public bool Equals(
            Workflow other)
        {
            // Identity is the Id alone, consistent with GetHashCode returning Id.
            return this.Id == other.Id;
        }

        public override bool Equals(
            object obj)
        {
            Workflow other = obj as Workflow;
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
