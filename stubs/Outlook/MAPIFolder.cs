// Stand-in for an Outlook folder (see Application).
namespace Outlook
{
    public class MAPIFolder
    {
        public MAPIFolder(Items items)
        {
            Items = items;
        }

        public Items Items { get; private set; }
    }
}
