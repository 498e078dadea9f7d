// Stand-in for Outlook's default folder ids (see Application).
namespace Outlook
{
    public enum OlDefaultFolders
    {
        olFolderInbox = 6
    }
}
