// Stand-in for Redemption's safe mail item interface (a COM library that reaches Outlook items without
// Outlook's security prompts); see SafeMailItem.
namespace Redemption
{
    public interface ISafeMailItem
    {
        Attachments Attachments { get; }
    }
}
