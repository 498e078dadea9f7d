// Stand-in for an Outlook mail (see Application). A mail is a folder of files: subject.txt, body.txt,
// sender.txt, and its attachments as the files of its subfolder attachments. Save writes the subject,
// the body and the attachments back.
using System.IO;
using System.Text;

namespace Outlook
{
    public class MailItem
    {
        internal readonly string Folder;

        internal MailItem(string folder)
        {
            Folder = folder;
            // one-line values are read without the line end that an editor or echo leaves after them
            Subject = Read("subject.txt").TrimEnd('\r', '\n');
            Body = Read("body.txt");
            SenderName = Read("sender.txt").TrimEnd('\r', '\n');
            Attachments = new Attachments();
            string[] files = Directory.Exists(AttachmentFolder) ? Directory.GetFiles(AttachmentFolder) : new string[0];
            System.Array.Sort(files, System.StringComparer.Ordinal);
            foreach (string file in files) Attachments.Add(file, null, null, null);
        }

        public string Subject { get; set; }

        public string Body { get; set; }

        public string SenderName { get; private set; }

        public Attachments Attachments { get; private set; }

        public void Save()
        {
            File.WriteAllText(Path.Combine(Folder, "subject.txt"), Subject, Encoding.UTF8);
            File.WriteAllText(Path.Combine(Folder, "body.txt"), Body, Encoding.UTF8);
            if (Directory.Exists(AttachmentFolder)) Directory.Delete(AttachmentFolder, true);
            Directory.CreateDirectory(AttachmentFolder);
            for (int i = 1; i <= Attachments.Count; i++)
            {
                Attachments.Item(i).SaveAsFile(Path.Combine(AttachmentFolder, Attachments.Item(i).FileName));
            }
        }

        private string AttachmentFolder
        {
            get { return Path.Combine(Folder, "attachments"); }
        }

        private string Read(string name)
        {
            string file = Path.Combine(Folder, name);
            return File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : "";
        }
    }
}
