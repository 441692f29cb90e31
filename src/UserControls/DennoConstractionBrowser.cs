/*
 * Shows a team's item menus as a generated HTML page inside an embedded WebBrowser, with the team
 * name in a read-only box above it. Setting Team refreshes that name box once the team is built.
 * CreateDennoHtml runs on Load and can be called again later; it walks each item's top-level
 * menus, and SetChildLink recurses into child menus, sharing one name-to-depth dictionary per
 * item. Every link is built from the application's protocol and server name, the menu path, the
 * team id and the item code, and is then prefixed with microsoft-edge: so that a click opens it
 * outside this control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.Denno;
using BpDownloader.Commons;
using System.Drawing;
using System.IO;
using BpDownloader.Models.DennoTeamSettings;
using System.Net;
using System.Net.Http;
using BpDownloader.Models.FileSystem.Items;

namespace BpDownloader.UserControls
{
    public partial class DennoConstractionBrowser : UserControl
    {
        private bool isHidden;     //最初のHide操作に戻す必要がある
        public DennoConstractionBrowser()
        {
            InitializeComponent();
            // Starts as true so that the first Structed team assigned clears the flag, and label1
            // stays empty until CreateDennoHtml writes a master name into it.
            isHidden = true;
            label1.Text = "";
        }

        private Team team;
        /// <summary>
        /// Only a team in Structed status refreshes the name box. None or Structing leave the
        /// previous display. The menu HTML is not rebuilt here, only on Load or by a call to
        /// CreateDennoHtml.
        /// </summary>
        public Team Team
        {
            get { return team; }
            set
            {
                team = value;
                if (this.team != null)
                {
                    // Statuses other than Structed, None and Structing, such as Retry, change
                    // nothing here, so the flag and the name box keep their previous values.
                    if (this.team.Status != TeamFolderStatus.Structed)
                    {
                        if (this.team.Status == TeamFolderStatus.None || this.team.Status == TeamFolderStatus.Structing)
                        {
                            isHidden = true;
                        }
                    }
                    else
                    {
                        if (isHidden)
                        {
                            isHidden = false;
                        }
                        //this表示したいデータ
                        SetDennoItem(this.team.DennoConstractionData);

                        this.textBoxTeamName.Text = Team.ViewName;
                    }
                }
            }
        }

        /// <summary>
        /// Empties only the team name box; the team field, label1 and the menu page all stay as
        /// they are.
        /// </summary>
        public void Clear()
        {
            this.textBoxTeamName.Text = "";
        }

        private void SetDennoItem(DennoConstructionData dennoItem)
        { }

        private void DennoConstractionBrowser_Load(object sender, EventArgs e)
        {
            CreateDennoHtml();
        }

        public void CreateDennoHtml()
        {
            // Cleared first so that a team with no item info, or no team at all, does not keep
            // showing an earlier master name.
            label1.Text = "";
            if (team != null)
            {
                // This is an absolute folder next to the executable, so the img src values in the
                // generated page point at local image files.
                string imageDirectory = Path.GetFullPath(Path.GetDirectoryName(Application.ExecutablePath)) + "\\Image\\";
                string htmlDocument = "<HTML><BODY>";
                DennoItemInfo dennoItemInfo = team.DennoItemInfo;
                if (dennoItemInfo != null)
                {
                    foreach (DennoItem dennoItem in dennoItemInfo.DennoItem)
                    {
                        // Maps each menu name to its depth and is created fresh for every item.
                        // Top-level menus get depth 0, and SetChildLink gives each child its
                        // parent's depth plus one. Dictionary.Add throws ArgumentException if the
                        // same menu name appears twice within one item.
                        Dictionary<string, int> level = new Dictionary<string, int>();
                        string defaultLink = "";
                        foreach (DennoMenu dennoMenu in dennoItem.DennoMaster.Menus)
                        {
                            level.Add(dennoMenu.MenuName, 0);
                            string targetUri = BpApplication.Protocol + "://" + BpApplication.ServerName + "/auth" + Uri.UnescapeDataString(dennoMenu.Uri);
                            //EdgeプロトコルをつけているURIはWebBrowserコンポーネントからではなくWindowsExplorerから起動する必要がある
                            targetUri = @"microsoft-edge:" + createUri(targetUri) + "tm_code=" + team.Id.ToString() + "&itm_code=" + dennoItem.ItemCode;
                            // HtmlEncode turns the "&" between query parameters into "&amp;" so
                            // the href stays valid inside the attribute.
                            string addMenuItemHtml = "<div style=\"height:30px;\"><img src=\"" + imageDirectory + "doc.png\" /> <a href=\"" + WebUtility.HtmlEncode(Uri.EscapeUriString(targetUri)) + "\" onclick=\"javascript:window.open(this.href, '_self'); return false;\">" + WebUtility.HtmlEncode(dennoMenu.MenuName) + "</a>";
                            htmlDocument += addMenuItemHtml + "</div>";
                            if (defaultLink == null)
                            {
                                defaultLink = addMenuItemHtml;
                            }
                            if (dennoMenu.ChildMenus != null)
                            {
                                htmlDocument = SetChildLink(dennoMenu, htmlDocument, level, team.Id, dennoItem.ItemCode);
                            }
                        }
                        // This is overwritten on every pass of the loop, so label1 ends up showing
                        // the master name of the last item.
                        label1.Text = dennoItem.DennoMaster.MasterName;
                    }

                    htmlDocument += "</BODY></HTML>";
                    // Assigning DocumentText makes the WebBrowser load the built string as its
                    // page.
                    dennoMenuView.DocumentText = htmlDocument;
                }
                else
                {
                    // A team with no item info gets an empty document rather than the gray
                    // placeholder text.
                    dennoMenuView.DocumentText = "";
                }
            }
            else
            {
                dennoMenuView.DocumentText = "<br><div style=\"width:500;text-align:center;\"><font style=\"color:GRAY;font-family:メイリオ;\">電子納品要領メニューが表示されます。</font>";
            }
        }

        /// <summary>
        /// Appends one indented line per child menu, depth-first: each child is written, then its
        /// own children, before the next sibling. The extended string is returned and the caller
        /// keeps it. Links use the same query layout as top-level menus but show the
        /// close-yellow.gif icon.
        /// </summary>
        private string SetChildLink(DennoMenu dennoMenu, string htmlDocument, Dictionary<string, int> level, int teamId, string itemId)
        {
            if (dennoMenu.ChildMenus != null)
            {
                foreach (DennoMenu childMenu in dennoMenu.ChildMenus)
                {
                    level.Add(childMenu.MenuName, level[dennoMenu.MenuName] + 1);
                    string padding = "";
                    // Adds four &nbsp; per depth level, so a child at depth 2 gets eight.
                    for (int ct = 0; ct < level[childMenu.MenuName]; ct++)
                    {
                        padding = padding + "&nbsp;&nbsp;&nbsp;&nbsp;";
                    }
                    string targetUri = BpApplication.Protocol + "://" + BpApplication.ServerName + "/auth" + Uri.UnescapeDataString(childMenu.Uri);
                    targetUri = @"microsoft-edge:" + createUri(targetUri) + "tm_code=" + teamId.ToString() + "&itm_code=" + itemId;
                    string imageDirectory = Path.GetFullPath(Path.GetDirectoryName(Application.ExecutablePath)) + @"\Image\";
                    string addMenuItemHtml = "<div style=\"height:30px;\">" + padding + "<img src=\"" + imageDirectory + "close-yellow.gif\" /> <a href=\"" + WebUtility.HtmlEncode(Uri.EscapeUriString(targetUri)) + "\" onclick=\"javascript:window.open(this.href, '_self'); return false;\">" + WebUtility.HtmlEncode(childMenu.MenuName) + "</a>";
                    htmlDocument += addMenuItemHtml + "</div>";
                    if (childMenu.ChildMenus != null)
                    {
                        htmlDocument = SetChildLink(childMenu, htmlDocument, level, teamId, itemId);
                    }
                }
            }
            return htmlDocument;
        }

        /// <summary>
        /// Chooses the separator for the extra query parameters: /a becomes /a? and /a?x=1 becomes
        /// /a?x=1&amp;, so tm_code always follows a valid separator.
        /// </summary>
        private string createUri(string uri)
        {
            if (uri.IndexOf("?") >= 0)
            {
                return uri + "&";
            }
            return uri + "?";
        }
    }
}
