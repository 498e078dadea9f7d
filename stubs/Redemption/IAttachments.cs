// Stand-in for Redemption's attachments interface (see Attachments).
namespace Redemption
{
    public interface IAttachments
    {
        int Count { get; }

        IAttachment Item(int Index);

        void Remove(int Index);

        IAttachment Add(object Source, object Type, object Position, object DisplayName);
    }
}
