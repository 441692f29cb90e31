/*
 * Team node at the top of the directory tree, built from an XML node or a bare id, which loads its
 * folder structure from the server on demand. CreateTeamFolder drives a status cycle: None or
 * Retry starts a build, Structing makes later callers poll until that build ends, and Structed
 * returns at once. Three events announce start, completion and failure, and LastError keeps the
 * last failure. Ordering uses Priority, then Id; equality and the hash use only Id.
 */
using BpDownloader.Commons;
using BpDownloader.Commons.Request;
using BpDownloader.Models.Denno;
using BpDownloader.Models.DennoTeamSettings;
using BpDownloader.Models.FileSystem.Items;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml;

namespace BpDownloader.Models.FileSystem.Directories
{
    //================================================
    //チームまたはフォルダを表すクラス
    //================================================
    public class Team : GroupingDirectory, IComparable<Team>, IEquatable<Team>
    {
        public int Id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string Description { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public DennoConstructionData DennoConstractionData { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public DennoItemInfo DennoItemInfo { get; set; }
        //===================================================
        //ステータス
        //AP-DOWNLOADER-004-ASSISTTOOL-001
        //===================================================
        [System.Xml.Serialization.XmlIgnore]
        public TeamFolderStatus Status { get; private set; }
        //===================================================
        //最後に発生した例外
        //AP-DOWNLOADER-007-ASSISTTOOL-001
        //===================================================
        [System.Xml.Serialization.XmlIgnore]
        public Exception LastError { get; private set; }

        //データ取得を開始した時に発行するイベント
        public event Action<Team> TeamFolderStructStarted = delegate { };
        //データ取得を完了した時に発行するイベント
        public event Action<Team> TeamFolderStructCompleted = delegate { };
        //データ取得を失敗した時に発行するイベント
        public event Action<Team, Exception> TeamFolderStructFailed = delegate { };

        public Team() { }

        //チームのデフォルト値設定
        public Team(int teamId)
        {
            // A team made from an id alone shows that number as its name and has an empty
            // description.
            this.Id = teamId;
            // TeamId gets the same value as Id, and TeamId is the value passed to the server
            // requests.
            this.TeamId = teamId;
            this.Description = "";
            this.Name = teamId.ToString();
            this.ViewName = teamId.ToString();
            this.DennoConstractionData = null;
            // Status starts at None, so the first CreateTeamFolder call builds the tree.
            this.Status = TeamFolderStatus.None;
        }

        //xmlファイルから取得する場合
        public Team(XmlNode node)
        {
            // The id attribute and the name and description children are required; int.Parse
            // throws on a non-numeric id.
            this.Id = int.Parse(node.Attributes["id"].Value);
            this.TeamId = this.Id;
            this.Name = node["name"].InnerText;
            this.ViewName = node["name"].InnerText;
            this.Description = node["description"].InnerText;
            this.DennoConstractionData = null;
            this.Status = TeamFolderStatus.None;
        }

        //===================================================
        //機能：直下にあるキャビネットを返す.
        //===================================================
        public List<Cabinet> GetCabinets()
        {
            // Filters the direct results of GetChildren by type and keeps their order;
            // GetWorkflows below does the same for Workflow.
            var list = new List<Cabinet>();
            foreach (Item item in GetChildren())
            {
                if (item is Cabinet)
                {
                    list.Add((Cabinet)item);
                }
            }
            return list;
        }

        //===================================================
        //機能：直下にあるワークフローを返す.
        //===================================================
        public List<Workflow> GetWorkflows()
        {
            var list = new List<Workflow>();
            foreach (Item item in GetChildren())
            {
                if (item is Workflow)
                {
                    list.Add((Workflow)item);
                }
            }
            return list;
        }

        //===================================================
        //機能：チームフォルダ作成要求
        //AP-DOWNLOADER-007-ASSISTTOOL-000
        //===================================================
        public async Task CreateTeamFolder(IResourceRequest request)
        {
            //ステータスが未構築またはリトライ
            if (this.Status == TeamFolderStatus.None || this.Status == TeamFolderStatus.Retry)
            {
                //ステータスを構築中にする。
                this.Status = TeamFolderStatus.Structing;
                // The events start with an empty delegate, so Invoke needs no null check even when
                // nobody has subscribed.
                this.TeamFolderStructStarted.Invoke(this);
                //直前の例外をクリア
                this.LastError = null;

                //=============================================================
                //データ取得
                //=============================================================
                List<Directory> folderList = null;
                // Both requests must succeed before any child is added. A failure in either leaves
                // Status at Retry, so the next call builds again.
                try
                {
                    //Dennoデータ取得
                    this.DennoItemInfo = await new HttpResourceRequest().GetDennoFolder(this.TeamId);
                    // DennoItemInfo comes from its own HttpResourceRequest, while the directories
                    // come from the request passed in.
                    folderList = await request.GetDirectories(this.TeamId);

                    //ルートフォルダの直下において同じグループとして分けて、作成する.
                    if (folderList != null && folderList.Count > 0)
                    {
                        // Sort orders the directories through their CompareTo; for Folder items
                        // that means Priority, then Order text, then Id.
                        folderList.Sort();
                        foreach (var folder in folderList)
                        {
                            this.AddChild(folder);
                        }
                    }
                    //ステータスを構築済みにする。
                    this.Status = TeamFolderStatus.Structed;
                    // Completed fires only after every directory has been added and Status is
                    // Structed, so handlers see the full tree.
                    this.TeamFolderStructCompleted.Invoke(this);
                }

                //HTTP通信に失敗した時
                catch (HttpRequestException e)
                {
                    // This catch comes before the general one, so HTTP failures reach the caller
                    // as a new HttpRequestException with the localized text, while LastError keeps
                    // the original exception.
                    BpApplication.Log.Error("チームフォルダの作成に失敗しました。", e);
                    this.Status = TeamFolderStatus.Retry;
                    this.LastError = e;
                    this.TeamFolderStructFailed.Invoke(this, e);
                    // Rethrows with only the localized message.
                    throw new HttpRequestException(Properties.Resources.ServerFileDisable);
                }

                //通信以外で失敗した時
                catch (Exception e)
                {
                    BpApplication.Log.Error("チームフォルダの作成に失敗しました。", e);
                    this.Status = TeamFolderStatus.Retry;
                    this.TeamFolderStructFailed.Invoke(this, e);
                    this.LastError = e;
                    throw e;
                }
            }
            //=============================================================
            //データ取得中
            //=============================================================
            else if (this.Status == TeamFolderStatus.Structing)
            {
                // Polls every 0.5 seconds until the other build leaves Structing. When that build
                // ends in Retry, its error is thrown here too.
                do
                {
                    //0.5秒待機
                    await Task.Delay(500);
                }
                while (this.Status == TeamFolderStatus.Structing);
                if (this.Status == TeamFolderStatus.Retry)
                {
                    // Waiting callers rethrow LastError, the original exception, not the localized
                    // one that the building caller received.
                    throw this.LastError;
                }
            }
        }

        //================================================================
        //機能：フォルダを開いていない時のチームアイコン画像の番号を返す.
        //名称：フォルダを開いていない時のチームアイコン画像の番号を返す.
        //================================================================
        public override int GetTreeViewIconNumber()
        {
            // The same icon index is used whether the team is open or closed.
            return 1;
        }

        //================================================================
        //機能：フォルダを開いている時のチームアイコン画像の番号を返す.
        //名称：フォルダを開いている時のチームアイコン画像の番号を返す.
        //================================================================
        public override int GetTreeViewOpenedIconNumber()
        {
            return 1;
        }

        public bool Equals(Team other)
        {
            // Equality by Id alone matches GetHashCode, so two Team objects with one Id count as
            // the same key in hashed collections.
            return (this.Id == other.Id);
        }

        public override bool Equals(object obj)
        {
            Team other = obj as Team;
            // Any object that is not a Team, null included, is unequal.
            if (other == null)
            {
                return false;
            }
            return Equals(other);
        }


        /// <summary>
        /// Priority 10 is lower than Folder's 1000, so teams sort first.
        /// </summary>
        public override int Priority => 10;

        //==============================================
        //機能：比較を行い、以上の大小を返す.
        //名前：比較を行い、以上の大小を返す.
        //識別子：AP-DOWNLOADER-004-ASSISTTOOL-012
        //==============================================
        public override int CompareTo(object obj)
        {
            // obj must be an Item; anything else, null included, throws ArgumentException instead
            // of being ordered.
            Item item = obj as Item;
            if (item == null)
            {
                throw new System.ArgumentException("比較対象はItem型でなければなりません.");
            }
            // Example: compared with a Folder, Priority 10 against 1000 returns -1 without looking
            // at any Id.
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
                // An Item with the same Priority that is not a Team throws instead of being
                // compared.
                if (!(item is Team))
                {
                    throw new System.ArgumentException("優先度が同一のファイルシステムクラスがあります.優先度はクラスで一意にしてください.");
                }
            }
            return CompareTo((Team)item);
        }

        public int CompareTo(Team other)
        {
            // Returns 0 only for the same Id. This is the same rule as in Folder.
            if (this.Id > other.Id)
            {
                return 1;
            }
            else if (this.Id == other.Id)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        public override int GetHashCode() => Id;
    }
}
