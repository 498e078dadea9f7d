// Stand-in for Outlook's explorer interface: the main window's view of a folder and its selection.
namespace Outlook
{
    public interface _Explorer
    {
        Items Selection { get; }
    }
}
