// Stand-in for Outlook's creatable Application class (see Application).
namespace Outlook
{
    public class ApplicationClass : Application
    {
    }
}
