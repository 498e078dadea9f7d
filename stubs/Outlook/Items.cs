// Stand-in for Outlook's item collections (a folder's items, an explorer's selection), numbered from 1.
using System.Collections.Generic;

namespace Outlook
{
    public class Items
    {
        private readonly List<MailItem> mails;

        public Items(List<MailItem> mails)
        {
            this.mails = new List<MailItem>(mails);
        }

        public int Count
        {
            get { return mails.Count; }
        }

        public object Item(int Index)
        {
            return mails[Index - 1];
        }
    }
}
