using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Outlook1.Tests
{
    // Outlook1 on the Outlook stand-in's inbox of two mails made here, each with two attachments. The
    // program's settings go to a folder of its own (XDG_DATA_HOME under Mono).
    public class Outlook1Tests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "Outlook1.Tests");
        private readonly string mail = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["OutlookMailFolder"]);
        private readonly string store;
        private readonly List<string> said = new List<string>();
        private readonly List<Form> started = new List<Form>();
        private string folderToSet;
        private bool inboxToSet;

        public Outlook1Tests()
        {
            store = Path.Combine(root, "store");
            if (Directory.Exists(root)) Directory.Delete(root, true);
            if (Directory.Exists(mail)) Directory.Delete(mail, true);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
            MakeMail("mail1", "Sender1");
            MakeMail("mail2", "Sender2");
        }

        public void Dispose()
        {
            foreach (Form form in started) form.Dispose();
        }

        [Fact]
        public void ConfigureSavesTheFolderThatTheNextStartReads()
        {
            Form1 first = Start(store, false);
            Assert.True(first.ContextMenu1.MenuItems[3].Enabled);
            Assert.True(Directory.Exists(Path.Combine(store, "InBox")));

            folderToSet = null;
            Form1 second = Start(null, false);
            Assert.True(second.ContextMenu1.MenuItems[3].Enabled);
            Assert.Empty(said);
        }

        [Fact]
        public void RemoveMovesTheAttachmentsOutAndLinksThem()
        {
            Form1 form = Start(store, false);
            Answering(() => form.ContextMenu1.MenuItems[3].PerformClick());

            string saved = Path.Combine(store, "InBox", "Sender1");
            Assert.Equal("file a1", File.ReadAllText(Path.Combine(saved, "a1.txt")));
            Assert.Equal("file b1", File.ReadAllText(Path.Combine(saved, "b1.txt")));
            Assert.Equal(new[] { "DORRENOR_Summary.txt" }, Attachments("mail1"));
            Assert.Equal(new[] { "DORRENOR_Summary.txt" }, Attachments("mail2"));
            string folder = store + "\\InBox\\Sender1";
            Assert.Equal("<file://" + folder + "\\a1.txt>\r\n<file://" + folder + "\\b1.txt>\r\nHello 1", File.ReadAllText(Path.Combine(mail, "mail1", "body.txt")));
            Assert.Equal(new[] { "The following email attachment files have been moved to the directory", folder, "", "a1.txt", "b1.txt", "" },
                         File.ReadAllLines(Path.Combine(mail, "mail1", "attachments", "DORRENOR_Summary.txt")));
        }

        [Fact]
        public void ReattachPutsTheMovedAttachmentsBack()
        {
            Form1 form = Start(store, false);
            Answering(() => form.ContextMenu1.MenuItems[3].PerformClick());
            Answering(() => form.ContextMenu1.MenuItems[4].PerformClick());

            Assert.Empty(said);
            Assert.Equal(new[] { "a1.txt", "b1.txt" }, Attachments("mail1"));
            Assert.Equal(new[] { "a2.txt", "b2.txt" }, Attachments("mail2"));
            Assert.Equal("file b2", File.ReadAllText(Path.Combine(mail, "mail2", "attachments", "b2.txt")));
        }

        [Fact]
        public void RemoveWithoutAFolderSaysSoAndLeavesTheMail()
        {
            Form1 form = Start("", false);
            Assert.False(form.ContextMenu1.MenuItems[3].Enabled);
            Answering(() => new Remove_Attach().ShowDialog());

            Assert.Equal(new[] { "Please specify a directory to store the \r\nattachments on the Configure DORRENOR tab." }, said);
            Assert.Equal(new[] { "a1.txt", "b1.txt" }, Attachments("mail1"));
        }

        [Fact]
        public void InboxManagementStripsAMailThatArrives()
        {
            Start(store, true);
            MakeMail("mail3", "Sender3");
            Answering(() =>
            {
                for (int i = 0; i < 200 && !Attachments("mail3").SequenceEqual(new[] { "DORRENOR_Summary.txt" }); i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(50);
                }
            });

            Assert.Contains("Found an email to process", said);
            Assert.Equal("file a3", File.ReadAllText(Path.Combine(store, "InBox", "Sender3", "a3.txt")));
            Assert.Equal(new[] { "DORRENOR_Summary.txt" }, Attachments("mail3"));
        }

        private void MakeMail(string name, string sender)
        {
            string folder = Path.Combine(mail, name);
            string number = name.Substring(4);
            Directory.CreateDirectory(Path.Combine(folder, "attachments"));
            File.WriteAllText(Path.Combine(folder, "sender.txt"), sender);
            File.WriteAllText(Path.Combine(folder, "body.txt"), "Hello " + number);
            File.WriteAllText(Path.Combine(folder, "attachments", "a" + number + ".txt"), "file a" + number);
            File.WriteAllText(Path.Combine(folder, "attachments", "b" + number + ".txt"), "file b" + number);
            File.WriteAllText(Path.Combine(folder, "subject.txt"), "Subject " + number);
        }

        private string[] Attachments(string name)
        {
            return Directory.GetFiles(Path.Combine(mail, name, "attachments")).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        // Starts the program; when it asks for its settings, the folder (null: ask nothing) is entered.
        private Form1 Start(string folder, bool inbox)
        {
            folderToSet = folder;
            inboxToSet = inbox;
            Form1 form = new Form1();
            started.Add(form);
            Answering(form.Show);
            return form;
        }

        // Runs the action while a timer answers the dialog on top as a user would, noting what each
        // message box said.
        private void Answering(Action action)
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (dialog != null) Answer(dialog);
                };
                timer.Start();
                action();
            }
        }

        private void Answer(Form dialog)
        {
            if (dialog is Configure)
            {
                if (folderToSet == null)
                {
                    said.Add(dialog.Text);
                    dialog.Close();
                    return;
                }
                dialog.Controls["txtDORRENORFolder"].Text = folderToSet;
                ((CheckBox) dialog.Controls["chkEnableRecv"]).Checked = inboxToSet;
                ((Button) dialog.Controls["btnApply"]).PerformClick();
                ((Button) dialog.Controls["btnHide"]).PerformClick();
            }
            else if (dialog.GetType().Name == "MessageBoxForm")
            {
                said.Add((string) dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                dialog.DialogResult = DialogResult.OK;
            }
            else
            {
                Button ok = (Button) dialog.Controls["btn_progress"];
                if (ok.Enabled) ok.PerformClick();
                else dialog.Close();
            }
        }
    }
}
