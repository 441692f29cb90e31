/*
 * Folder node shared by file cabinets and workflows, built from an XML node or from an id alone.
 * It resolves name clashes among its child files, filters its children by type, and picks icon
 * indexes from its color and from whether it holds files. Ordering ranks items by Priority first,
 * then folders by Order text and Id. Equality and the hash use only Id.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using BpDownloader.Models.FileSystem.Files;
using BpDownloader.Models.FileSystem.Items;

namespace BpDownloader.Models.FileSystem.Directories
{
    //================================================
    //ファイルキャビネットとワークフロー共通のフォルダを表すクラス
    //================================================
    public class Folder : Directory, IComparable<Folder>, IEquatable<Folder>
    {
        public int Id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string Order { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public FolderColor Color { get; set; }

        public Folder() { }

        //結果の再取得用
        public Folder(int id)
        {
            // A placeholder made from an id alone has an empty Order and keeps the default value
            // of Color, so Name and ViewName show the number.
            this.Id = id;
            this.Order = "";
            this.Name = id.ToString();
            this.ViewName = id.ToString();
        }

        //xmlファイルから取得する場合
        public Folder(XmlNode node)
        {
            // The node needs an id attribute and order, color and name children; a missing one, or
            // a non-numeric id, throws.
            this.Id = int.Parse(node.Attributes["id"].Value);
            this.Order = node["order"].InnerText;
            this.Color = GetFolderColor(node["color"].InnerText);
            this.Name = node["name"].InnerText;
            this.ViewName = this.Name;
        }

        //=====================================================
        //機能：列挙の下にあるファイルの名前重複を解消する.
        //識別子：AP-DOWNLOADER-009-ASSISTTOOL-000
        //=====================================================
        public override void RenameDistinctChildren()
        {
            // Two passes are needed because every name must be counted before any is renamed.
            // Example: two children named a.pdf with Ids 5 and 7 and Extension pdf become a_5.pdf
            // and a_7.pdf, while a name seen only once is kept.
            Dictionary<string, int> dic = new Dictionary<string, int>();

            //ファイル名称のカウント
            foreach (var file in GetFcFiles())
            {
                if (dic.ContainsKey(file.Name))
                {
                    dic[file.Name] += 1;
                }
                else
                {
                    dic.Add(file.Name, 1);
                }
            }

            //ファイルの名前を置換える
            foreach (var file in GetFcFiles())
            {
                if (dic.ContainsKey(file.Name) && dic[file.Name] > 1)
                {
                    file.Name = System.IO.Path.GetFileNameWithoutExtension(file.Name) + "_" + file.Id.ToString() + "." + file.Extension;
                }
            }
        }

        //==============================================
        //機能：フォルダの下にあるFcFileを返す.
        //==============================================
        public List<FcFile> GetFcFiles()
        {
            var list = new List<FcFile>();
            foreach (Item item in GetChildren())
            {
                if (item is FcFile)
                {
                    list.Add((FcFile)item);
                }
            }
            return list;
        }

        //==============================================
        //機能：フォルダの下にあるフォルダを返す.
        //==============================================
        public List<Folder> GetFolders()
        {
            var list = new List<Folder>();
            foreach (Item item in GetChildren())
            {
                if (item is Folder)
                {
                    list.Add((Folder)item);
                }
            }
            return list;
        }

        private FolderColor GetFolderColor(string str)
        {
            // DEFAULT and any unrecognized text map to YELLOW, and the matching is case-sensitive.
            if (str.Equals("DEFAULT")) return FolderColor.YELLOW;
            if (str.Equals("GREEN")) return FolderColor.GREEN;
            if (str.Equals("YELLOW")) return FolderColor.YELLOW;
            if (str.Equals("GRAY")) return FolderColor.GRAY;
            if (str.Equals("BROWN")) return FolderColor.BROWN;
            if (str.Equals("SKYBLUE")) return FolderColor.SKYBLUE;
            if (str.Equals("YELLOWGREEN")) return FolderColor.YELLOWGREEN;
            if (str.Equals("RED")) return FolderColor.RED;
            if (str.Equals("PINK")) return FolderColor.PINK;
            if (str.Equals("PURPLE")) return FolderColor.PURPLE;
            if (str.Equals("WHITE")) return FolderColor.WHITE;

            return FolderColor.YELLOW;
        }

        //==============================================
        //機能：フォルダを開いていない時のフォルダアイコン画像の番号を返す.
        //==============================================
        public override int GetTreeViewIconNumber()
        {
            // Each color owns four tree icons starting at 12: closed and empty, closed with files,
            // open and empty, open with files. Example: a Color value of 2 gives 20 or 21 here and
            // 22 or 23 when the folder is open.
            if (IsFileEmpty)
            {
                return 12 + (int)Color * 4 + 0;
            }
            else
            {
                return 12 + (int)Color * 4 + 1;
            }
        }

        //==============================================
        //機能：フォルダを開いている時のフォルダアイコン画像の番号を返す.
        //==============================================
        public override int GetTreeViewOpenedIconNumber()
        {
            if (IsFileEmpty)
            {
                return 12 + (int)Color * 4 + 2;
            }
            else
            {
                return 12 + (int)Color * 4 + 3;
            }
        }

        //==============================================
        //機能：フォルダのアイコン画像の番号を返す.
        //==============================================
        public override int GetListViewIconNumber()
        {
            // List view icons start at 1, one per color, so a Color value of 2 gives 3.
            return 1 + (int)Color;
        }

        public override int Priority
        {
            get
            {
                // Folders rank 1000 against Team's 10, so in an ascending sort teams come before
                // folders.
                return 1000;
            }
        }

        public override int CompareTo(object obj)
        {
            Item item = obj as Item;
            if (item == null)
            {
                throw new ArgumentException("比較対象はItem型でなければなりません.");
            }
            if (this.Priority < item.Priority)
            {
                return -1;
            }
            else if (this.Priority > item.Priority)
            {
                return 1;
            }
            else
            {
                // Two different classes with the same Priority cannot be ordered, so this throws
                // instead of comparing them.
                if (!(item is Folder))
                {
                    throw new ArgumentException("優先度が同一のファイルシステムクラスがあります.優先度はクラスで一意にしてください.");
                }
            }
            return CompareTo((Folder)item);
        }

        public int CompareTo(Folder other)
        {
            // Order is compared as a string under the current culture's rules, not as a number, so
            // 10 sorts before 9. Ties fall back to Id.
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
                // Equal Order and equal Id, as for a folder compared with itself, give 0.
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

        public bool Equals(Folder other)
        {
            // Equality by Id alone keeps Equals consistent with GetHashCode; Order, name and color
            // are not compared.
            return (this.Id == other.Id);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a Folder, null included, is unequal.
            Folder other = obj as Folder;
            if (other == null)
            {
                return false;
            }
            return Equals(other);
        }

        public override int GetHashCode() => Id;
    }
}
