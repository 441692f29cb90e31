// 代替品 (スタンドイン): 文書サーバーの代わりが応答の元にするデータです.
// data フォルダの XML ファイルを起動時に読み込み, メモリ上に保持します (アップロードはメモリ上だけに反映し, ファイルは書き換えません).
//   server.xml              : 受け付ける認証コードと, ロックまでの失敗回数 (maxMissCount), 範囲の分割幅 (rangeSize)
//   member.xml              : ログインするメンバーと, その事案 (チーム)
//   teams/<事案ID>/cabinets.xml  : 文書 → フォルダ → ファイル
//   teams/<事案ID>/workflows.xml : 申請 → 受付単位 → 登録単位 → 帳票・添付ファイル
//   teams/<事案ID>/denno.xml     : 工事情報と電子納品の項目 (メニュー, フォルダ, ファイル, 書類目録作成ツール)
// 事案のファイルがなければ, その文書は空として扱います.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DocumentServerStub
{
    /// <summary>
    /// 文書サーバーの代わりのデータ一式です.
    /// </summary>
    public class ServerData
    {
        /// <summary>
        /// 受け付ける認証コードです.
        /// </summary>
        public HashSet<string> AuthCodes { get; private set; }

        /// <summary>
        /// この回数だけ失敗した認証コードは, 以後 403 になります.
        /// </summary>
        public int MaxMissCount { get; private set; }

        /// <summary>
        /// リソース範囲の分割幅です. 0 なら分割しません.
        /// </summary>
        public long RangeSize { get; private set; }

        /// <summary>
        /// ログインするメンバーのIDです.
        /// </summary>
        public string MemberId { get; private set; }

        /// <summary>
        /// メンバーの事案です.
        /// </summary>
        public List<TeamData> Teams { get; private set; }

        /// <summary>
        /// data フォルダからデータを読み込みます.
        /// </summary>
        /// <param name="dataDir">data フォルダ</param>
        public static ServerData Load(string dataDir)
        {
            var data = new ServerData();

            XElement server = XDocument.Load(Path.Combine(dataDir, "server.xml")).Root;
            data.AuthCodes = new HashSet<string>(server.Elements("authCode").Select(e => e.Value.Trim()));
            data.MaxMissCount = (int)server.Attribute("maxMissCount");
            data.RangeSize = (long?)server.Attribute("rangeSize") ?? 0;

            XElement member = XDocument.Load(Path.Combine(dataDir, "member.xml")).Root;
            data.MemberId = (string)member.Attribute("id");
            data.Teams = new List<TeamData>();
            foreach (XElement team in member.Elements("team"))
            {
                string teamDir = Path.Combine(dataDir, "teams", (string)team.Attribute("id"));
                data.Teams.Add(new TeamData
                {
                    Id = (int)team.Attribute("id"),
                    Name = (string)team.Attribute("name"),
                    Description = (string)team.Attribute("description") ?? "",
                    Cabinets = LoadOrEmpty(Path.Combine(teamDir, "cabinets.xml"), "cabinets"),
                    Workflows = LoadOrEmpty(Path.Combine(teamDir, "workflows.xml"), "workflows"),
                    Denno = LoadOrEmpty(Path.Combine(teamDir, "denno.xml"), "denno"),
                    UploadedFiles = new Dictionary<string, byte[]>()
                });
            }
            return data;
        }

        private static XElement LoadOrEmpty(string path, string rootName)
        {
            return File.Exists(path) ? XDocument.Load(path).Root : new XElement(rootName);
        }
    }

    /// <summary>
    /// 事案 (チーム) ひとつ分のデータです.
    /// </summary>
    public class TeamData
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// cabinets.xml のルート要素です. アップロードされたファイルはここに file 要素として追加します.
        /// </summary>
        public XElement Cabinets { get; set; }

        public XElement Workflows { get; set; }

        public XElement Denno { get; set; }

        /// <summary>
        /// アップロードされたファイルの中身です (キーはリソースID).
        /// </summary>
        public Dictionary<string, byte[]> UploadedFiles { get; set; }

        /// <summary>
        /// リソースIDからファイルの要素を探します. FC: 文書のファイル, WF: 帳票, WFA: 添付ファイル, DN: 電子納品のファイル.
        /// </summary>
        /// <returns>見つからなければ null</returns>
        public XElement FindFile(string resourceId)
        {
            if (resourceId.StartsWith("FC"))
            {
                return FindById(Cabinets.Descendants("file"), resourceId.Substring(2));
            }
            if (resourceId.StartsWith("WFA"))
            {
                return FindById(Workflows.Descendants("attached"), resourceId.Substring(3));
            }
            if (resourceId.StartsWith("WF"))
            {
                return FindById(Workflows.Descendants("report"), resourceId.Substring(2));
            }
            if (resourceId.StartsWith("DN"))
            {
                return FindById(Denno.Descendants("file"), resourceId.Substring(2));
            }
            return null;
        }

        private static XElement FindById(IEnumerable<XElement> elements, string id)
        {
            return elements.FirstOrDefault(e => (string)e.Attribute("id") == id);
        }
    }
}
