// Stand-in for Redemption's attachments of a safe mail item: those of the Outlook stand-in's mail.
namespace Redemption
{
    public class Attachments : IAttachments
    {
        private readonly Outlook.Attachments attachments;

        public Attachments(Outlook.Attachments attachments)
        {
            this.attachments = attachments;
        }

        public int Count
        {
            get { return attachments.Count; }
        }

        public IAttachment Item(int Index)
        {
            return new Attachment(attachments.Item(Index));
        }

        public void Remove(int Index)
        {
            attachments.Remove(Index);
        }

        public IAttachment Add(object Source, object Type, object Position, object DisplayName)
        {
            return new Attachment(attachments.Add(Source, Type, Position, DisplayName));
        }
    }
}
