/*
 * Fixed sample server responses go through the three marshallers, and the tests check the object
 * trees they build. Every marshaller is used in the same order: construct it with the XML (for
 * cabinets and workflows, also a team id), call UnMarshal, then read the result through a getter.
 * The two helpers wrap that order with team id 10. The tests check parent links, that the team id
 * reaches every item, that files with the same name both survive, that CabinetParts.Merge joins
 * two responses into one tree, and that malformed XML surfaces as XmlException.
 */
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using BpDownloader.Models.FileSystem.Items;
using BpDownloader.Models.FileSystem.Parts;
using BpDownloader.Models.Members;
using BpDownloader.XmlMarshaller;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Xunit;

namespace BpDownloader.Tests
{
    /// <summary>
    /// MemberMarshaller / CabinetsMarshaller / WorkflowsMarshaller のテストです (文書はサーバーの応答の例).
    /// </summary>
    public class MarshallerTests
    {
        /// <summary>
        /// One member with one team. The test reads only the ids and the team name, so the
        /// description is never checked.
        /// </summary>
        private const string MemberXml =
            "<member id=\"1001\"><availableTeams>" +
            "<team id=\"10\"><name>Team10</name><description>Bridge repair</description></team>" +
            "</availableTeams></member>";

        /// <summary>
        /// One cabinet, folder and file. The cabinet id 2 and folder id 5 match NestedCabinetsXml,
        /// so merging both responses has to land in the same cabinet and folder.
        /// </summary>
        private const string CabinetsXml =
            "<cabinets><cabinet id=\"2\"><name>Drawings</name><order>1</order>" +
            "<folder id=\"5\"><name>Plans</name><order>001</order><color>GREEN</color>" +
            "<file id=\"77\"><resourceId>FC77</resourceId><name>plan.pdf</name><fileDate>2024-04-01T09:30:00</fileDate><fileSize>123456</fileSize></file>" +
            "</folder></cabinet></cabinets>";

        // 入れ子のフォルダと同名ファイル 2 つ
        private const string NestedCabinetsXml =
            "<cabinets><cabinet id=\"2\"><name>Drawings</name>" +
            "<folder id=\"5\"><name>Plans</name><order>001</order><color>GREEN</color>" +
            "<folder id=\"6\"><name>Old</name><order>002</order><color>RED</color>" +
            "<file id=\"80\"><resourceId>FC80</resourceId><name>a.pdf</name><fileDate>2024-04-01T09:30:00</fileDate><fileSize>10</fileSize></file>" +
            "<file id=\"81\"><resourceId>FC81</resourceId><name>a.pdf</name><fileDate>2024-04-01T09:30:00</fileDate><fileSize>20</fileSize></file>" +
            "</folder></folder></cabinet></cabinets>";

        /// <summary>
        /// One entry with one report file and one attached file. The report file id equals the
        /// entry id 300, and the attached file's WorkflowId is expected to be 300 as well, taken
        /// from its entry rather than from its own id 3001.
        /// </summary>
        private const string WorkflowsXml =
            "<workflows><workflow id=\"3\"><name>Meetings</name><order>1</order>" +
            "<wfMaster id=\"30\"><name>Consultation</name><order>1</order>" +
            "<wfEntry id=\"300\"><name>Consultation 1</name><creator>Sato</creator><updateDate>2024-04-02T10:00:00</updateDate>" +
            "<submitDate>2024-04-01</submitDate><acceptDate>2024-04-02</acceptDate><completeDate>2024-04-02</completeDate><state>APPROVED</state>" +
            "<reportFile id=\"300\"><resourceId>WF300</resourceId><filename>Consultation 1.pdf</filename><updateDate>2024-04-02T10:00:00</updateDate><size>20480</size></reportFile>" +
            "<attachedFile id=\"3001\"><resourceId>WFA3001</resourceId><filename>photo.jpg</filename><updateDate>2024-04-01T15:00:00</updateDate><size>102400</size></attachedFile>" +
            "</wfEntry></wfMaster></workflow></workflows>";

        /// <summary>
        /// Team id 10 is passed here, and the nested tests assert that every built item carries it.
        /// </summary>
        private static List<Cabinet> UnMarshalCabinets(string xml)
        {
            CabinetsMarshaller marshaller = new CabinetsMarshaller(xml, 10);
            marshaller.UnMarshal();
            return marshaller.GetCabinets();
        }

        private static List<Workflow> UnMarshalWorkflows(string xml)
        {
            WorkflowsMarshaller marshaller = new WorkflowsMarshaller(xml, 10);
            marshaller.UnMarshal();
            return marshaller.GetWorkflows();
        }

        // ---- メンバー ----

        [Fact]
        public void MemberIsReadWithItsTeams()
        {
            MemberMarshaller marshaller = new MemberMarshaller(MemberXml);
            marshaller.UnMarshal();
            Member member = marshaller.GetMember();

            Assert.Equal(1001, member.Id);
            Team team = Assert.Single(member.Teams);
            Assert.Equal(10, team.TeamId);
            Assert.Equal("Team10", team.Name);
        }

        [Fact]
        public void BrokenXmlThrowsXmlException()
        {
            // 画面はXmlExceptionでXML解析エラーの表示を選ぶ
            Assert.Throws<XmlException>(() => new MemberMarshaller("<member id=\"1\">").UnMarshal());
            // Each root element is left unclosed, so the parser throws rather than returning an
            // empty list.
            Assert.Throws<XmlException>(() => UnMarshalCabinets("<cabinets>"));
            Assert.Throws<XmlException>(() => UnMarshalWorkflows("<workflows>"));
        }

        // ---- 文書 ----

        [Fact]
        public void CabinetExampleBuildsCabinetFolderFile()
        {
            Cabinet cabinet = Assert.Single(UnMarshalCabinets(CabinetsXml));
            // Name holds the cabinet id as text and ViewName holds the <name> element. Paths are
            // built from Name, which is why the path checked below starts with "2".
            Assert.Equal("2", cabinet.Name);
            Assert.Equal("Drawings", cabinet.ViewName);

            Folder folder = Assert.IsType<Folder>(Assert.Single(cabinet.GetChildren()));
            Assert.Same(cabinet, folder.Parent);
            Assert.Equal(FolderColor.GREEN, folder.Color);

            // The file hangs under the folder, not directly under the cabinet.
            FcFile file = Assert.IsType<FcFile>(Assert.Single(folder.GetChildren()));
            Assert.Same(folder, file.Parent);
            Assert.Equal("FC77", file.ResourceId);
            Assert.Equal(123456, file.FileSize);
        }

        [Fact]
        public void NestedFoldersKeepParentsTeamIdAndSameNameFiles()
        {
            Cabinet cabinet = Assert.Single(UnMarshalCabinets(NestedCabinetsXml));
            List<Item> items = cabinet.GetChildrenRecursive();
            // The four items are the folders Plans and Old and the files 80 and 81. The cabinet
            // itself is not in the list, so it is concatenated for the team id check.
            Assert.Equal(4, items.Count);
            Assert.All(items.Concat(new Item[] { cabinet }), item => Assert.Equal(10, item.TeamId));

            Folder plans = Assert.IsType<Folder>(Assert.Single(cabinet.GetChildren()));
            Folder old = Assert.Single(plans.GetFolders());
            Assert.Same(plans, old.Parent);
            // Plans has no file of its own; both files belong only to Old.
            Assert.Empty(plans.GetFcFiles());

            // 同名のファイルはまとめずに両方残す (改名は後でFolder.RenameDistinctChildrenが行う)
            List<FcFile> files = old.GetFcFiles();
            // The files keep document order, 80 then 81. Both are named a.pdf, so neither was
            // dropped as a duplicate.
            Assert.Equal(new long[] { 80, 81 }, files.Select(f => f.Id));
            Assert.All(files, f => Assert.Same(old, f.Parent));
            // The path joins the cabinet Name, the folder view names and the file name with
            // backslashes.
            Assert.Equal(@"2\Plans\Old\a.pdf", files[0].GetPath());
        }

        [Fact]
        public void SecondResponseMergesIntoFirstTree()
        {
            // 呼び出し側(CabinetParts.Merge)は親をたどって既存のフォルダに枝を付ける
            CabinetParts parts = new CabinetParts();
            // The first response gives Plans containing plan.pdf. The second gives Plans again,
            // now holding Old with two files. After the merge Plans must appear only once, still
            // hold plan.pdf (one file), and hold Old with two files.
            parts.Merge(UnMarshalCabinets(CabinetsXml));
            parts.Merge(UnMarshalCabinets(NestedCabinetsXml));

            Cabinet cabinet = Assert.Single(parts.Cabinets);
            Folder plans = Assert.IsType<Folder>(Assert.Single(cabinet.GetChildren()));
            Assert.Single(plans.GetFcFiles());
            Folder old = Assert.Single(plans.GetFolders());
            // Old now points to the Plans that came from the first tree, so the branch was
            // re-attached rather than copied with its old parent.
            Assert.Same(plans, old.Parent);
            Assert.Equal(2, old.GetFcFiles().Count);
        }

        // ---- 申請 ----

        [Fact]
        public void WorkflowExampleBuildsWorkflowMasterEntryFiles()
        {
            Workflow workflow = Assert.Single(UnMarshalWorkflows(WorkflowsXml));
            Assert.Equal("Meetings", workflow.ViewName);
            // The team id passed to the marshaller reaches the workflow itself and every item
            // below it.
            Assert.All(workflow.GetChildrenRecursive().Concat(new Item[] { workflow }), item => Assert.Equal(10, item.TeamId));

            WfMaster master = Assert.Single(workflow.GetWorkflowMasters());
            Assert.Same(workflow, master.Parent);
            WfEntry entry = Assert.Single(master.GetWorkflowEntries());
            Assert.Same(master, entry.Parent);
            // The state text APPROVED is parsed into the enum.
            Assert.Equal(WorkflowState.APPROVED, entry.State);

            // An entry has a single report file, returned as one object rather than as a list.
            WfReportFile report = entry.GetWorkflowReportFile();
            Assert.Equal("WF300", report.ResourceId);
            Assert.Same(entry, report.GetParentWorkflowEntry());

            WfAttachedFile attached = Assert.Single(entry.GetWorkflowAttachedFiles());
            Assert.Equal("WFA3001", attached.ResourceId);
            // The expected 300 is the parent entry's id, not the attached file's id 3001.
            Assert.Equal(300, attached.WorkflowId);
            Assert.Same(entry, attached.GetParentWorkflowEntry());
        }
    }
}
