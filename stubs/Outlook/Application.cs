// Stand-in for Microsoft Outlook's automation object (Outlook.Application over COM), used by Outlook1.
// Outlook is a host program that does not run here. This one holds a mailbox whose inbox is read from a
// folder of files: the appSetting OutlookMailFolder of the program's config file names it (relative to
// the program's folder), one subfolder a mail (see MailItem). The explorer's selection is the whole
// inbox, and no mail is open in an inspector. While a NewMail handler is registered, a mail subfolder
// that appears (moved in whole) is read in and raises NewMail, as a mail that arrives would.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace Outlook
{
    public class Application
    {
        private readonly List<MailItem> inbox = new List<MailItem>();
        private ApplicationEvents_11_NewMailEventHandler newMail;
        private System.Windows.Forms.Timer poll;

        public Application()
        {
            ReadInbox();
        }

        public event ApplicationEvents_11_NewMailEventHandler NewMail
        {
            add
            {
                newMail += value;
                if (poll == null)
                {
                    poll = new System.Windows.Forms.Timer();
                    poll.Interval = 1000;
                    poll.Tick += delegate { CheckNewMail(); };
                    poll.Start();
                }
            }
            remove
            {
                newMail -= value;
                if (newMail == null && poll != null)
                {
                    poll.Dispose();
                    poll = null;
                }
            }
        }

        public Explorers Explorers
        {
            get { return new Explorers(); }
        }

        public Explorer ActiveExplorer()
        {
            return new Explorer(new Items(inbox));
        }

        public Inspector ActiveInspector()
        {
            return null;
        }

        public NameSpace GetNamespace(string Type)
        {
            return new NameSpace(new MAPIFolder(new Items(inbox)));
        }

        private static string[] MailFolders()
        {
            string folder = ConfigurationManager.AppSettings["OutlookMailFolder"];
            if (string.IsNullOrEmpty(folder)) return new string[0];
            folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            if (!Directory.Exists(folder)) return new string[0];
            string[] mails = Directory.GetDirectories(folder);
            Array.Sort(mails, StringComparer.Ordinal);
            return mails;
        }

        private void ReadInbox()
        {
            inbox.Clear();
            foreach (string folder in MailFolders()) inbox.Add(new MailItem(folder));
        }

        private void CheckNewMail()
        {
            foreach (string folder in MailFolders())
            {
                if (inbox.Exists(m => m.Folder == folder)) continue;
                ReadInbox();
                poll.Stop();
                try { if (newMail != null) newMail(); }
                finally { poll.Start(); }
                return;
            }
        }
    }
}
