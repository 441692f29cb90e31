/*
 * Fetches the logged-in member, the team's downloadable file tree and electronic-delivery data
 * from the server as XML, and writes downloaded files under a chosen folder. Each call builds its
 * URL from BpApplication.Protocol and ServerName and goes through GetResponseXmlString or
 * GetResponseStream, which throw HttpRequestException on a non-success status. GetDirectories asks
 * which resource ranges the team may download and fetches each range in turn. It then merges
 * cabinets and workflows into directory trees and renames children so names within a folder do not
 * collide. Local file paths pass through ResolveLocalPath before anything is written.
 */
using BpDownloader.Models.Denno;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using BpDownloader.Models.DennoTeamSettings;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Items;
using BpDownloader.Models.FileSystem.Parts;
using BpDownloader.Models.Members;
using BpDownloader.Models.ResourceRanges;
using BpDownloader.XmlMarshaller;
using Directory = BpDownloader.Models.FileSystem.Directories.Directory;

namespace BpDownloader.Commons.Request
{
    public class HttpResourceRequest : IResourceRequest
    {
        /// <summary>
        /// In seconds, re-read from the settings file on each access, with 600 as the fallback for
        /// negative or non-numeric values; the constructors read it once.
        /// </summary>
        int TIMEOUT
        {
            get
            {
                return Settings.GetPropertyToInt("User", "RequestTimeout", int.Parse(Settings.DEFAULT_REQUEST_TIMEOUT));
            }
        }

        private HttpClient client;
        /// <summary>
        /// Only the parameterless constructor assigns this. DeleteCookies reads it, so it needs an
        /// instance built that way.
        /// </summary>
        private HttpClientHandler handler;

        public HttpResourceRequest()
        {
            handler = new HttpClientHandler();

            handler.CookieContainer = BpApplication.CookieContainer;

            // This setting is process-wide and enables TLS 1.0, 1.1 and 1.2. It therefore also
            // governs other ServicePointManager-based connections, such as WebClient downloads.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            if (BpApplication.WebProxy != null)
            {
                handler.Proxy = BpApplication.WebProxy;
            }

            this.client = new HttpClient(handler);
            // Asks for XML, the format every parser below expects.
            this.client.DefaultRequestHeaders.Add("Accept", "application/xml");
            this.client.DefaultRequestHeaders.Add("User-Agent", BpApplication.UserAgent);

            client.Timeout = TimeSpan.FromMilliseconds(TIMEOUT * 1000);
        }

        /// <summary>
        /// Testクラスで使用します。
        /// HttpClientを擬装するのに必要なコンストラクタです。
        /// </summary>
        /// <param name="testclient"></param>
        public HttpResourceRequest(HttpClient testclient)
        {
            // The given client is used as is, so its own handler decides cookies and proxy; the
            // headers and timeout are still applied here.
            this.client = testclient;
            this.client.DefaultRequestHeaders.Add("Accept", "application/xml");
            this.client.DefaultRequestHeaders.Add("User-Agent", BpApplication.UserAgent);

            client.Timeout = TimeSpan.FromMilliseconds(TIMEOUT * 1000);
        }

        public void DeleteCookies()
        {
            // The container is BpApplication's shared one, so expiring these cookies also affects
            // the authorize client. Cookies are looked up for the https URI of the default host
            // name.
            var currentCookies = handler.CookieContainer.GetCookies(new Uri("https://" + PropertiesOfSystemType.DEFAULT_HOSTNAME)).Cast<Cookie>().ToList();
            // A cookie marked expired is no longer sent from the container.
            currentCookies.ForEach(c => c.Expired = true);
        }

        public async Task<Member> GetMember()
        {
            string url = BpApplication.Protocol + "://" + BpApplication.ServerName + "/auth/members/current";
            Uri uri = new Uri(url);
            string response = await GetResponseXmlString(uri);
            MemberMarshaller marshaller = new MemberMarshaller(response);

            // UnMarshal parses the XML first, and GetMember then returns the parsed result.
            marshaller.UnMarshal();

            return marshaller.GetMember();
        }

        public async Task<List<Directory>> GetDirectories(int teamId)
        {
            // Delegates to GetDownloadList, which also makes child names distinct.
            return await GetDownloadList(teamId);
        }

        public async Task<DennoConstructionData> GetConstactionData(int teamId)
        {
            string url = BpApplication.Protocol + "://" + BpApplication.ServerName + "/auth/dnno/constructions?tm_code=" + teamId;
            Uri uri = new Uri(url);

            string response = await GetResponseXmlString(uri);

            XmlSerializer serializer = new XmlSerializer(typeof(DennoConstructionData));

            // XmlSerializer maps the body onto DennoConstructionData; a body that does not fit its
            // shape throws InvalidOperationException.
            return (DennoConstructionData)serializer.Deserialize(new StringReader(response));
        }

        public async Task<DennoItemInfo> GetDennoFolder(int teamId)
        {
            string url = BpApplication.Protocol + "://" + BpApplication.ServerName + "/auth/downloader/dennoFolders?tm_code=" + teamId;
            Uri uri = new Uri(url);

            string response = await GetResponseXmlString(uri);

            XmlSerializer serializer = new XmlSerializer(typeof(DennoItemInfo));

            return (DennoItemInfo)serializer.Deserialize(new StringReader(response));
        }

        public async Task<DennoFileInfo> GetDennoFileFolder(int teamId, string itemId, string folderName)
        {
            // folderName and itemId are percent-encoded, so characters such as & # + stay part of
            // the value.
            string url = BpApplication.Protocol + "://" + BpApplication.ServerName + "/auth/downloader/dennoFiles?tm_code=" + teamId + "&itm_code=" + Uri.EscapeDataString(itemId) + "&folderName=" + Uri.EscapeDataString(folderName);
            Uri uri = new Uri(url);

            string response = await GetResponseXmlString(uri);

            XmlSerializer serializer = new XmlSerializer(typeof(DennoFileInfo));

            return (DennoFileInfo)serializer.Deserialize(new StringReader(response));
        }

        public async Task GetDennoFile(DennoFcFile dennoFcFile, string filePath)
        {
            // dennoFcFile.Uri is a server path appended directly after the host name.
            string url = BpApplication.Protocol + "://" + BpApplication.ServerName + dennoFcFile.Uri;
            Uri uri = new Uri(url);

            // The file lands at filePath\Folder\Name. That folder must already exist, because
            // FileStream creates the file but not its directories.
            await GetResponseStream(uri, ResolveLocalPath(filePath, dennoFcFile.Folder + @"\" + dennoFcFile.Name));
        }

        public async Task GetIndexTool(int teamId, DennoItem dennoItem, string filePath, string filelistXlsName)
        {
            string url = BpApplication.Protocol + "://" + BpApplication.ServerName + "/auth/denno/indexTools?tm_code=" + teamId + "&itm_code=" + Uri.EscapeDataString(dennoItem.ItemCode);
            Uri uri = new Uri(url);

            // The file name wraps the master name in full-width parentheses: "list" and master "A"
            // give "list（A）.xls".
            await GetResponseStream(uri, ResolveLocalPath(filePath, filelistXlsName + "（" + dennoItem.DennoMaster.MasterName + "）.xls"));
        }

        /// <summary>
        /// 保存先フォルダ配下のパスを組み立てます。
        /// </summary>
        /// <param name="basePath"></param>
        /// <param name="relativePath"></param>
        /// <returns></returns>
        private static string ResolveLocalPath(string basePath, string relativePath)
        {
            // The trailing backslash makes the prefix test match whole folder names. Base "C:\Dl"
            // becomes "C:\Dl\", so "C:\Dl2\x" does not count as inside it.
            string baseFull = Path.GetFullPath(basePath + @"\");
            // GetFullPath collapses ".." segments. With base "C:\Dl", the relative path "..\x.txt"
            // resolves to "C:\x.txt", fails the prefix test and throws IOException before any file
            // is opened.
            string full = Path.GetFullPath(basePath + @"\" + relativePath);
            if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("保存先フォルダの外を指すパスです。");
            }
            return full;
        }

        public void RequestCancel()
        {
            // Cancels every request still in flight on this client, and their awaiting callers
            // receive a cancellation exception. The client stays usable for new requests.
            this.client.CancelPendingRequests();
        }

        /// <summary>
        /// HttpGetを行う
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        private async Task<string> GetResponseXmlString(Uri uri)
        {
            string content = "";
            // GetAsync buffers the whole body before returning, so the timeout covers the download
            // as well as the headers; the response is disposed once the body is read.
            using (HttpResponseMessage response = await client.GetAsync(uri))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException("正常なレスポンスではありません。");
                }
                // The text is decoded with the charset the response declares, where it declares
                // one.
                content = await response.Content.ReadAsStringAsync();
            }
            return content;
        }

        /// <summary>
        /// HttpGetを行う
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        private async Task GetResponseStream(Uri uri, string filePath)
        {
            using (HttpResponseMessage response = await client.GetAsync(uri))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException("正常なレスポンスではありません。");
                }
                // The whole file is held in memory, and the target is created only after the
                // download succeeds, so a failed request leaves no partial file.
                byte[] content = await response.Content.ReadAsByteArrayAsync();
                // FileMode.Create replaces an existing file of the same name.
                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(content, 0, content.Length);
                }
            }
        }

        /// <summary>
        /// ダウンロード一覧を取得します
        /// </summary>
        /// <returns>Directories</returns>
        private async Task<List<Directory>> GetDownloadList(int teamId)
        {
            List<Directory> directories = new List<Directory>();
            CabinetParts cabinetParts = new CabinetParts();
            WorkflowParts workflowParts = new WorkflowParts();

            //ダウンロード可能なリソース一覧の取得
            string url = BpApplication.Protocol + "://" + BpApplication.ServerName + "/auth/downloader/resourceRange?tm_code=" + teamId;
            Uri uri = new Uri(url);
            string response = await GetResponseXmlString(uri);
            XmlSerializer serializer = new XmlSerializer(typeof(DownloadList));
            // DownloadList holds the ranges the team may download, and each range supplies its own
            // resource URI.
            DownloadList downloadList = (DownloadList)serializer.Deserialize(new StringReader(response));
            foreach (ResourceRange range in downloadList.ResourceRanges)
            {
                // Ranges are fetched one after another, and one failing request aborts the whole
                // list.
                string xml = await GetResponseXmlString(range.GetResourcesUri(teamId));

                // fcFile and fcFolder ranges both feed the cabinet trees, and wfEntry feeds the
                // workflow trees; any other resource name is fetched but not used.
                if (range.ResourceName == "fcFile" || range.ResourceName == "fcFolder")
                {
                    CabinetsMarshaller marshaller = new CabinetsMarshaller(xml, teamId);
                    marshaller.UnMarshal();
                    cabinetParts.Merge(marshaller.GetCabinets());
                }
                else if (range.ResourceName == "wfEntry")
                {
                    WorkflowsMarshaller marshaller = new WorkflowsMarshaller(xml, teamId);
                    marshaller.UnMarshal();
                    workflowParts.Merge(marshaller.GetWorkflows());
                }
            }
            // Cabinets come first in the result, then workflows.
            directories.AddRange(cabinetParts.Cabinets);
            directories.AddRange(workflowParts.Workflows);

            foreach (Directory dir in directories)
            {
                // Each top-level directory is processed recursively by Rename.
                Rename(dir);
            }

            return directories;
        }

        /// <summary>
        /// ダウンロードファイルシステム情報のファイル・フォルダ名を修正します。
        /// </summary>
        /// <param name="dir"></param>
        private void Rename(Directory dir)
        {
            // 同フォルダ内の子要素に対して、名称の重複がないようにリネーム
            dir.RenameDistinctChildren();

            // Works depth-first: a folder's children are made distinct before descending into its
            // subfolders, so recursion depth follows folder depth.
            foreach (Item child in dir.GetChildren())
            {
                if (child is Directory)
                {
                    Rename((Directory)child);
                }
            }
        }

        public async Task CreateFileListTool(string filePath)
        {
            using (var response = await client.GetAsync(new Uri("http://www.tools.example/asp/basepage/tool/indextool.xls")))
            {
            }
        }
    }
}
