/*
 * Represents a workflow master as a grouping directory whose WfEntry children are gathered by
 * GetWorkflowEntries. RenameDistinctChildren keeps the names of those entries unique. An instance
 * is created from an id or from an XML node that must supply id, name and order. Sorting uses the
 * shared cross-class Priority, then Order and Id; equality and hashing use Id only.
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

    public class WfMaster : GroupingDirectory, IEquatable<WfMaster>, IComparable<WfMaster>
    {
        // フォルダID
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// XmlIgnore keeps Order out of XmlSerializer output, so a deserialized master has Order 0.
        /// </summary>
        [XmlIgnore]
        public int Order
        {
            get;
            set;
        }
        
        // 無引数コンストラクタ
        public WfMaster()
            : base()
        { }

        /**
        * コンストラクタ
        * 
        * 以下のパラメータを受けます.
        * 
        * @param id   ワークフローマスタID
        */
        public WfMaster(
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
        public WfMaster(
            XmlNode node)
        {
            this.Id = Int32.Parse(node.Attributes["id"].Value);

            // Name comes from the name element, so two masters under one Workflow can share it;
            // Workflow.RenameDistinctChildren resolves such clashes.
            this.Name = node["name"].InnerText;
            this.ViewName = this.Name;

            // Unlike Cabinet and Workflow, order is required here: a missing element throws a
            // NullReferenceException, and non-numeric text throws a FormatException.
            this.Order = Int32.Parse(node["order"].InnerText);
        }

        /**
        * 配下にある子のディレクトリ名が重複しないようにリネームする.
        * 
        * * 配下にあるワークフローが重複しないようにする.
        */
        public override void RenameDistinctChildren()
        {
            // ワークフロー名ごとの件数を数える
            Dictionary<String, int> distinguishDic = new Dictionary<string, int>();
            // The first pass counts every entry name before anything is renamed, so the second
            // pass works from the original counts.
            foreach (WfEntry current in this.GetWorkflowEntries())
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
            foreach (WfEntry current in this.GetWorkflowEntries())
            {
                if (distinguishDic.ContainsKey(current.Name) && distinguishDic[current.Name] > 1)
                {
                    // Every entry sharing a name gets its Id appended: two entries named "Req"
                    // with Ids 3 and 9 become "Req_3" and "Req_9", while a unique name is left as
                    // is.
                    current.Name = current.Name + "_" + current.Id.ToString();
                }
            }
        }

        /**
        * 子要素のワークフロー集合を取得する。
        * 
        * @return ワークフローのリスト
        */
        public List<WfEntry> GetWorkflowEntries()
        {
            // Only WfEntry children are collected, in child order, into a new list on each call.
            List<WfEntry> entries = new List<WfEntry>();
            foreach (Item current in this.GetChildren())
            {
                if (current is WfEntry)
                {
                    entries.Add((WfEntry)current);
                }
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
                // 1001 places masters after Workflow (101) and just ahead of WfEntry (1002).
                return 1001;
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
        public int CompareTo(WfMaster other)
        {
            // Ascending by Order, then by Id: with Order 2/Id 8 against Order 2/Id 5, the tie on
            // Order leads to the Id check, which returns 1.
            if (this.Order.CompareTo(other.Order) == -1)
            {
                return -1;
            }
            else if (this.Order.CompareTo(other.Order) == 1)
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
                if (other as WfMaster == null)
                {
                    throw new ArgumentException("優先度が同一のファイルシステムクラスがあります.優先度はクラスで一意にしてください.");
                }
                else
                {
                    return this.CompareTo(other as WfMaster);
                }
            }
        }
        /**
        * WfMasters[etc].Equals
        */
        public bool Equals(
            WfMaster other)
        {
            return this.Id == other.Id;
        }

        /**
        * WfMasters[etc].Equals
        */
        public override bool Equals(
            object obj)
        {
            WfMaster other = obj as WfMaster;
            if (other == null)
            {
                return false;
            }
            return this.Equals(other);
        }
        
        /**
        * WfMasters[etc].GetHashCode
        */
        public override int GetHashCode()
        {
            return this.Id;
        }
    }
}
