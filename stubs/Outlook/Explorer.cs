// Stand-in for Outlook's explorer window (see Application): its selection is the whole inbox.
namespace Outlook
{
    public class Explorer : _Explorer
    {
        public Explorer(Items selection)
        {
            Selection = selection;
        }

        public Items Selection { get; private set; }
    }
}
