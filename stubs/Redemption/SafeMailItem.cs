// Stand-in for Redemption's SafeMailItem (a COM library that reaches Outlook items without Outlook's
// security prompts). Item takes a mail of the Outlook stand-in; the sender, body, attachments and Save
// are that mail's.
namespace Redemption
{
    public class SafeMailItem : ISafeMailItem
    {
        private Outlook.MailItem mail;

        public object Item
        {
            get { return mail; }
            set { mail = (Outlook.MailItem) value; }
        }

        public string SenderName
        {
            get { return mail.SenderName; }
        }

        public string Body
        {
            get { return mail.Body; }
            set { mail.Body = value; }
        }

        public Attachments Attachments
        {
            get { return new Attachments(mail.Attachments); }
        }

        public void Save()
        {
            mail.Save();
        }
    }
}
