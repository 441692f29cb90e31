/*
 * Provides a directory placeholder whose icon number is 0 in every view. Its priority is so large
 * that it sorts after every other item class shown here. Unlike the other directories, its
 * CompareTo never throws for a same-priority item of another class and returns 0 instead.
 */
namespace BpDownloader.Models.FileSystem.Directories
{
    using BpDownloader.Models.FileSystem.Files;
    using BpDownloader.Models.FileSystem.Items;
    using System;

    public class NullDirectory : Directory
    {
        public NullDirectory()
            : base()
        { }

        /**
        * ツリービュー上でのアイコン番号を返却する.
        * 
        * @return アイコン番号
        */
        public override int GetTreeViewIconNumber()
        {
            return 0;
        }

        /**
        * ツリービュー上(フォルダ展開時)でのアイコン番号を返却する.
        * 
        * @return アイコン番号
        */
        public override int GetTreeViewOpenedIconNumber()
        {
            return 0;
        }
        public override int GetListViewIconNumber()
        {
            return 0;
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
                // 99999999 exceeds every other shown priority, including the file values from
                // 10000 to 10002.
                return 99999999;
            }
        }

        /**
        * 比較オーバーロード
        * 
        * オブジェクトに対する比較を行い, 相対的な比較結果を返却する.
        * あくまで演算子として使われることを想定しており,
        * 同じ優先度であれば比較結果は0が返却される.
        * 
        * 比較対象がItemのインスタンスでなければArgumentExceptionがスローされる
        * 
        * @param other ソート対象に比較する他のItem
        * @except ArgumentException 他クラスがItemのインスタンスでない場合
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
                // Any Item with the same priority compares equal here, whatever its class, so the
                // relative order of such items is left to the sort algorithm.
                return 0;
            }
        }
    }
}
