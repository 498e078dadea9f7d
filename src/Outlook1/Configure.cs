/*
 * Lets the user choose an attachment folder and turn inbox handling on or off, keeping both in the
 * shared Module1 settings. On load the form fills its controls from Module1.INBOX and
 * Module1.dorrenorFolder. Any edit to the folder text or the checkbox enables Apply. Apply copies
 * the controls back into Module1, creates the InBox subfolder when a folder is set, and rewrites
 * config.dorrenor in Module1.userAppFolder. Hide only sets the dialog result to OK.
 */
using System;

using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Outlook1
{
public class Configure : System.Windows.Forms.Form
 {

#region " Windows Form Designer generated code "

	public Configure()
	{
		Load += Configure_Load;
		//This call is required by the Windows Form Designer.
		InitializeComponent();
	}

	//Form overrides dispose to clean up the component list.
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if ( components != null ) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	private System.ComponentModel.IContainer components;

	internal System.Windows.Forms.Button btnFolderFind;

	[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
	{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Outlook1.Configure));
            this.btnHide = new System.Windows.Forms.Button();
            this.btnFolderFind = new System.Windows.Forms.Button();
            this.chkEnableRecv = new System.Windows.Forms.CheckBox();
            this.txtDORRENORFolder = new System.Windows.Forms.TextBox();
            this.lblDORRENOR = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.chkEnableSend = new System.Windows.Forms.CheckBox();
            this.btnConfigSend = new System.Windows.Forms.Button();
            this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // btnHide
            // 
            this.btnHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.btnHide.Location = new System.Drawing.Point(272, 176);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(72, 32);
            this.btnHide.TabIndex = 15;
            this.btnHide.Text = "Hide";
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // btnFolderFind
            // 
            this.btnFolderFind.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFolderFind.Location = new System.Drawing.Point(304, 24);
            this.btnFolderFind.Name = "btnFolderFind";
            this.btnFolderFind.Size = new System.Drawing.Size(40, 24);
            this.btnFolderFind.TabIndex = 18;
            this.btnFolderFind.Text = "...";
            this.btnFolderFind.Click += new System.EventHandler(this.btnFolderFind_Click);
            // 
            // chkEnableRecv
            // 
            this.chkEnableRecv.Location = new System.Drawing.Point(16, 56);
            this.chkEnableRecv.Name = "chkEnableRecv";
            this.chkEnableRecv.Size = new System.Drawing.Size(216, 24);
            this.chkEnableRecv.TabIndex = 19;
            this.chkEnableRecv.Text = "Enable Automatic InBox Management";
            this.chkEnableRecv.CheckedChanged += new System.EventHandler(this.chkEnableRecv_CheckedChanged);
            // 
            // txtDORRENORFolder
            // 
            this.txtDORRENORFolder.Location = new System.Drawing.Point(8, 24);
            this.txtDORRENORFolder.Name = "txtDORRENORFolder";
            this.txtDORRENORFolder.Size = new System.Drawing.Size(296, 20);
            this.txtDORRENORFolder.TabIndex = 16;
            this.txtDORRENORFolder.Text = "";
            this.txtDORRENORFolder.TextChanged += new System.EventHandler(this.txtDORRENORFolder_TextChanged);
            // 
            // lblDORRENOR
            // 
            this.lblDORRENOR.Location = new System.Drawing.Point(8, 8);
            this.lblDORRENOR.Name = "lblDORRENOR";
            this.lblDORRENOR.Size = new System.Drawing.Size(240, 16);
            this.lblDORRENOR.TabIndex = 17;
            this.lblDORRENOR.Text = "Enter the directory to store the attachments";
            // 
            // btnApply
            // 
            this.btnApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.btnApply.Location = new System.Drawing.Point(192, 176);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(72, 32);
            this.btnApply.TabIndex = 20;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // chkEnableSend
            // 
            this.chkEnableSend.Location = new System.Drawing.Point(16, 96);
            this.chkEnableSend.Name = "chkEnableSend";
            this.chkEnableSend.Size = new System.Drawing.Size(240, 24);
            this.chkEnableSend.TabIndex = 21;
            this.chkEnableSend.Text = "Enable Automatic OutBox Management";
            // 
            // btnConfigSend
            // 
            this.btnConfigSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.btnConfigSend.Location = new System.Drawing.Point(32, 128);
            this.btnConfigSend.Name = "btnConfigSend";
            this.btnConfigSend.Size = new System.Drawing.Size(184, 24);
            this.btnConfigSend.TabIndex = 22;
            this.btnConfigSend.Text = "Configure OutBox Management";
            // 
            // Configure
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(352, 215);
            this.Controls.Add(this.btnConfigSend);
            this.Controls.Add(this.chkEnableSend);
            this.Controls.Add(this.btnFolderFind);
            this.Controls.Add(this.chkEnableRecv);
            this.Controls.Add(this.txtDORRENORFolder);
            this.Controls.Add(this.lblDORRENOR);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnHide);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Configure";
            this.Text = "Configure DORRENOR";
            this.TopMost = true;
            this.ResumeLayout(false);

	}
        internal System.Windows.Forms.CheckBox chkEnableRecv;
        internal System.Windows.Forms.TextBox txtDORRENORFolder;
        internal System.Windows.Forms.Label lblDORRENOR;
        internal System.Windows.Forms.Button btnApply;
        internal System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1;
        internal System.Windows.Forms.Button btnHide;
        internal System.Windows.Forms.CheckBox chkEnableSend;
        internal System.Windows.Forms.Button btnConfigSend;
 #endregion
public virtual Outlook.Application objOL { get; set; }
private void Configure_Load(object sender, System.EventArgs e)
{
    chkEnableSend.Enabled = false;
    btnConfigSend.Enabled = false;

    initialUI();
    ConfigUI();
}


#region " initial Form "

public void initialUI()
{
    txtDORRENORFolder.Text = "";
    txtDORRENORFolder.Enabled = true;
    btnFolderFind.Enabled = true;
    chkEnableRecv.Checked = false;
    btnApply.Enabled = false;

}
public void ConfigUI()
{
    initialUI();

    if (Module1.INBOX)
    {
        chkEnableRecv.Checked = true;
    }
    else
    {
        chkEnableRecv.Checked = false;
    }

    var _with2 = txtDORRENORFolder;
    _with2.Enabled = true;
    _with2.Text = Module1.dorrenorFolder;
    var _with3 = btnFolderFind;
    _with3.Enabled = true;

    // Setting Checked and Text above raises the CheckedChanged and TextChanged handlers, which
    // enable Apply. This line turns Apply off again, so a freshly loaded form shows no pending
    // change.
    btnApply.Enabled = false;
}
#endregion
#region " Configure "
private void btnFolderFind_Click(object sender, System.EventArgs e)
{
    var _with11 = FolderBrowserDialog1;
    // The dialog always opens at My Documents, not at the folder already entered.
    _with11.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
    if ((FolderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK))
    {
        // Appends the DORRENOR subfolder, e.g. C:\Users\me\Documents becomes C:\Users\me\Documents\DORRENOR.
        txtDORRENORFolder.Text = FolderBrowserDialog1.SelectedPath + "\\DORRENOR";
        btnApply.Enabled = true;
    }
}

private void txtDORRENORFolder_TextChanged(object sender, System.EventArgs e)
{
    btnApply.Enabled = true;
}

private void chkEnableRecv_CheckedChanged(object sender, System.EventArgs e)
{
    btnApply.Enabled = true;
}

#endregion

#region " Hide and Apply "

private void btnApply_Click(object sender, System.EventArgs e)
{
    // Inbox
    if (Operators.CompareString(txtDORRENORFolder.Text, "", false) == 0)
    {
        Module1.dorrenorFolder = "";
        if (Conversions.ToBoolean(Operators.NotObject(chkEnableRecv.Checked)))
        {
            Module1.INBOX = false;
        }
        else if (Conversions.ToBoolean(chkEnableRecv.Checked))
        {
            // Inbox handling cannot be on without a folder, so the user is warned and both the
            // checkbox and Module1.INBOX are turned off. Unchecking raises CheckedChanged, which
            // enables Apply until the last line of this method disables it.
            Interaction.MsgBox("Please specify a directory to store the " + "\r\n" + "attachments on the Configure DORRENOR tab.", MsgBoxStyle.Exclamation, null);
            chkEnableRecv.Checked = false;
            Module1.INBOX = false;
        }
    }
    else
    {
        Module1.INBOX = chkEnableRecv.Checked;
        Module1.dorrenorFolder = txtDORRENORFolder.Text;
        // For example, C:\Docs\DORRENOR gives C:\Docs\DORRENOR\InBox. CreateDirectory also makes
        // any missing parent folders and does nothing if the folder already exists.
        Module1.dorrenorFolderRecv = Module1.dorrenorFolder + "\\InBox";
        System.IO.Directory.CreateDirectory(Module1.dorrenorFolderRecv);
    }
    // write config.dorrenor
    string output = Conversions.ToString(Module1.INBOX) + "\r" + "\n" + Module1.dorrenorFolder + "\r" + "\n";
    // Output mode creates or truncates the file, so both settings are rewritten on every Apply.
    // PrintLine adds its own line break after the text that already ends in CRLF, so the file ends
    // with an empty line, e.g. "True\r\nC:\Docs\DORRENOR\r\n\r\n".
    Microsoft.VisualBasic.FileSystem.FileOpen(1, Module1.userAppFolder + "\\config.dorrenor", Microsoft.VisualBasic.OpenMode.Output);
    Microsoft.VisualBasic.FileSystem.PrintLine(1, output);
    Microsoft.VisualBasic.FileSystem.FileClose(1);
    btnApply.Enabled = false;
}

private void btnHide_Click(object sender, System.EventArgs e)
{
    // Nothing is copied into Module1 here, so edits not yet applied are dropped and the next load
    // refills the controls from Module1.
    DialogResult = System.Windows.Forms.DialogResult.OK;
}
#endregion
}
}
