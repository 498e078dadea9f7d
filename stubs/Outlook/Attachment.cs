// Stand-in for one attachment of an Outlook mail (see Attachments): its file name and contents.
using System.IO;

namespace Outlook
{
    public class Attachment
    {
        private readonly byte[] contents;

        internal Attachment(string fileName, byte[] contents)
        {
            FileName = fileName;
            this.contents = contents;
        }

        public string FileName { get; private set; }

        public void SaveAsFile(string Path)
        {
            File.WriteAllBytes(Path, contents);
        }
    }
}
