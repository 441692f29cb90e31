/*
 * Base for directories that group other directories. AddChild links a non-file item under this
 * node by setting its Parent and then appending it to children. Subclasses must supply their own
 * Priority and CompareTo.
 */
using System;
using System.Linq;
using BpDownloader.Models.FileSystem.Files;
using BpDownloader.Models.FileSystem.Items;

namespace BpDownloader.Models.FileSystem.Directories
{
    //ディレクトリ自体はグループのため、抽象クラスとなる。
    public abstract class GroupingDirectory : Directory
    {
        public abstract override int Priority { get; }

        public abstract override int CompareTo(object other);

        //子ディレクトリのインスタンスに追加する。
        public override void AddChild(Item item)
        {
            //ディレクトリにはファイルを追加できない（子を持てない）仕様とする。
            if (item is File)
            {
                throw new ArgumentException("グルーピングディレクトリはファイルの子を持つことができません。");
            }
            //自身のインスタンスは追加できないはず
            if (item == this)
            {
                throw new ArgumentException("自分自身は自分自身の子になることはできません。");
            }
            //すでに連結済みであれば何もしないで返却
            if (this.GetChildren().Contains(item))
            {
                return;
            }
            item.Parent = this;
            this.children.Add(item);
        }
    }
}
