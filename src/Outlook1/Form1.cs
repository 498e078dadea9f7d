/*
 * Runs the tray-resident main form: on load it connects to Outlook, reads settings from
 * config.dorrenor under the local application data folder, and builds the tray menu whose items
 * open the Configure, Remove_Attach and ReAttach dialogs or close the program. Settings live in
 * shared Module1 fields (INBOX, dorrenorFolder, dorrenorFolderRecv, userAppFolder) that the other
 * forms also read. When INBOX is set, each Outlook new-mail event strips attachments from Inbox
 * messages into per-sender folders. objOL_ItemSend reattaches the files listed in a
 * DORRENOR_Summary.txt attachment of the message open in the active inspector.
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
	
	public class Form1 : System.Windows.Forms.Form {
		internal virtual System.Windows.Forms.NotifyIcon NotifyIcon {
			get {
				return _NotifyIcon;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_NotifyIcon != null) {
				}
				_NotifyIcon = value;
				if (_NotifyIcon != null) {
				}
			}
		}
		private System.Windows.Forms.NotifyIcon _NotifyIcon;
		/// <summary>
		/// Assigning a non-null application subscribes objOL_NewMail to its NewMail event, so the
		/// assignment in Form1_Load is what turns on automatic stripping.
		/// </summary>
		public virtual Outlook.Application objOL {
			get {
				return _objOL;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_objOL = value;
				if (_objOL != null) {
					_objOL.NewMail += new Outlook.ApplicationEvents_11_NewMailEventHandler(this.objOL_NewMail);
				}
			}
		}
		
		private Outlook.Application _objOL;
		private System.ComponentModel.IContainer components;
		[STAThread()]
		public static void Main() {
			System.Windows.Forms.Application.Run(new Form1());
		}
		public Form1() {
			Load += new System.EventHandler(this.Form1_Load);
			// The menu is created empty here and filled by CreateIconMenuStructure, which must run
			// before any code indexes MenuItems.
			ContextMenu1 = new System.Windows.Forms.ContextMenu();
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			
			//Add any constructor code after InitializeComponent call
			
		}
		public System.Windows.Forms.ContextMenu ContextMenu1;
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (!(components == null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.NotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			//
			//NotifyIcon
			//
			this.NotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("NotifyIcon.Icon")));
			this.NotifyIcon.Text = "Outlook Attachment Manager";
			this.NotifyIcon.Visible = true;
			//
			//Form1
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.ClientSize = new System.Drawing.Size(346, 103);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.ShowInTaskbar = false;
			this.Text = "Outlook Attachment Manager";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
		}
		/// <summary>
		/// Order matters: userAppFolder must be set and created before LoadParameters opens the
		/// config file, and the menu must exist before item 3 (remove attachments) is toggled. With
		/// dorrenorFolder "C:\D" the receive folder becomes "C:\D\InBox"; with an empty folder,
		/// removal is disabled.
		/// </summary>
		public void Form1_Load(object sender, System.EventArgs e) {
			objOL = new Outlook.ApplicationClass();
			Module1.userAppFolder = (Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\DORRENOR");
			System.IO.Directory.CreateDirectory((string) Module1.userAppFolder);
			LoadParameters();
			CreateIconMenuStructure();
			if (StringType.StrCmp(Module1.dorrenorFolder, "", false) == 0) {
				ContextMenu1.MenuItems[3].Enabled = false;
				Module1.dorrenorFolderRecv = "";
			} else {
				ContextMenu1.MenuItems[3].Enabled = true;
				Module1.dorrenorFolderRecv = (Module1.dorrenorFolder + "\\InBox");
			}
		}
		/// <summary>
		/// The config file holds two lines, a Boolean for INBOX and then the attachment folder. Any
		/// failure, such as a missing file or an unparsable Boolean, falls back to defaults and
		/// opens the Configure dialog.
		/// </summary>
		public void LoadParameters() {
			Configure frm = new Configure();
			try {
				FileSystem.FileOpen(1, Module1.userAppFolder + "\\config.dorrenor", OpenMode.Input, OpenAccess.Default, OpenShare.Default, -1);
				Module1.INBOX = (bool) BooleanType.FromString(FileSystem.LineInput(1));
				Module1.dorrenorFolder = FileSystem.LineInput(1);
				FileSystem.FileClose(1);
			} catch (System.Exception exc) {
				ProjectData.SetProjectError(exc);
				LoadDefaults();
				frm.ShowDialog();
				ProjectData.ClearProjectError();
			}
		}
		public void LoadDefaults() {
			Module1.INBOX = false;
			Module1.dorrenorFolder = "";
		}
		/// <summary>
		/// Indexes 2 and 5 are separators, so handlers go on indexes 0, 1, 3, 4 and 6; reordering
		/// items shifts these and the index-3 toggling elsewhere.
		/// </summary>
		public void CreateIconMenuStructure() {
			ContextMenu1.MenuItems.Add("&Configure");
			ContextMenu1.MenuItems.Add("&Hide");
			ContextMenu1.MenuItems.Add("-");
			ContextMenu1.MenuItems.Add("&Remove Attachemnts from Selected eMail");
			ContextMenu1.MenuItems.Add("&Reinsert Attachments to Selected eMail");
			ContextMenu1.MenuItems.Add("-");
			ContextMenu1.MenuItems.Add("&Exit DORRENOR");
			NotifyIcon.Visible = true;
			NotifyIcon.ContextMenu = ContextMenu1;
			this.ContextMenu1.MenuItems[0].Click += new System.EventHandler(menuItem1_Click);
			this.ContextMenu1.MenuItems[1].Click += new System.EventHandler(menuItem2_Click);
			this.ContextMenu1.MenuItems[3].Click += new System.EventHandler(menuItem3_Click);
			this.ContextMenu1.MenuItems[4].Click += new System.EventHandler(menuItem4_Click);
			this.ContextMenu1.MenuItems[6].Click += new System.EventHandler(menuItem5_Click);
		}
		/// <summary>
		/// Re-derives the receive folder and removal-item state from whatever dorrenorFolder
		/// Configure left, as Form1_Load does.
		/// </summary>
		private void menuItem1_Click(System.Object sender, System.EventArgs e) {
			Configure frm = new Configure();
			frm.ShowDialog();
			if (StringType.StrCmp(Module1.dorrenorFolder, "", false) == 0) {
				ContextMenu1.MenuItems[3].Enabled = false;
				Module1.dorrenorFolderRecv = "";
			} else {
				ContextMenu1.MenuItems[3].Enabled = true;
				Module1.dorrenorFolderRecv = (Module1.dorrenorFolder + "\\InBox");
			}
		}
		private void menuItem2_Click(System.Object sender, System.EventArgs e) {
			Hide();
		}
		private void menuItem3_Click(System.Object sender, System.EventArgs e) {
			Remove_Attach frm = new Remove_Attach();
			frm.ShowDialog();
		}
		private void menuItem4_Click(System.Object sender, System.EventArgs e) {
			ReAttach frm = new ReAttach();
			frm.ShowDialog();
		}
		private void menuItem5_Click(System.Object sender, System.EventArgs e) {
			MsgBoxResult response = Interaction.MsgBox("Are you sure you want to close Outlook Attachment Manager?", MsgBoxStyle.OkCancel, null);
			if (response == MsgBoxResult.Ok) {
				Close();
			}
		}
		/// <summary>
		/// Scans every item in the default Inbox by 1-based index, not only new arrivals, and only
		/// while at least one Explorer window is open. Each item is wrapped in a Redemption
		/// SafeMailItem through late binding; an item with one or more attachments has them
		/// stripped into dorrenorFolderRecv\SenderName. Errors from creating the folder or
		/// stripping are swallowed so one message cannot stop the scan.
		/// </summary>
		public void objOL_NewMail() {
			if (Module1.INBOX) {
				
				int msgTot;
				Outlook.MAPIFolder SelFolder;
				Outlook.Explorers olExps = objOL.Explorers;
				SelFolder = objOL.GetNamespace("MAPI").GetDefaultFolder(OlDefaultFolders.olFolderInbox);
				msgTot = SelFolder.Items.Count;
				object WantedItem;
				object oItem;
				string tmpDir;
				int i = 1;
				if (olExps.Count > 0) {
					while (i <= msgTot) {
						WantedItem = RuntimeHelpers.GetObjectValue(objOL.GetNamespace("MAPI").GetDefaultFolder(OlDefaultFolders.olFolderInbox).Items.Item(i));
						oItem = new Redemption.SafeMailItem();
                        LateBinding.LateSet(oItem, null, "Item", new object[1] { RuntimeHelpers.GetObjectValue(WantedItem) }, null);
						tmpDir = Module1.dorrenorFolderRecv + "\\" + LateBinding.LateGet(oItem, null, "SenderName", new object[0], null, null).ToString();
						if (ObjectType.ObjTst(LateBinding.LateGet(RuntimeHelpers.GetObjectValue(LateBinding.LateGet(oItem, null, "Attachments", new object[0], null, null)), null, "Count", new object[0], null, null), 0, false) > 0) {
							try {
								System.IO.Directory.CreateDirectory((string) tmpDir);
								Module1.Strip_Attachments((Redemption.SafeMailItem) oItem, tmpDir);
							} catch (System.Exception exc) {
								ProjectData.SetProjectError(exc);
								ProjectData.ClearProjectError();
							}
						}
						i = i + 1;
					}
				}
			}
		}
		/// <summary>
		/// Works on the active inspector's item, not the Item argument. Each attachment named
		/// DORRENOR_Summary.txt triggers a prompt, but only the last answer and index are used.
		/// </summary>
		public void objOL_ItemSend(object Item, ref bool Cancel) {
			string Footer;
			string line;
			int i = default;
			string lineah;
			int tot;
			Outlook.Attachments oAttachments;

			Outlook.Inspector ThisIns = objOL.ActiveInspector();
			Outlook.MailItem msgOut = (Outlook.MailItem) ThisIns.CurrentItem;
			oAttachments = msgOut.Attachments;
			MsgBoxResult response = default;
			int loopTo1 = msgOut.Attachments.Count;
			for (tot = 1; tot <= loopTo1; tot++) {
				if (StringType.StrCmp(msgOut.Attachments.Item(tot).FileName, "DORRENOR_Summary.txt", false) == 0) {
					response = Interaction.MsgBox("Do you want to reattach the DORRENOR attachments?", MsgBoxStyle.YesNo, null);
					i = tot;
				}
			}
			if (response == MsgBoxResult.Yes) {
				msgOut.Attachments.Item(i).SaveAsFile(Module1.userAppFolder + "\\DORRENOR_Summary.txt");
				msgOut.Attachments.Remove(i);
				// The summary is read as a skipped line, the source folder, another skipped line,
				// then one file name per line until an empty line. A file is attached only if it
				// resolves inside dorrenorFolder, and its body marker grows by one bracket on each
				// side per attached file.
				FileSystem.FileOpen(1, Module1.userAppFolder + "\\DORRENOR_Summary.txt", OpenMode.Input, OpenAccess.Default, OpenShare.Default, -1);
				line = FileSystem.LineInput(1);
				line = FileSystem.LineInput(1);
				lineah = FileSystem.LineInput(1);
				lineah = FileSystem.LineInput(1);
				Footer = ">";
				string asdf = "<";
				while (StringType.StrCmp(lineah, "", false) != 0) {
					try {
						string filePath = line + "\\" + lineah;
						if (!IsInDorrenorFolder(filePath)) {
							throw new System.IO.IOException("File is outside the attachment folder.");
						}
						msgOut.Attachments.Add(filePath, Type.Missing, Type.Missing, Type.Missing);
						string Replace = Footer + "<file://" + line + "\\" + lineah + ">" + asdf;
						msgOut.Body = msgOut.Body.Replace(Replace, "");
						lineah = FileSystem.LineInput(1);
						Footer = Footer + ">";
						asdf = asdf + "<";
					} catch (System.Exception exc) {
						ProjectData.SetProjectError(exc);
						Interaction.MsgBox("Couldn't attach file " + lineah, MsgBoxStyle.OkOnly, null);
						ProjectData.ClearProjectError();
						lineah = FileSystem.LineInput(1);
					}
				}
				FileSystem.FileClose(1);
				msgOut.Save();
			}
		}
		/// <summary>
		/// GetFullPath resolves ".." segments in both paths, and the root gets exactly one trailing
		/// backslash so "C:\D" does not match "C:\Dx\file". Case is ignored; an empty
		/// dorrenorFolder rejects every path.
		/// </summary>
		private static bool IsInDorrenorFolder(string path) {
			string baseDir = Convert.ToString(Module1.dorrenorFolder);
			if (string.IsNullOrEmpty(baseDir)) {
				return false;
			}
			string root = System.IO.Path.GetFullPath(baseDir).TrimEnd('\\', '/') + "\\";
			string full = System.IO.Path.GetFullPath(path);
			return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}
	}
}
