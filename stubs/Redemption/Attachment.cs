// Stand-in for one of Redemption's attachments: an attachment of the Outlook stand-in's mail.
namespace Redemption
{
    public class Attachment : IAttachment
    {
        private readonly Outlook.Attachment attachment;

        public Attachment(Outlook.Attachment attachment)
        {
            this.attachment = attachment;
        }

        public string FileName
        {
            get { return attachment.FileName; }
        }

        public void SaveAsFile(string Path)
        {
            attachment.SaveAsFile(Path);
        }
    }
}
