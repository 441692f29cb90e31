/*
 * Models a cabinet node in the item tree as an integer Id plus a display Order, built either from
 * a bare id or from an XML node. Sorting goes through CompareTo(object), which first orders by the
 * fixed Priority shared across item classes. Only when both items are cabinets does it go on to
 * compare Order and then Id. Equality and hashing rest on Id alone, so two instances with the same
 * Id are equal whatever their names. Child handling comes from GroupingDirectory, which refuses
 * files.
 */
namespace BpDownloader.Models.FileSystem.Directories
{
    using BpDownloader.Models.FileSystem.Files;
    using BpDownloader.Models.FileSystem.Items;
    using System;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;

    /**
    * キャビネット用のディレクトリクラス
    * 
    * プロパティにはキャビネットIDを保持する.
    * GetPath()でキャビネットIDが返却されるのは望ましくないので,
    * キャビネットIDはディレクトリ名としては反映しない想定とする.
    * 
    * @history 2014/08/26 とりあえず実装したものの,
    *                     使いどころがないことが判明したので
    *                     中身が使われない状態で実装を残す.
    */
    public class Cabinet : GroupingDirectory, IComparable<Cabinet>, IEquatable<Cabinet>
    {
        // フォルダID
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// XmlIgnore keeps Order out of XmlSerializer output, so a deserialized cabinet has Order 0
        /// and sorts only by Id among other order-0 cabinets.
        /// </summary>
        [XmlIgnore]
        public int Order
        {
            get;
            set;
        }
        
        // 無引数コンストラクタ
        public Cabinet()
            : base()
        { }

        /**
        * コンストラクタ
        * 
        * 以下のパラメータを受けます.
        * 
        * @param itemId   キャビネットID
        */
        public Cabinet(
            int itemId)
        {
            // Name and ViewName both become the decimal id, e.g. 42 gives "42".
            this.Id = itemId;

            this.Name = itemId.ToString();
            this.ViewName = itemId.ToString();
        }

        /**
        * コンストラクタ
        * 
        * 以下のパラメータを受けます.
        * 
        * @param node   ファイルを記すXMLノード
        */
        public Cabinet(
            XmlNode node)
        {
            // A missing id attribute throws a NullReferenceException on .Value, and non-numeric
            // text throws a FormatException from Int32.Parse.
            this.Id = Int32.Parse(node.Attributes["id"].Value);

            // The order element is optional; without it the cabinet takes Order 0 and so sorts
            // ahead of any cabinet with a positive order.
            if (node["order"] != null)
            {
                this.Order = Int32.Parse(node["order"].InnerText);
            }
            else
            {
                this.Order = 0;
            }

            // Name stays the numeric Id while ViewName carries the name element's text, so the two
            // differ; a missing name element throws a NullReferenceException.
            this.Name = this.Id.ToString();
            this.ViewName = node["name"].InnerText;
        }

        /**
        * ツリービュー上でのアイコン番号を返却する.
        * 
        * @return アイコン番号
        */
        public override int GetTreeViewIconNumber()
        {
            return 2;
        }

        /**
        * ツリービュー上(フォルダ展開時)でのアイコン番号を返却する.
        * 
        * @return アイコン番号
        */
        public override int GetTreeViewOpenedIconNumber()
        {
            return 2;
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
                // 100 is lower than Workflow's 101, WfMaster's 1001, WfEntry's 1002 and the file
                // priorities of 10000 and above, so cabinets come first among those classes.
                return 100;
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
        public int CompareTo(Cabinet other)
        {
            // Ascending by Order, then by Id: Order 1/Id 5 against Order 1/Id 3 ties on Order,
            // then 5 > 3 gives 1, so Id 3 sorts first.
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
                // Equal priority with a non-Cabinet means two classes share one priority value,
                // and the comparison throws rather than pick an order.
                if (other as Cabinet == null)
                {
                    throw new ArgumentException("優先度が同一のファイルシステムクラスがあります.優先度はクラスで一意にしてください.");
                }
                else
                {
                    return this.CompareTo(other as Cabinet);
                }
            }
        }

        public bool Equals(
            Cabinet other)
        {
            // Only Id counts; Name, ViewName and Order are ignored, which matches GetHashCode
            // returning Id.
            return this.Id == other.Id;
        }

        public override bool Equals(
            object obj)
        {
            Cabinet other = obj as Cabinet;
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
