/*
 * Modal progress dialog that, as soon as it loads, restores attachments to every message selected
 * in the active Outlook explorer. For each message it finds a DORRENOR_Summary.txt attachment,
 * saves it to userAppFolder, removes it, reads the folder and file list from it, attaches each
 * listed file that lies inside dorrenorFolder and deletes that file's link marker from the body.
 * The progress bar advances per message, and the OK button is enabled once the loop completes.
 */
namespace Outlook1 {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	
	using Outlook;
	
	public class ReAttach : System.Windows.Forms.Form {
		public virtual Outlook.Application objOL {
			get {
				return _objOL;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_objOL != null) {
				}
				_objOL = value;
				if (_objOL != null) {
				}
			}
		}
		
		private Outlook.Application _objOL;
		private System.ComponentModel.IContainer components;
		public ReAttach() {
			Load += new System.EventHandler(this.ReAttach_Load);

			//This call is required by the Windows Form Designer.
			InitializeComponent();
			
			//Add any constructor code after InitializeComponent call

		}
		
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (!(components == null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
	
		internal virtual System.Windows.Forms.Label Label2 {
			get {
				return _Label2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_Label2 != null) {
				}
				_Label2 = value;
				if (_Label2 != null) {
				}
			}
		}

		internal virtual System.Windows.Forms.Button btn_progress {
			get {
				return _btn_progress;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_btn_progress != null) {
					_btn_progress.Click -= new System.EventHandler(this.btn_progress_Click);
				}
				_btn_progress = value;
				if (_btn_progress != null) {
					_btn_progress.Click += new System.EventHandler(this.btn_progress_Click);
				}
			}
		}
		internal virtual System.Windows.Forms.ProgressBar pb_progress {
			get {
				return _pb_progress;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_pb_progress != null) {
				}
				_pb_progress = value;
				if (_pb_progress != null) {
				}
			}
		}
		internal virtual System.Windows.Forms.Label lbl_progressbar {
			get {
				return _lbl_progressbar;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_lbl_progressbar != null) {
				}
				_lbl_progressbar = value;
				if (_lbl_progressbar != null) {
				}
			}
		}
		private System.Windows.Forms.Label _Label2;
		private System.Windows.Forms.Button _btn_progress;
		private System.Windows.Forms.ProgressBar _pb_progress;
		private System.Windows.Forms.Label _lbl_progressbar;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent() {
			this.Label2 = new System.Windows.Forms.Label();
			this.btn_progress = new System.Windows.Forms.Button();
			this.pb_progress = new System.Windows.Forms.ProgressBar();
			this.lbl_progressbar = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//Label2
			//
			this.Label2.Location = new System.Drawing.Point(8, 56);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(72, 16);
			this.Label2.TabIndex = 11;
			this.Label2.Text = "Progress Bar";
			//
			//btn_progress
			//
			this.btn_progress.Location = new System.Drawing.Point(224, 72);
			this.btn_progress.Name = "btn_progress";
			this.btn_progress.Size = new System.Drawing.Size(64, 32);
			this.btn_progress.TabIndex = 10;
			this.btn_progress.Text = "OK";
			//
			//pb_progress
			//
			this.pb_progress.Location = new System.Drawing.Point(8, 40);
			this.pb_progress.Name = "pb_progress";
			this.pb_progress.Size = new System.Drawing.Size(280, 16);
			this.pb_progress.TabIndex = 9;
			//
			//lbl_progressbar
			//
			this.lbl_progressbar.Location = new System.Drawing.Point(8, 16);
			this.lbl_progressbar.Name = "lbl_progressbar";
			this.lbl_progressbar.Size = new System.Drawing.Size(280, 16);
			this.lbl_progressbar.TabIndex = 8;
			//
			//ReAttach
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 109);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.btn_progress);
			this.Controls.Add(this.pb_progress);
			this.Controls.Add(this.lbl_progressbar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "ReAttach";
			this.Text = "DORRENOR Reattach Files ";
			this.ResumeLayout(false);
		}
		/// <summary>
		/// The form is shown and repainted before the synchronous Reattach_Files call so the
		/// waiting text is visible while the work blocks the UI thread; OK stays disabled until
		/// that call returns.
		/// </summary>
		private void ReAttach_Load(object sender, System.EventArgs e) {
			objOL = new Outlook.Application();
			lbl_progressbar.Text = "Working, Please Wait.....";
			btn_progress.Enabled = false;
			Activate();
			CenterToScreen();
			Show();
			Refresh();
			Reattach_Files();
			Show();
			Refresh();
		}
		
		public void Reattach_Files() {
			string Replace;
			int tot;
			string line;
			bool isDetached;
			string Footer;
			int i;
			int msgTot;
			Outlook.Explorer ExplorerAH = objOL.ActiveExplorer();
			msgTot = ExplorerAH.Selection.Count;
			Outlook.MailItem msgOut;
			int j = 1;
			if (msgTot > 0) {
				// Progress is a whole percentage of messages done: with 3 selected, Step is 33 and
				// Value goes 0, 33, 66, 100.
				pb_progress.Step = checked((int) Math.Round(Conversion.Int(1/(double) msgTot * 100)));
				pb_progress.Value = checked((int) Math.Round(Conversion.Int((j - 1)/(double) msgTot * 100)));
				while (j <= msgTot) { 
					msgOut = (Outlook.MailItem) ExplorerAH.Selection.Item(j);
					tot = 0;
					string line2;
					try {
						isDetached = false;
						int loopTo1 = msgOut.Attachments.Count;
						for (i = 1; i <= loopTo1; i++) {
							if (StringType.StrCmp(msgOut.Attachments.Item(i).FileName, "DORRENOR_Summary.txt", false) == 0) {
								isDetached = true;
								msgOut.Attachments.Item(i).SaveAsFile(Module1.userAppFolder + "\\DORRENOR_Summary.txt");
								msgOut.Attachments.Remove(i);
							}
						}
						if (isDetached) {
							// Same layout as the summary read in Form1: line two is the folder,
							// and file names start on line four and run until an empty line.
							FileSystem.FileOpen(1, Module1.userAppFolder + "\\DORRENOR_Summary.txt", OpenMode.Input, OpenAccess.Default, OpenShare.Default, -1);
							line2 = FileSystem.LineInput(1);
							line2 = FileSystem.LineInput(1);
							line = FileSystem.LineInput(1);
							line = FileSystem.LineInput(1);
							string asdf = "<";
							Footer = ">";
							while (StringType.StrCmp(line, "", false) != 0) {
								try {
									string filePath = line2 + "\\" + line;
									if (!IsInDorrenorFolder(filePath)) {
										throw new System.IO.IOException("File is outside the attachment folder.");
									}
									msgOut.Attachments.Add(filePath, Type.Missing, Type.Missing, Type.Missing);
									Replace = asdf + "<file://" + line2 + "\\" + line + ">" + Footer;
									msgOut.Body = msgOut.Body.Replace(Replace, "");
									line = FileSystem.LineInput(1);
									asdf = asdf + "<";
									Footer = Footer + ">";
								} catch (System.Exception exc) {
									ProjectData.SetProjectError(exc);
									Interaction.MsgBox("Couldn't attach file " + line, MsgBoxStyle.OkOnly, null);
									ProjectData.ClearProjectError();
									line = FileSystem.LineInput(1);
								}
							}
							FileSystem.FileClose(1);
							msgOut.Save();
						}
					} catch (System.Exception exc) {
						ProjectData.SetProjectError(exc);
						Interaction.MsgBox("Email " + msgOut.Subject + " from " + msgOut.SenderName + " doesn't have a DORRENOR_Summary.txt file", MsgBoxStyle.Exclamation, null);
						ProjectData.ClearProjectError();
					}
					msgOut.Save();
					j = j + 1;
					pb_progress.Value = checked((int) Math.Round(Conversion.Int((j - 1)/(double) msgTot * 100)));
					Refresh();
				}
				lbl_progressbar.Text = "Reattachment Completed.";
				btn_progress.Enabled = true;
			}
		}

		/// <summary>
		/// Setting DialogResult closes the modal dialog and returns OK to ShowDialog.
		/// </summary>
		private void btn_progress_Click(System.Object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Same containment check as in Form1: both paths are normalized, the root gets one
		/// trailing separator so sibling folders sharing a prefix do not match, case is ignored,
		/// and an empty dorrenorFolder rejects every path.
		/// </summary>
		private static bool IsInDorrenorFolder(string path) {
			string baseDir = Convert.ToString(Module1.dorrenorFolder);
			if (string.IsNullOrEmpty(baseDir)) {
				return false;
			}
			string root = System.IO.Path.GetFullPath(baseDir).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
			string full = System.IO.Path.GetFullPath(path);
			return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}
	}
}
