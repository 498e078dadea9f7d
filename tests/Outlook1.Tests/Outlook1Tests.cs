/*
 * Drives the Form1 program end to end against a mail folder built on disk, checking what lands in
 * the store folder and what is left in each mail's attachments folder. The constructor wipes both
 * trees and writes two mails. Start records a folder and an inbox choice in fields that Answer
 * later types into the Configure dialog when the program asks for its settings. Each test then
 * clicks context menu items 3 and 4 or drops in a new mail, and Dispose unhooks and disposes every
 * Form1 still open.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DORRENOR.Tests;
using Xunit;

namespace Outlook1.Tests
{
    // Outlook1 on the Outlook stand-in's inbox of two mails made here, each with two attachments. The
    // program's settings go to a folder of its own (XDG_DATA_HOME under Mono).
    public class Outlook1Tests : IDisposable
    {
        /// <summary>
        /// Temporary tree holding mails under construction, the attachment store and the settings
        /// folder; it is deleted each time the class is constructed.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "Outlook1.Tests");
        /// <summary>
        /// Mail folder named by the OutlookMailFolder app setting, resolved under the test's base
        /// directory; each mail is a subfolder with sender.txt, body.txt, subject.txt and an
        /// attachments folder.
        /// </summary>
        private readonly string mail = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["OutlookMailFolder"]);
        private readonly string store;
        /// <summary>
        /// Read by Answer when Configure appears, so Start must set them before the form opens.
        /// </summary>
        private string folderToSet;
        private bool inboxToSet;
        private bool configureOpened;

        /// <summary>
        /// Deleting both trees first keeps settings and mails from an earlier test out of this one;
        /// XDG_DATA_HOME is set before any Form1 exists, so the first start finds no settings and
        /// opens Configure.
        /// </summary>
        public Outlook1Tests()
        {
            store = Path.Combine(root, "store");
            if (Directory.Exists(root)) Directory.Delete(root, true);
            if (Directory.Exists(mail)) Directory.Delete(mail, true);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
            MakeMail("mail1", "Sender1");
            MakeMail("mail2", "Sender2");
            Ui.Messages.Clear();
            Ui.OnModal = Answer;
        }

        public void Dispose()
        {
            Ui.OnModal = null;
            Ui.Run(() =>
            {
                // The list is copied first because disposing a form removes it from OpenForms
                // while the loop runs.
                foreach (Form1 form in System.Windows.Forms.Application.OpenForms.OfType<Form1>().ToList())
                {
                    // Unhooked before Dispose so no new-mail event reaches a disposed form.
                    form.objOL.NewMail -= form.objOL_NewMail;
                    form.Dispose();
                }
            });
        }

        [Fact]
        public void ConfigureSavesTheFolderThatTheNextStartReads()
        {
            Form1 first = Start(store, false);
            Assert.True(configureOpened);
            // Item 3 is the remove action, which is enabled only once a store folder is set.
            Assert.True(Ui.Get(() => first.ContextMenu1.MenuItems[3].Enabled));
            Assert.True(Directory.Exists(Path.Combine(store, "InBox")));

            configureOpened = false;
            Form1 second = Start(store, false);
            Assert.False(configureOpened);
            Assert.True(Ui.Get(() => second.ContextMenu1.MenuItems[3].Enabled));
        }

        [Fact]
        public void RemoveMovesTheAttachmentsOutAndLinksThem()
        {
            Form1 form = Start(store, false);
            Ui.Run(() => form.ContextMenu1.MenuItems[3].PerformClick());

            string saved = Path.Combine(store, "InBox", "Sender1");
            Assert.Equal("file a1", File.ReadAllText(Path.Combine(saved, "a1.txt")));
            Assert.Equal("file b1", File.ReadAllText(Path.Combine(saved, "b1.txt")));
            Assert.Equal(new[] { "DORRENOR_Summary.txt" }, Attachments("mail1"));
            Assert.Equal(new[] { "DORRENOR_Summary.txt" }, Attachments("mail2"));
            // The expected path uses backslashes whatever the platform, and the sender's trailing
            // line end is gone from the folder name.
            string folder = store + "\\InBox\\Sender1";
            // The body gains one file link per moved attachment, in order, before the original
            // text: "Hello 1" becomes the a1 link, then the b1 link, then "Hello 1", all joined by
            // CRLF.
            Assert.Equal("<file://" + folder + "\\a1.txt>\r\n<file://" + folder + "\\b1.txt>\r\nHello 1", File.ReadAllText(Path.Combine(mail, "mail1", "body.txt")));
            Assert.Equal(new[] { "The following email attachment files have been moved to the directory", folder, "", "a1.txt", "b1.txt", "" },
                         File.ReadAllLines(Path.Combine(mail, "mail1", "attachments", "DORRENOR_Summary.txt")));
        }

        [Fact]
        public void ReattachPutsTheMovedAttachmentsBack()
        {
            Form1 form = Start(store, false);
            Ui.Run(() => form.ContextMenu1.MenuItems[3].PerformClick());
            // Item 4 puts back what item 3 moved.
            Ui.Run(() => form.ContextMenu1.MenuItems[4].PerformClick());

            Assert.Empty(Ui.Messages);
            Assert.Equal(new[] { "a1.txt", "b1.txt" }, Attachments("mail1"));
            Assert.Equal(new[] { "a2.txt", "b2.txt" }, Attachments("mail2"));
            Assert.Equal("file b2", File.ReadAllText(Path.Combine(mail, "mail2", "attachments", "b2.txt")));
        }

        [Fact]
        public void RemoveWithoutAFolderSaysSoAndLeavesTheMail()
        {
            // An empty folder leaves item 3 disabled, so Remove_Attach is opened directly to reach
            // its folder check.
            Form1 form = Start("", false);
            Assert.False(Ui.Get(() => form.ContextMenu1.MenuItems[3].Enabled));
            Ui.Run(() => new Remove_Attach().ShowDialog());

            Assert.Equal(new[] { "Please specify a directory to store the \r\nattachments on the Configure DORRENOR tab." }, Ui.Messages);
            Assert.Equal(new[] { "a1.txt", "b1.txt" }, Attachments("mail1"));
        }

        [Fact]
        public void InboxManagementStripsAMailThatArrives()
        {
            Start(store, true);
            MakeMail("mail3", "Sender3");
            // Polls up to 100 times at 100 ms, about ten seconds, until mail3 holds only the
            // summary; the asserts that follow report a timeout.
            for (int i = 0; i < 100 && !Ui.Get(() => Attachments("mail3").SequenceEqual(new[] { "DORRENOR_Summary.txt" })); i++) Thread.Sleep(100);

            Assert.Contains("Found an email to process", Ui.Messages);
            Assert.Equal("file a3", File.ReadAllText(Path.Combine(store, "InBox", "Sender3", "a3.txt")));
            Assert.Equal(new[] { "DORRENOR_Summary.txt" }, Attachments("mail3"));
        }

        // A mail arrives whole: it is made aside and moved into the inbox. Its sender ends in a line end, as echo writes it.
        private void MakeMail(string name, string sender)
        {
            string folder = Path.Combine(root, name);
            // "mail3" gives "3", so the files are a3.txt and b3.txt, holding "file a3" and "file
            // b3".
            string number = name.Substring(4);
            Directory.CreateDirectory(Path.Combine(folder, "attachments"));
            File.WriteAllText(Path.Combine(folder, "sender.txt"), sender + "\n");
            File.WriteAllText(Path.Combine(folder, "body.txt"), "Hello " + number);
            File.WriteAllText(Path.Combine(folder, "attachments", "a" + number + ".txt"), "file a" + number);
            File.WriteAllText(Path.Combine(folder, "attachments", "b" + number + ".txt"), "file b" + number);
            File.WriteAllText(Path.Combine(folder, "subject.txt"), "Subject " + number);
            // Recreated here because the constructor deleted it and Move needs the parent folder
            // to exist.
            Directory.CreateDirectory(mail);
            Directory.Move(folder, Path.Combine(mail, name));
        }

        private string[] Attachments(string name)
        {
            // The ordinal sort makes the arrays comparable whatever order the directory listing
            // returns.
            return Directory.GetFiles(Path.Combine(mail, name, "attachments")).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        // Starts the program; when it asks for its settings, the folder is entered (and the inbox box set).
        private Form1 Start(string folder, bool inbox)
        {
            folderToSet = folder;
            inboxToSet = inbox;
            return Ui.Open(() => new Form1());
        }

        // Answers Outlook1's own dialogs as a user would: Configure is filled, applied and hidden; a
        // progress window is closed with OK once it is done.
        private bool Answer(Form dialog)
        {
            if (dialog is Configure)
            {
                configureOpened = true;
                dialog.Controls["txtDORRENORFolder"].Text = folderToSet;
                ((CheckBox) dialog.Controls["chkEnableRecv"]).Checked = inboxToSet;
                ((Button) dialog.Controls["btnApply"]).PerformClick();
                ((Button) dialog.Controls["btnHide"]).PerformClick();
                return true;
            }
            // Any dialog other than Configure is taken to have a btn_progress button; while it is
            // disabled the work is still running and false is returned.
            Button ok = (Button) dialog.Controls["btn_progress"];
            if (!ok.Enabled) return false;
            ok.PerformClick();
            return true;
        }
    }
}
