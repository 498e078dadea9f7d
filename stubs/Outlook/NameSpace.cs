// Stand-in for Outlook's MAPI namespace (see Application): the inbox is its one folder.
namespace Outlook
{
    public class NameSpace
    {
        private readonly MAPIFolder inbox;

        public NameSpace(MAPIFolder inbox)
        {
            this.inbox = inbox;
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            return inbox;
        }
    }
}
