/*
 * Turns the team's approved workflow entries into the MEET part of an output disk. The constructor
 * gathers APPROVED entries and sorts them once; CreateManagementFile writes the DTD and MEET.XML,
 * and CreateActionList builds download actions that store each report file and its attachments in
 * the ORG subfolder. Both walk the same list, numbering entries from 1, the report file as group 1
 * and attachments from 2, so every name in the XML matches a file an action writes.
 */
using BpDownloader.Commons;
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Directory = System.IO.Directory;
using File = BpDownloader.Models.FileSystem.Files.File;

namespace BpDownloader.Models.Denno
{
    public class DennoMeet
    {
        /// <summary>
        /// Relative to CurrentPath and the team name, giving CurrentPath\TeamName\DISK01\MEET.
        /// </summary>
        private const string meetFolderName = @"DISK01\MEET";
        private const string originalFileFolderName = "ORG";
        private const string xmlName = "MEET.XML";
        private const string dtdName = "MEET05.DTD";

        /// <summary>
        /// Largest entry number GetMeetFileName can encode: 1 to 9999 use four digits, then 26
        /// letters of 1000 each cover 10000 to 35999, ending at Z999.
        /// </summary>
        public const int NUMBER_MAX = 35999;
        /// <summary>
        /// Largest group number: 1 to 99 use two digits, then 26 letters of 10 each cover 100 to
        /// 359, ending at Z9.
        /// </summary>
        public const int GROUP_NUMBER_MAX = 359;


        public string CurrentPath { get; private set; }
        private DennoSettings settings;

        /// <summary>
        /// 打合せ簿
        /// </summary>
        private List<WfEntry> wfEntries;


        /// <summary>
        /// Workflows are read only here, so an entry approved after construction is not seen; the
        /// sort fixes the numbers both later methods use.
        /// </summary>
        public DennoMeet(string currentPath, DennoSettings settings)
        {
            CurrentPath = currentPath;
            this.settings = settings;

            wfEntries = new List<WfEntry>();

            //工事用のワークフローをWfEntryのリストにする
            foreach (Workflow workFlow in settings.Team.GetWorkflows())
            {
                //保管用が管理に向いていないので、WfEntriesを使います。
                foreach (WfEntry wfEntry in workFlow.GetWorkflowEntries())
                {
                    //取得したWfEntryが完了している場合、リストに加える。
                    if (wfEntry.State == WorkflowState.APPROVED)
                        wfEntries.Add(wfEntry);
                }
            }

            //IDの小さい順に並び変える
            wfEntries.Sort(new MeetComparer());
        }

        /// <summary>
        /// True when at least one approved entry was found; with none, CreateManagementFile would
        /// still write a MEET.XML with an empty root.
        /// </summary>
        public bool Exists()
        {
            return (wfEntries.Count != 0);
        }

        /// <summary>
        /// Creates the folder if needed, writes the DTD, then builds and saves MEET.XML. An
        /// IOException on the DTD is logged and replaced by one with a user-facing message, ending
        /// the call before any XML is built; other exceptions pass through.
        /// </summary>
        public void CreateManagementFile()
        {
            //ディレクトリを作成
            Directory.CreateDirectory(CurrentPath + "\\" + settings.Team.Name + @"\" + meetFolderName);

            //XMLとそのDTDファイルを作成していく
            string meetPath = CurrentPath + "\\" + settings.Team.Name + @"\" + meetFolderName + @"\";


            //DTDファイルを作成
            try
            {
                using (StreamWriter sw = new StreamWriter(meetPath + dtdName))
                {
                    sw.Write(Properties.Resources.MEET05);
                }
            }
            catch (IOException ex)
            {
                BpApplication.Log.Error("打合せ簿管理項目DTDファイルを作成できませんでした。", ex);
                // The original exception is only logged; the new one does not carry it as an inner
                // exception.
                throw new IOException("打合せ簿管理項目DTDファイルを作成できませんでした。\n打合せ簿管理項目DTDファイルが別のプログラムで使用されている可能性があります。ダウンロードを中断します。");
            }

            //XMLドキュメントの作成
            XmlDocument xDoc = new XmlDocument();
            // Must be set before CreateDocumentType, which parses the DTD it names to fill its
            // entity and notation lists; this resolver makes the bare file name resolve inside
            // meetPath, where the DTD was just written.
            xDoc.XmlResolver = new XmlLocalUrlResolver(new Uri(meetPath));

            // xmlを作成
            //xml宣言<>
            XmlDeclaration xDec = xDoc.CreateXmlDeclaration("1.0", "Shift_JIS", null);
            //DOCTYPE
            XmlDocumentType xDocType = xDoc.CreateDocumentType("meetdata", null, dtdName, null);
            //ルートノード<meetdata>
            XmlElement root = xDoc.CreateElement("meetdata");
            root.SetAttribute("DTD_version", "05");


            //要素値
            xDoc.AppendChild(xDec);
            xDoc.AppendChild(xDocType);
            // XML needs this order: declaration, then document type, then the single root element.
            xDoc.AppendChild(root);

            // Entry number, counted from 1 in the same order as CreateActionList; a 36000th entry
            // makes GetMeetFileName throw.
            int count = 1;
            foreach (WfEntry wfEntry in wfEntries)
            {

                //要素
                XmlElement meetElement = xDoc.CreateElement("打合せ簿情報");
                meetElement.AppendChild(xDoc.CreateElement("シリアル番号")).InnerText = count.ToString();
                meetElement.AppendChild(xDoc.CreateElement("工事帳票種類")).InnerText = wfEntry.DennoFormType;
                meetElement.AppendChild(xDoc.CreateElement("打合せ簿種類")).InnerText = wfEntry.MeetType;
                //要素値の不正文字差し替えメソッド
                meetElement.AppendChild(xDoc.CreateElement("打合せ簿名称")).InnerText = BpDownloaderString.EscapeKinsokuChars(wfEntry.ViewName, settings.ChangesKinsokuChars);
                meetElement.AppendChild(xDoc.CreateElement("管理区分")).InnerText = wfEntry.ManagementKind;
                meetElement.AppendChild(xDoc.CreateElement("作成者")).InnerText = BpDownloaderString.EscapeKinsokuChars(wfEntry.Creator, settings.ChangesKinsokuChars);
                meetElement.AppendChild(xDoc.CreateElement("提出先")).InnerText = wfEntry.Submission;
                meetElement.AppendChild(xDoc.CreateElement("発行日付")).InnerText = wfEntry.SubmitDate;
                meetElement.AppendChild(xDoc.CreateElement("受理日付")).InnerText = wfEntry.AcceptDate;
                meetElement.AppendChild(xDoc.CreateElement("完了日付")).InnerText = wfEntry.CompleteDate;

                //オリジナルファイル情報一件目用
                XmlNode origiDataNode = xDoc.CreateElement("オリジナルファイル情報");
                WfReportFile original = wfEntry.GetWorkflowReportFile();
                // The report file is always group 1; for entry 3 and a pdf file this gives
                // M0003_01.PDF.
                origiDataNode.AppendChild(xDoc.CreateElement("打合せ簿オリジナルファイル名")).InnerText = GetMeetFileName(original, count, 1);


                origiDataNode.AppendChild(xDoc.CreateElement("打合せ簿オリジナルファイル日本語名")).InnerText = BpDownloaderString.EscapeKinsokuChars(original.ViewName, settings.ChangesKinsokuChars);
                //繰り返し可能な工種区分要素
                XmlElement meetGroup = xDoc.CreateElement("工種区分");
                // The three work-type children are written empty; only the structure is emitted.
                meetGroup.AppendChild(xDoc.CreateElement("工種"));
                meetGroup.AppendChild(xDoc.CreateElement("種別"));
                meetGroup.AppendChild(xDoc.CreateElement("細別"));
                origiDataNode.AppendChild(meetGroup);

                // Version text is requested for PDF here, while attachments below pass their own
                // extension.
                origiDataNode.AppendChild(xDoc.CreateElement("打合せ簿オリジナルファイル作成ソフトバージョン情報")).InnerText = BpDownloaderString.GetSoftwareVersion(@"PDF"); 
                origiDataNode.AppendChild(xDoc.CreateElement("オリジナルファイル内容")).InnerText = BpDownloaderString.EscapeKinsokuChars(wfEntry.ViewName, settings.ChangesKinsokuChars);

                meetElement.AppendChild(origiDataNode);

                //オリジナルファイル情報２件目以降
                int countGroup = 2;
                // Attachments take groups 2 upward in the order returned, so entry 3's second
                // attachment becomes M0003_03; a 359th attachment exceeds GROUP_NUMBER_MAX and
                // throws.
                foreach (WfAttachedFile file in wfEntry.GetWorkflowAttachedFiles())
                {
                    origiDataNode = xDoc.CreateElement("オリジナルファイル情報");

                    origiDataNode.AppendChild(xDoc.CreateElement("打合せ簿オリジナルファイル名")).InnerText = GetMeetFileName(file, count, countGroup);
                    origiDataNode.AppendChild(xDoc.CreateElement("打合せ簿オリジナルファイル日本語名")).InnerText = BpDownloaderString.EscapeKinsokuChars(file.ViewName, settings.ChangesKinsokuChars);

                    //再掲
                    meetGroup = xDoc.CreateElement("工種区分");
                    meetGroup.AppendChild(xDoc.CreateElement("工種"));
                    meetGroup.AppendChild(xDoc.CreateElement("種別"));
                    meetGroup.AppendChild(xDoc.CreateElement("細別"));
                    origiDataNode.AppendChild(meetGroup);

                    origiDataNode.AppendChild(xDoc.CreateElement("打合せ簿オリジナルファイル作成ソフトバージョン情報")).InnerText = BpDownloaderString.GetSoftwareVersion(file.Extension);
                    origiDataNode.AppendChild(xDoc.CreateElement("オリジナルファイル内容")).InnerText = BpDownloaderString.EscapeKinsokuChars(wfEntry.ViewName, settings.ChangesKinsokuChars);

                    meetElement.AppendChild(origiDataNode);

                    countGroup++;
                }

                root.AppendChild(meetElement);
                count++;
            }

            // Save overwrites any existing MEET.XML and encodes it as the Shift_JIS named in the
            // declaration.
            xDoc.Save(CurrentPath + "\\" + settings.Team.Name + @"\" + meetFolderName + "\\" + xmlName);
        }

        /// <summary>
        /// 管理項目ファイルを作成してから、呼ぶこと。
        /// </summary>
        /// <returns></returns>
        public List<AbstractAction> CreateActionList()
        {
            // Repeats the numbering of CreateManagementFile; each action gets CurrentPath, the
            // relative folder TeamName\DISK01\MEET\ORG and the generated name.
            List<AbstractAction> actions = new List<AbstractAction>();
            int count = 1;
            foreach (WfEntry wfEntry in wfEntries)
            {
                WfReportFile original = wfEntry.GetWorkflowReportFile();
                List<WfAttachedFile> attachedFiles = wfEntry.GetWorkflowAttachedFiles();

                actions.Add(original.ToAction(CurrentPath, settings.Team.Name + @"\" + meetFolderName + "\\" + originalFileFolderName, GetMeetFileName(original, count, 1)));
                int countGroup = 2;
                foreach (WfAttachedFile file in attachedFiles)
                {
                    actions.Add(file.ToAction(CurrentPath, settings.Team.Name + "\\" + meetFolderName + "\\" + originalFileFolderName, GetMeetFileName(file, count, countGroup)));
                    countGroup++;
                }
                count++;
            }

            return actions;
        }

        /// <summary>
        /// Up to 9999 the entry part is four digits; above that, a letter from A counts whole
        /// thousands past 10000 and three digits hold count mod 1000, so 12345 gives C345. The
        /// group part works alike with 99, 100 and tens, so 123 gives C3, and a pdf becomes
        /// MC345_C3.PDF. Zero, negatives and values past the maximums throw ArgumentException.
        /// </summary>
        public static string GetMeetFileName(File file, int count, int groupCount)
        {
            //異常値チェック
            if (count <= 0 || count > NUMBER_MAX || groupCount <= 0 || groupCount > GROUP_NUMBER_MAX)
                throw new ArgumentException("番号が不正です.");

            string number, group;
            //変数に番号を代入
            if (count <= 9999)
                number = String.Format("{0:0000}", count);
            else
            {
                char digit = (char)('A' + (int)Math.Floor((count - 10000) / 1000d));
                number = digit.ToString() + String.Format("{0:000}", count % 1000);
            }

            if (groupCount <= 99)
                group = String.Format("{0:00}", groupCount);
            else
            {
                group = ((char)('A' + (int)Math.Floor((groupCount - 100) / 10d))).ToString() + String.Format("{0:0}", groupCount % 10);
            }
            return "M" + number + "_" + group + "." + file.Extension.ToUpper();
        }
    }
}
