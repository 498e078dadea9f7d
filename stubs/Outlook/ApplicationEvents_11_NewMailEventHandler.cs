// Stand-in for Outlook's NewMail event type (see Application).
namespace Outlook
{
    public delegate void ApplicationEvents_11_NewMailEventHandler();
}
