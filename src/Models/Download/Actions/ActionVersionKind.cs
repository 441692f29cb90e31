/*
 * Names five version states an action can have, from CREATE to IGNORE.
 */
namespace BpDownloader.Models.Download.Actions
{
    public enum ActionVersionKind
    {
        CREATE,
        MISSING,
        LATEST,
        UPDATE,
        IGNORE,
    }
}
