/*
 * Folder build states with explicit values; None is 0 and so is the default.
 */
namespace BpDownloader.Models.FileSystem.Directories 
{
	public enum TeamFolderStatus
	{
	    None = 0,
		Retry = 1,
	    Structing = 2,
		Structed = 3
	}
}
