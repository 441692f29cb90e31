/*
 * Extends IResumeView with a TreeViewFix that can be set, so the resume dialog can be given a team
 * tree.
 */
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.UserControls;

namespace BpDownloader.Forms.Resume.FilecabinetResume
{
    public interface IFilecabinetResumeView : IResumeView
    {
        TreeViewFix TeamTreeView { get; set; }
    }
}
