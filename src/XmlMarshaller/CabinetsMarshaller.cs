using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using System.Collections.Generic;
using System.Xml;
using Directory = BpDownloader.Models.FileSystem.Directories.Directory;

namespace BpDownloader.XmlMarshaller
{
    /// <summary>
    /// 文書一覧のXMLを文書 → フォルダ → … → ファイルのツリーに変換するクラスです.
    /// 複数の応答の結合はCabinetPartsが行います.
    /// </summary>
    public class CabinetsMarshaller
    {
        /// <summary>
        /// 変換元のXML文字列です.
        /// </summary>
        private string xml;

        /// <summary>
        /// 変換した要素に設定する事案IDです.
        /// </summary>
        private int teamId;

        /// <summary>
        /// 変換した文書の一覧です.
        /// </summary>
        private List<Cabinet> cabinets;

        /// <summary>
        /// 変換元のXML文字列と事案IDを指定して初期化します.
        /// </summary>
        /// <param name="xml">文書一覧のXML文字列</param>
        /// <param name="teamId">事案ID</param>
        public CabinetsMarshaller(string xml, int teamId)
        {
            this.xml = xml;
            this.teamId = teamId;
            this.cabinets = new List<Cabinet>();
        }

        /// <summary>
        /// XML文字列を文書のツリーに変換します.
        /// XMLが不正な場合はXmlExceptionが発生します.
        /// </summary>
        public void UnMarshal()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(this.xml);

            this.cabinets = new List<Cabinet>();
            foreach (XmlNode cabinetNode in doc.DocumentElement.SelectNodes("cabinet"))
            {
                Cabinet cabinet = new Cabinet(cabinetNode);
                cabinet.TeamId = this.teamId;
                // ファイルはフォルダの中にだけ置かれるので、文書の直下はフォルダのみ読み込む
                AddFolders(cabinet, cabinetNode);
                this.cabinets.Add(cabinet);
            }
        }

        /// <summary>
        /// 変換した文書の一覧を取得します.
        /// </summary>
        /// <returns>文書の一覧</returns>
        public List<Cabinet> GetCabinets()
        {
            return this.cabinets;
        }

        /// <summary>
        /// ノード直下のフォルダを、その配下のフォルダ・ファイルと共に親ディレクトリに追加します.
        /// </summary>
        /// <param name="parent">追加先のディレクトリ</param>
        /// <param name="parentNode">追加先のディレクトリを記すXMLノード</param>
        private void AddFolders(Directory parent, XmlNode parentNode)
        {
            foreach (XmlNode folderNode in parentNode.SelectNodes("folder"))
            {
                Folder folder = new Folder(folderNode);
                folder.TeamId = this.teamId;
                parent.AddChild(folder);

                // 子フォルダを再帰的に追加
                AddFolders(folder, folderNode);

                foreach (XmlNode fileNode in folderNode.SelectNodes("file"))
                {
                    FcFile file = new FcFile(fileNode);
                    file.TeamId = this.teamId;
                    folder.AddChild(file);
                }
            }
        }
    }
}
