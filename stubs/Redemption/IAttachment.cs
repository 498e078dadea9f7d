// Stand-in for Redemption's attachment interface (see Attachment).
namespace Redemption
{
    public interface IAttachment
    {
        string FileName { get; }

        void SaveAsFile(string Path);
    }
}
