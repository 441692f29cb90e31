/*
 * Ten folder colors with explicit values from 0 to 9, so a stored number always maps back to the
 * same color.
 */
namespace BpDownloader.Models.FileSystem.Directories
{
    public enum FolderColor
    {
        SKYBLUE = 0,
        GRAY = 1,
        GREEN = 2,
        YELLOWGREEN = 3,
        BROWN = 4,
        PINK = 5,
        PURPLE = 6,
        RED = 7,
        WHITE = 8,
        YELLOW = 9
    }
}
