/*
 * Pairs one numbered directory with its child folders in a form XmlSerializer can read and write;
 * RootDirectory appears as a Cabinet or Folder element by its runtime type. Instances order by
 * Number, which DennoOther uses for subfolder order and ORG names.
 */
using BpDownloader.Models.FileSystem.Directories;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BpDownloader.Models.Denno
{

    /// <summary>
    /// その他の資料の親クラス
    /// </summary>
    public class OtherOriginalDirectory : IComparable, IComparable<OtherOriginalDirectory>
    {
        /// <summary>
        /// 番号
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// 工事フォルダ
        /// </summary>
        [XmlElement(typeof(Cabinet))]
        [XmlElement(typeof(Folder))]
        public Directory RootDirectory { get; set; }

        /// <summary>
        /// 子のフォルダ一覧
        /// </summary>
        [XmlElement(typeof(Folder))]
        public List<Folder> Folders { get; set; }

        /// <summary>
        /// デフォルト
        /// </summary>
        public OtherOriginalDirectory() { }

        /// <summary>
        /// Stores the list reference as given, so sorting Folders reorders the caller's list too.
        /// </summary>
        public OtherOriginalDirectory(int number, Directory root, List<Folder> folders)
        {
            Number = number;
            Folders = folders;
            RootDirectory = root;
        }

        public int CompareTo(object obj)
        {
            // as yields null both for null and for any other type, so either case throws.
            OtherOriginalDirectory oriDir = obj as OtherOriginalDirectory;
            if (oriDir == null)
                throw new ArgumentException("比較対象はOtherOriginalDirectory型でなければなりません.");

            return CompareTo(oriDir);
        }

        /// <summary>
        /// Ascending Number; equal Numbers, as for an object compared with itself, give 0.
        /// </summary>
        public int CompareTo(OtherOriginalDirectory other)
        {
            if (Number > other.Number)
                return 1;
            else if (Number < other.Number)
                return -1;
            else return 0;
        }
    }
}
