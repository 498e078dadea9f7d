// Stand-in for Outlook's inspector (the window of one open mail). The stand-in opens none.
namespace Outlook
{
    public class Inspector
    {
        public object CurrentItem { get; private set; }
    }
}
