using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using System.Collections.Generic;
using System.Xml;

namespace BpDownloader.XmlMarshaller
{
    /// <summary>
    /// 申請一覧のXMLを申請 → 受付単位 → 登録単位 → 帳票・添付ファイルのツリーに変換するクラスです.
    /// 複数の応答の結合はWorkflowPartsが行います.
    /// </summary>
    public class WorkflowsMarshaller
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
        /// 変換した申請の一覧です.
        /// </summary>
        private List<Workflow> workflows;

        /// <summary>
        /// 変換元のXML文字列と事案IDを指定して初期化します.
        /// </summary>
        /// <param name="xml">申請一覧のXML文字列</param>
        /// <param name="teamId">事案ID</param>
        public WorkflowsMarshaller(string xml, int teamId)
        {
            this.xml = xml;
            this.teamId = teamId;
            this.workflows = new List<Workflow>();
        }

        /// <summary>
        /// XML文字列を申請のツリーに変換します.
        /// XMLが不正な場合はXmlExceptionが発生します.
        /// </summary>
        public void UnMarshal()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(this.xml);

            this.workflows = new List<Workflow>();
            foreach (XmlNode workflowNode in doc.DocumentElement.SelectNodes("workflow"))
            {
                Workflow workflow = new Workflow(workflowNode);
                workflow.TeamId = this.teamId;

                foreach (XmlNode masterNode in workflowNode.SelectNodes("wfMaster"))
                {
                    WfMaster master = new WfMaster(masterNode);
                    master.TeamId = this.teamId;
                    workflow.AddChild(master);

                    foreach (XmlNode entryNode in masterNode.SelectNodes("wfEntry"))
                    {
                        master.AddChild(CreateEntry(entryNode));
                    }
                }
                this.workflows.Add(workflow);
            }
        }

        /// <summary>
        /// 変換した申請の一覧を取得します.
        /// </summary>
        /// <returns>申請の一覧</returns>
        public List<Workflow> GetWorkflows()
        {
            return this.workflows;
        }

        /// <summary>
        /// 登録単位を帳票・添付ファイルと共に作成します.
        /// </summary>
        /// <param name="entryNode">登録単位を記すXMLノード</param>
        /// <returns>登録単位</returns>
        private WfEntry CreateEntry(XmlNode entryNode)
        {
            WfEntry entry = new WfEntry(entryNode);
            entry.TeamId = this.teamId;

            foreach (XmlNode reportNode in entryNode.SelectNodes("reportFile"))
            {
                WfReportFile report = new WfReportFile(reportNode);
                report.TeamId = this.teamId;
                entry.AddChild(report);
            }
            foreach (XmlNode attachedNode in entryNode.SelectNodes("attachedFile"))
            {
                // 添付ファイルは登録単位のIDを申請IDとして持つ
                WfAttachedFile attached = new WfAttachedFile(attachedNode, entry.Id);
                attached.TeamId = this.teamId;
                entry.AddChild(attached);
            }
            return entry;
        }
    }
}
