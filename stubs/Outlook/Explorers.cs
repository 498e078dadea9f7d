// Stand-in for Outlook's open explorer windows: the stand-in's one main window.
namespace Outlook
{
    public class Explorers
    {
        public int Count
        {
            get { return 1; }
        }
    }
}
