/*
 * Turns the numbered other-material directories in the settings into the OTHRS part of an output
 * disk. The constructor sorts the settings' own list by Number and each directory's folders by Id;
 * CreateManagementFile writes the DTD and OTHRS.XML with one subfolder element per directory, and
 * CreateActionList builds download actions that store files in ORGnnn folders. Both sort each
 * folder's files the same way and restart file numbering in every directory, so XML names match
 * the written files.
 */
using BpDownloader.Commons;
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Directory = System.IO.Directory;
using File = BpDownloader.Models.FileSystem.Files.File;

namespace BpDownloader.Models.Denno
{
    public class DennoOther
    {
        private const string otherFolderName = @"DISK01\OTHRS";
        private const string xmlName = "OTHRS.XML";
        private const string dtdName = "OTHRS05.DTD";

        /// <summary>
        /// Largest directory number: three digits up to 999, then 26 letters of 100 each reach
        /// 3599, which is Z99.
        /// </summary>
        public const int ORG_MAX = 3599;
        /// <summary>
        /// Largest file number per directory: six digits up to 999999, then 26 letters of 100000
        /// each reach 3599999, which is Z99999.
        /// </summary>
        public const int ORG_FILE_MAX = 3599999;

        public string CurrentPath { get; private set; }
        private DennoSettings settings;

        /// <summary>
        /// その他の情報
        /// </summary>
        private List<OtherOriginalDirectory> others;

        /// <summary>
        /// Counts files across every directory of one XML, starting at 1 and never reset, unlike
        /// the per-directory file count.
        /// </summary>
        private int serialNumber;

        public DennoOther(string currentPath, DennoSettings settings)
        {
            CurrentPath = currentPath;
            this.settings = settings;
            // others is the settings' list itself, so the sorts below reorder it for every holder
            // of that list.
            others = settings.OtherDirectries;

            serialNumber = 1;

            others.Sort();
            foreach (OtherOriginalDirectory oriDir in others)
            {
                oriDir.Folders.Sort(new OtherComparer());
            }
        }

        /// <summary>
        /// その他フォルダがあるかどうか。
        /// </summary>
        /// <returns></returns>
        public bool Exists()
        {
            return (others.Count != 0);
        }



        /// <summary>
        /// Same steps as the MEET version: create the folder, write the DTD, then build and save
        /// OTHRS.XML; a failed DTD write becomes an IOException with a user message and is not
        /// logged here.
        /// </summary>
        public void CreateManagementFile()
        {
            //ディレクトリを作成
            Directory.CreateDirectory(CurrentPath + "\\" + settings.Team.Name + @"\" + otherFolderName);

            //XMLとそのDTDファイルを作成していく
            string othersPath = CurrentPath + "\\" + settings.Team.Name + @"\" + otherFolderName + @"\";


            //DTDファイルを作成
            try
            {
                using (StreamWriter sw = new StreamWriter(othersPath + dtdName))
                {
                    sw.Write(Properties.Resources.OTHRS05);
                }
            }
            catch (IOException)
            {
                throw new IOException("その他管理項目DTDファイルを作成できませんでした。\nその他管理項目DTDファイルが別のプログラムで使用されている可能性があります。ダウンロードを中断します。");
            }


            //XMLドキュメントの作成
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = new XmlLocalUrlResolver(new Uri(othersPath));

            // xmlを作成
            //xml宣言<>
            XmlDeclaration xDec = xDoc.CreateXmlDeclaration("1.0", "Shift_JIS", null);
            //DOCTYPE
            XmlDocumentType xDocType = xDoc.CreateDocumentType("othrsdata", null, dtdName, null);
            //ルートノード<othrsdata>
            XmlElement root = xDoc.CreateElement("othrsdata");
            root.SetAttribute("DTD_version", "05");

            //要素値
            xDoc.AppendChild(xDec);
            xDoc.AppendChild(xDocType);
            xDoc.AppendChild(root);


            // The file count restarts per directory while serialNumber keeps running: two files in
            // the first directory and one in the second give OT000001, OT000002 and OT000001 with
            // serials 1, 2 and 3.
            foreach (OtherOriginalDirectory oriDir in others)
            {
                int count = 1;
                //要素
                XmlElement othSbFolder = xDoc.CreateElement("サブフォルダ情報");
                // A Number outside 1 to 3599 makes this throw.
                othSbFolder.AppendChild(xDoc.CreateElement("その他サブフォルダ名")).InnerText = GetOtherDirectoryName(oriDir.Number);
                othSbFolder.AppendChild(xDoc.CreateElement("その他サブフォルダ日本語名")).InnerText = oriDir.RootDirectory.ViewName;


                //資料フォルダがある場合のみ
                foreach (Folder folder in oriDir.Folders)
                {
                    // Sorting with File's own comparison, as CreateActionList does, keeps both
                    // orders equal; an empty folder adds no element, yet the subfolder element is
                    // written even if all its folders are empty.
                    List<File> files = folder.GetChildrenFiles();
                    files.Sort();
                    if (files.Count != 0)
                    {
                        //資料名
                        XmlElement othFolder = xDoc.CreateElement("その他資料情報");
                        othFolder.AppendChild(xDoc.CreateElement("資料名")).InnerText = folder.ViewName;
                        foreach (File file in files)
                        {
                            XmlElement othOriFile = xDoc.CreateElement("オリジナルファイル情報");
                            othOriFile.AppendChild(xDoc.CreateElement("シリアル番号")).InnerText = serialNumber.ToString();
                            othOriFile.AppendChild(xDoc.CreateElement("オリジナルファイル名")).InnerText = GetOtherFileName(file, count);
                            othOriFile.AppendChild(xDoc.CreateElement("オリジナルファイル日本語名")).InnerText = BpDownloaderString.EscapeKinsokuChars(file.ViewName, settings.ChangesKinsokuChars);
                            othOriFile.AppendChild(xDoc.CreateElement("オリジナルファイル作成ソフトバージョン情報")).InnerText = BpDownloaderString.GetSoftwareVersion(file.Extension);
                            othOriFile.AppendChild(xDoc.CreateElement("オリジナルファイル内容")).InnerText = BpDownloaderString.EscapeKinsokuChars(file.ViewName, settings.ChangesKinsokuChars);
                            othFolder.AppendChild(othOriFile);

                            count++;
                            serialNumber++;
                        }
                        othSbFolder.AppendChild(othFolder);
                    }
                }

                //ルート要素
                root.AppendChild(othSbFolder);
            }

            //作成したXMLを保存
            xDoc.Save(CurrentPath + "\\" + settings.Team.Name + @"\" + otherFolderName + @"\" + xmlName);
        }

        /// <summary>
        /// 管理項目ファイルを作成してから、呼ぶこと。
        /// </summary>
        /// <returns></returns>
        public List<AbstractAction> CreateActionList()
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            foreach (OtherOriginalDirectory oriDir in others)
            {
                int count = 1;
                foreach (Folder folder in oriDir.Folders)
                {
                    List<File> files = folder.GetChildrenFiles();
                    files.Sort();
                    foreach (var file in files)
                    {
                        // Files go straight into TeamName\DISK01\OTHRS\ORGnnn, and count advances
                        // only for real files, matching the XML.
                        actions.Add(file.ToAction(CurrentPath, settings.Team.Name + @"\" + otherFolderName + @"\" + GetOtherDirectoryName(oriDir.Number), GetOtherFileName(file, count)));
                        count++;
                    }
                }
            }

            return actions;
        }

        /// <summary>
        /// Three digits up to 999; above, a letter from A counts whole hundreds past 1000 and two
        /// digits hold count mod 100, so 1234 gives ORGC34.
        /// </summary>
        public static string GetOtherDirectoryName(int count)
        {
            //異常値チェック
            if (count <= 0 || count > ORG_MAX)
                throw new ArgumentException("番号が不正です.");


            string number;
            //変数に番号を代入
            if (count <= 999)
                number = String.Format("{0:000}", count);
            else
            {
                number = ((char)('A' + (int)Math.Floor((count - 1000) / 100d))).ToString() + String.Format("{0:00}", count % 100);
            }

            return "ORG" + number;
        }

        /// <summary>
        /// Six digits up to 999999; above, a letter counts whole hundred-thousands past 1000000 and
        /// five digits hold count mod 100000, so 1234567 gives OTC34567 plus the upper-cased
        /// extension.
        /// </summary>
        public static string GetOtherFileName(File file, int count)
        {
            //異常値チェック

            if (count <= 0 || count > ORG_FILE_MAX)
                throw new ArgumentException("番号が不正です.");

            string number;
            //変数に番号を代入
            if (count <= 999999)
                number = String.Format("{0:000000}", count);
            else
            {
                number = ((char)('A' + (int)Math.Floor((count - 1000000) / 100000d))).ToString() + String.Format("{0:00000}", count % 100000);
            }

            return "OT" + number + "." + file.Extension.ToUpper();
        }

    }

    /// <summary>
    /// OtherをCompareメソッドで比較します。
    /// </summary>
    public class OtherComparer : IComparer<Folder>, IComparer
    {
        /// <summary>
        /// Ascending Id; equal Ids give 0.
        /// </summary>
        public int Compare(Folder x, Folder y)
        {
            if (x.Id > y.Id)
                return 1;
            else if (x.Id < y.Id)
                return -1;
            else return 0;
        }

        /// <summary>
        /// Non-generic form for sorts of untyped collections; the type checks also reject null, so
        /// a null argument gives ArgumentException.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (!(x is Folder))
                throw new ArgumentException("ソート対象はFolder型でなければなりません。");
            if (!(y is Folder))
                throw new ArgumentException("ソート対象はFolder型でなければなりません。");

            return Compare((Folder)x, (Folder)y);
        }
    }
}
