/*
 * Moves the attachments of the messages selected in Outlook into folders on disk, one folder per
 * sender. When the Remove_Attach form loads, it creates an Outlook application object and walks
 * the active explorer's selection. Each message with attachments gets a folder under
 * Module1.dorrenorFolderRecv, named after the sender, and is passed to
 * Module1.Strip_Attachments_2. That method saves and removes each attachment, puts file links at
 * the top of the body, writes a summary file to userAppFolder, attaches it and saves the message.
 * The static folder fields of Module1 must be set before the form loads, and the OK button is
 * enabled only once the loop ends.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Outlook1
{
    /// <summary>
    /// Holds the shared folder settings and the attachment-stripping routines, reached as Module1
    /// members from the form.
    /// </summary>
    [StandardModule]
    internal sealed class Module1
    {
        /// <summary>
        /// Only tested for being empty before a run; the attachments themselves go under
        /// dorrenorFolderRecv.
        /// </summary>
        public static string dorrenorFolder;
        /// <summary>
        /// Root under which each sender gets a subfolder for saved attachments.
        /// </summary>
        public static string dorrenorFolderRecv;
        public static string userFolder;
        /// <summary>
        /// Folder where DORRENOR_Summary.txt is written before it is attached to a message.
        /// </summary>
        public static string userAppFolder;
        public static bool INBOX;
        public static MenuItem[] mMenuItems = new MenuItem[2];

        /// <summary>
        /// Turns an attachment name into a usable file name by replacing each character that
        /// Path.GetInvalidFileNameChars reports with '_'. For example, "a/b?.txt. " becomes
        /// "a_b_.txt. " and then "a_b_.txt" after trimming. A null name, or one that trims to
        /// nothing such as "...", gives "_".
        /// </summary>
        private static string LocalFileName(string name)
        {
            char[] chars = (name ?? "").ToCharArray();
            char[] invalid = Path.GetInvalidFileNameChars();
            for (int i = 0; i < chars.Length; i++)
            {
                if (Array.IndexOf(invalid, chars[i]) >= 0)
                {
                    chars[i] = '_';
                }
            }
            // Windows drops trailing dots and spaces from file names, so they are trimmed here to
            // keep the saved path and the link text in step.
            string result = new string(chars).TrimEnd('.', ' ');
            return result.Length == 0 ? "_" : result;
        }

        /// <summary>
        /// Saves every attachment of one message into SaveFolder, removes it from the message, puts
        /// file links at the top of the body and attaches DORRENOR_Summary.txt listing the moved names.
        /// Messages already carrying that summary are left untouched.
        /// </summary>
        public static void Strip_Attachments(Redemption.SafeMailItem sMail, string SaveFolder)
        {
            string str;
            bool flag = false;
            int index = 1;
            int count;
            Redemption.Attachments attachments;
            string str2;
            string str3;
            int[] numArray;
            int num5;
            count = ((Redemption.IAttachments)sMail.Attachments).Count;
            index = 1;
            while (index <= count)
            {
                // A message that already holds DORRENOR_Summary.txt has been processed before, so it is
                // skipped. Without this check a second run would move the summary file itself. The
                // comparison is case-sensitive.
                if (Operators.CompareString(((Redemption.IAttachment)((Redemption.IAttachments)sMail.Attachments).Item(index)).FileName, "DORRENOR_Summary.txt", false) == 0)
                {
                    flag = true;
                }
                index = checked(index + 1);
            }
            // Each message that gets past the summary check shows a modal message box before any
            // attachment is touched.
            if (!flag)
            {
                Interaction.MsgBox("Found an email to process", MsgBoxStyle.OkOnly, null);
                // This reference is used only to read the name for the saved file, while
                // sMail.Attachments is used for the listing, the save and the removal.
                attachments = ((Redemption.ISafeMailItem)sMail).Attachments;
                int num3 = ((Redemption.IAttachments)sMail.Attachments).Count;
                str2 = "";
                // The summary lists the original attachment names, while the body links use the
                // names cleaned by LocalFileName, so the two can differ.
                str3 = "The following email attachment files have been moved to the directory\r\n" + SaveFolder + "\r\n\r\n";
                int num4 = 0;
                // The loop always takes item 1 and then removes it, so the collection shrinks by
                // one per pass and the loop ends when it is empty.
                while (((Redemption.IAttachments)sMail.Attachments).Count > 0)
                {
                    try
                    {
                        str3 = str3 + ((Redemption.IAttachment)((Redemption.IAttachments)sMail.Attachments).Item(1)).FileName + "\r\n";
                        string fileName = LocalFileName(((Redemption.IAttachment)((Redemption.IAttachments)attachments).Item(1)).FileName);
                        str = "<file://" + SaveFolder + @"\" + fileName + ">\r\n";
                        ((Redemption.IAttachment)((Redemption.IAttachments)sMail.Attachments).Item(1)).SaveAsFile(SaveFolder + @"\" + fileName);
                        str2 = str2 + str;
                        ((Redemption.IAttachments)sMail.Attachments).Remove(1);
                    }
                    catch (Exception exception1)
                    {
                        // Any failure in reading, saving or removing stops the loop, leaves the
                        // remaining attachments on the message, and clears the error without
                        // reporting it.
                        ProjectData.SetProjectError(exception1);
                        ProjectData.ClearProjectError();
                        break;
                    }
                }
                num5 = num3;
                // Appends num3 + 1 spaces, because the loop runs from 0 through num3 inclusive.
                // With 3 attachments it appends 4 spaces, then a line break, before the links go
                // in front of the body.
                for (num4 = 0; num4 <= num5; num4 = checked(num4 + 1))
                {
                    str2 = str2 + " ";
                }
                str2 = str2 + "\r\n";
                sMail.Body = str2 + sMail.Body;
                // File number 1 is opened for Output, which overwrites the summary file. The same
                // path is reused for every message, so the file holds only the latest list.
                checked { FileSystem.FileOpen(1, userAppFolder + @"\DORRENOR_Summary.txt", OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1); }
                FileSystem.PrintLine(1, new object[] { str3 });
                numArray = new int[] { 1 };
                FileSystem.FileClose(numArray);
                ((Redemption.IAttachments)sMail.Attachments).Add(userAppFolder + @"\DORRENOR_Summary.txt", Missing.Value, Missing.Value, Missing.Value);
                NewLateBinding.LateCall(sMail, null, "Save", new object[0], null, null, null, true);
            }
        }

        /// <summary>
        /// Does the same work as Strip_Attachments on a plain Outlook item, reaching every member
        /// through late binding. It returns without changes when any attachment is already named
        /// DORRENOR_Summary.txt.
        /// </summary>
        public static void Strip_Attachments_2(object sMail, string SaveFolder)
        {
            checked
            {
                string str;
                bool flag = false;
                int index = 1;
                int num = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(sMail, null, "Attachments", new object[0], null, null, null), null, "Count", new object[0], null, null, null));
                while (index <= num)
                {
                    if (Operators.CompareString(Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(sMail, null, "Attachments", new object[0], null, null, null), null, "Item", new object[] { index }, null, null, null), null, "FileName", new object[0], null, null, null)), "DORRENOR_Summary.txt", false) == 0)
                    {
                        flag = true;
                    }
                    index++;
                }
                if (!flag)
                {
                    // Cast to the Outlook interop collection and used only for the file name
                    // passed to LocalFileName. The listing, the save and the removal go through
                    // fresh late-bound lookups.
                    Outlook.Attachments attachments = (Outlook.Attachments)NewLateBinding.LateGet(sMail, null, "Attachments", new object[0], null, null, null);
                    string str2 = "";
                    string str3 = "The following email attachment files have been moved to the directory\r\n" + SaveFolder + "\r\n\r\n";
                    int num2 = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(sMail, null, "Attachments", new object[0], null, null, null), null, "Count", new object[0], null, null, null));
                    // Count is fetched again on each pass, and removing item 1 lowers it until the
                    // loop ends.
                    while (Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(sMail, null, "Attachments", new object[0], null, null, null), null, "Count", new object[0], null, null, null)) > 0)
                    {
                        try
                        {
                            str3 = str3 + Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(sMail, null, "Attachments", new object[0], null, null, null), null, "Item", new object[] { 1 }, null, null, null), null, "FileName", new object[0], null, null, null)) + "\r\n";
                            string fileName = LocalFileName(attachments.Item(1).FileName);
                            str = "<file://" + SaveFolder + @"\" + fileName + ">\r\n";
                            NewLateBinding.LateCall(NewLateBinding.LateGet(NewLateBinding.LateGet(sMail, null, "Attachments", new object[0], null, null, null), null, "Item", new object[] { 1 }, null, null, null), null, "SaveAsFile", new object[] { SaveFolder + @"\" + fileName }, null, null, null, true);
                            str2 += str;
                            NewLateBinding.LateCall(NewLateBinding.LateGet(sMail, null, "Attachments", new object[0], null, null, null), null, "Remove", new object[] { 1 }, null, null, null, true);
                        }
                        catch (Exception exception1)
                        {
                            // A failed save or removal stops the loop and the error is discarded,
                            // so the remaining attachments stay on the message.
                            ProjectData.SetProjectError(exception1);
                            ProjectData.ClearProjectError();
                            break;
                        }
                    }
                    // The links are put straight in front of the existing body, with no padding
                    // line of spaces.
                    NewLateBinding.LateSet(sMail, null, "Body", new object[] { str2 + NewLateBinding.LateGet(sMail, null, "Body", new object[0], null, null, null) }, null, null);
                    // Overwrites the shared summary file in userAppFolder before it is attached
                    // below.
                    FileSystem.FileOpen(1, userAppFolder + @"\DORRENOR_Summary.txt", OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                    FileSystem.PrintLine(1, new object[] { str3 });
                    int[] fileNumbers = new int[] { 1 };
                    FileSystem.FileClose(fileNumbers);
                    NewLateBinding.LateCall(NewLateBinding.LateGet(sMail, null, "Attachments", new object[0], null, null, null), null, "Add", new object[] { userAppFolder + @"\DORRENOR_Summary.txt" }, null, null, null, true);
                    NewLateBinding.LateCall(sMail, null, "Save", new object[0], null, null, null, true);
                }
            }
        }
    }

    /// <summary>
    /// Progress dialog that does the whole stripping run while it loads, then waits for OK.
    /// </summary>
    public class Remove_Attach : Form
    {
        [AccessedThroughProperty("btn_progress")]
        private Button _btn_progress;
        [AccessedThroughProperty("Label2")]
        private Label _Label2;
        [AccessedThroughProperty("lbl_progressbar")]
        private Label _lbl_progressbar;
        [AccessedThroughProperty("objOL")]
        private Outlook.Application _objOL;
        [AccessedThroughProperty("pb_progress")]
        private ProgressBar _pb_progress;
        private IContainer components;

        /// <summary>
        /// Assigned a new Outlook.Application in Remove_Attach_Load, and its ActiveExplorer
        /// supplies the messages to process.
        /// </summary>
        public virtual Outlook.Application objOL
        {
            get
            {
                return this._objOL;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._objOL = value;
            }
        }

        /// <summary>
        /// The Load handler is attached before InitializeComponent, and all processing happens in
        /// that handler.
        /// </summary>
        public Remove_Attach()
        {
            this.Load += new EventHandler(this.Remove_Attach_Load);
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal virtual Label Label2
        {
            get
            {
                return this._Label2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label2 = value;
            }
        }

        /// <summary>
        /// The setter moves the Click handler from the old button to the new one. Because of this,
        /// the assignment in InitializeComponent is what wires btn_progress_Click.
        /// </summary>
        internal virtual Button btn_progress
        {
            get
            {
                return this._btn_progress;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (this._btn_progress != null)
                {
                    this._btn_progress.Click -= new EventHandler(this.btn_progress_Click);
                }
                this._btn_progress = value;
                if (this._btn_progress != null)
                {
                    this._btn_progress.Click += new EventHandler(this.btn_progress_Click);
                }
            }
        }

        internal virtual ProgressBar pb_progress
        {
            get
            {
                return this._pb_progress;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._pb_progress = value;
            }
        }

        internal virtual Label lbl_progressbar
        {
            get
            {
                return this._lbl_progressbar;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._lbl_progressbar = value;
            }
        }

        /// <summary>
        /// Builds the four controls. Assigning btn_progress through its property also hooks its
        /// Click handler.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.Label2 = new System.Windows.Forms.Label();
            this.btn_progress = new System.Windows.Forms.Button();
            this.pb_progress = new System.Windows.Forms.ProgressBar();
            this.lbl_progressbar = new System.Windows.Forms.Label();
            base.SuspendLayout();
            this.Label2.Location = new System.Drawing.Point(6, 0x38);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(0x48, 0x10);
            this.Label2.TabIndex = 7;
            this.Label2.Text = "Progress Bar";
            this.btn_progress.Location = new System.Drawing.Point(0xde, 78);
            this.btn_progress.Name = "btn_progress";
            this.btn_progress.Size = new System.Drawing.Size(0x40, 0x20);
            this.btn_progress.TabIndex = 6;
            this.btn_progress.Text = "OK";
            this.pb_progress.Location = new System.Drawing.Point(6, 40);
            this.pb_progress.Name = "pb_progress";
            this.pb_progress.Size = new System.Drawing.Size(280, 0x10);
            this.pb_progress.TabIndex = 5;
            this.lbl_progressbar.Location = new System.Drawing.Point(6, 14);
            this.lbl_progressbar.Name = "lbl_progressbar";
            this.lbl_progressbar.Size = new System.Drawing.Size(280, 0x10);
            this.lbl_progressbar.TabIndex = 4;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(0x124, 0x75);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.btn_progress);
            this.Controls.Add(this.pb_progress);
            this.Controls.Add(this.lbl_progressbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Remove_Attach";
            this.Text = "DORRENOR Selected Mail";
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Processing runs synchronously on the UI thread inside Load. Show and Refresh are called
        /// first so that the form and its "Working" label are painted before the loop blocks.
        /// </summary>
        private void Remove_Attach_Load(object sender, EventArgs e)
        {
            this.objOL = new Outlook.Application();
            this.lbl_progressbar.Text = "Working, Please Wait.....";
            this.btn_progress.Enabled = false;
            this.Activate();
            this.CenterToScreen();
            this.Show();
            this.Refresh();
            this.DORRENOR_Selected_Mail();
            this.Show();
            this.Refresh();
        }

        public void DORRENOR_Selected_Mail()
        {
            checked
            {
                // An empty dorrenorFolder only triggers the warning, and no message is processed.
                if (Operators.CompareString(Module1.dorrenorFolder, "", false) == 0)
                {
                    Interaction.MsgBox("Please specify a directory to store the \r\nattachments on the Configure DORRENOR tab.", MsgBoxStyle.Exclamation, null);
                }
                else
                {
                    int num;
                    Outlook._Explorer explorer = this.objOL.ActiveExplorer();
                    num = explorer.Selection.Count;
                    int index = 1;
                    if (num > 0)
                    {
                        // The step is the whole-number percent of one message. With 3 selected
                        // messages it is Int(33.33) = 33.
                        this.pb_progress.Step = (int)Math.Round(Conversion.Int((double)1.0 / ((double)num) * 100.0));
                        // Starts the bar at 0, since index is 1 here.
                        this.pb_progress.Value = (int)Math.Round(Conversion.Int((double)(((double)(index - 1)) / ((double)num) * 100.0)));
                        while (index <= num)
                        {
                            object Item = RuntimeHelpers.GetObjectValue(explorer.Selection.Item(index));
                            object mailItem = RuntimeHelpers.GetObjectValue(Item);
                            // The folder is named after the sender's display name, cleaned by
                            // LocalFolderName. For example, sender "R&D: Team." gives the folder
                            // "R&D_ Team".
                            string Path = Module1.dorrenorFolderRecv + @"\" + this.LocalFolderName(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(mailItem, null, "SenderName", new object[0], null, null, null)).ToString());
                            // Messages without attachments skip stripping but are still saved
                            // below.
                            if (Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(mailItem, null, "Attachments", new object[0], null, null, null), null, "Count", new object[0], null, null, null)) > 0)
                            {
                                try
                                {
                                    // Skips a message whose only attachment is the summary file.
                                    // Other messages go to Strip_Attachments_2, which runs its own
                                    // check over all attachments. The non-short-circuit '&'
                                    // evaluates both sides, and this is valid here because the
                                    // count is already known to be at least 1.
                                    if (!(
                                        Conversions.ToInteger(
                                            NewLateBinding.LateGet(NewLateBinding.LateGet(mailItem, null, "Attachments", new object[0], null, null, null), null,
                                                                   "Count", new object[0], null, null, null)) == 1 &
                                        Operators.CompareString(Conversions.ToString(
                                            NewLateBinding.LateGet(
                                                NewLateBinding.LateGet(NewLateBinding.LateGet(mailItem, null, "Attachments", new object[0], null, null, null), null,
                                                                       "Item", new object[] { 1 }, null, null, null), null, "FileName", new object[0], null, null, null)),
                                            "DORRENOR_Summary.txt", false) == 0))
                                    {
                                        // CreateDirectory does nothing when the folder already
                                        // exists.
                                        Directory.CreateDirectory(Path);
                                        Module1.Strip_Attachments_2(RuntimeHelpers.GetObjectValue(mailItem), Path);
                                    }
                                }
                                catch (Exception exception1)
                                {
                                    // A failure for one message is shown with its subject and
                                    // sender, and the loop moves on to the next message.
                                    ProjectData.SetProjectError(exception1);
                                    Interaction.MsgBox(
                                        "Email " + NewLateBinding.LateGet(mailItem, null, "Subject", new object[0], null, null, null) + " from " +
                                        NewLateBinding.LateGet(mailItem, null, "SenderName", new object[0], null, null, null) + " could not be processed.",
                                        MsgBoxStyle.Exclamation, null);
                                    ProjectData.ClearProjectError();
                                }
                            }
                            NewLateBinding.LateCall(mailItem, null, "Save", new object[0], null, null, null, true);
                            index++;
                            // Sets the bar from the count done so far rather than by stepping.
                            // With 3 messages it reads 33, then 66, then 100 after the last one.
                            this.pb_progress.Value = (int)Math.Round(Conversion.Int((double)(((double)(index - 1)) / ((double)num) * 100.0)));
                            this.Refresh();
                        }
                        // Reached only when the selection is non-empty. With nothing selected, the
                        // "Working" label and the disabled button set in Load remain.
                        this.lbl_progressbar.Text = "Attachment Management Completed.";
                        this.btn_progress.Enabled = true;
                        this.Show();
                        this.Refresh();
                    }
                }
            }
        }

        private void btn_progress_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was opened with ShowDialog.
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Makes a sender name usable as a folder name by replacing each invalid file-name
        /// character with '_'. Trailing dots and spaces are then trimmed, and "_" is returned when
        /// nothing remains, as with a null name.
        /// </summary>
        private string LocalFolderName(string name)
        {
            char[] chars = (name ?? "").ToCharArray();
            char[] invalid = System.IO.Path.GetInvalidFileNameChars();
            for (int i = 0; i < chars.Length; i++)
            {
                if (Array.IndexOf(invalid, chars[i]) >= 0)
                {
                    chars[i] = '_';
                }
            }
            string result = new string(chars).TrimEnd('.', ' ');
            return result.Length == 0 ? "_" : result;
        }
    }
}
