// Stand-in for an Outlook mail's attachments (see MailItem), numbered from 1. Add takes a copy of the
// file, as Outlook does.
using System.Collections.Generic;
using System.IO;

namespace Outlook
{
    public class Attachments
    {
        private readonly List<Attachment> attachments = new List<Attachment>();

        public int Count
        {
            get { return attachments.Count; }
        }

        public Attachment Item(int Index)
        {
            return attachments[Index - 1];
        }

        public void Remove(int Index)
        {
            attachments.RemoveAt(Index - 1);
        }

        public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            string path = (string) Source;
            Attachment attachment = new Attachment(path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1), File.ReadAllBytes(path));
            attachments.Add(attachment);
            return attachment;
        }
    }
}
