/*
 * A modal dialog for entering a project code and name and writing them to the oa_meetingitem
 * table. The caller sets HMeet, HMeetNumber, zt and, for edits, HInterID before showing it, and
 * the Load handler copies HMeet and HMeetNumber into the two text boxes. On Save, both boxes must
 * be non-empty. With zt false it updates the row whose HItemID equals HInterID. With zt true it
 * inserts a new row while iInterID is 0. Each save path shows a message and closes the form, while
 * an empty field only shows a message.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace DORRENOR
{
    /// <summary>
    /// 项目新增、修改窗体。
    /// </summary>
    public class frm_MeetingItem : System.Windows.Forms.Form
    {
        public string HMeetNumber;
        public string HMeet;
        /// <summary>
        /// Selects the save branch in cmdOK_Click: false updates the row given by HInterID, true
        /// goes to the insert path.
        /// </summary>
        public bool zt;
        public long HInterID;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHMeetNumber;
        private System.Windows.Forms.TextBox txtHMeet;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Defaults to 0, which routes the zt-true branch of cmdOK_Click to the insert.
        /// </summary>
        public long iInterID = 0;
        public frm_MeetingItem()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        #region   私有事件

        //退出
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        //保存

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            SQLHelper.ClsCN csl = new SQLHelper.ClsCN();

            // The name is checked before the code, so with both empty only the name message
            // appears and nothing is written.
            if (Pub_Class.ClsPub.isStrNull(txtHMeet.Text) == "")
            {
                MessageBox.Show("没有录入项目名称");
            }
            else if (Pub_Class.ClsPub.isStrNull(txtHMeetNumber.Text) == "")
            {
                MessageBox.Show("没有录入项目代码");

            }
            else if  ( zt==false)
            {
                // Single quotes are doubled, so a value a'b becomes a''b inside the SQL literal.
                // Unlike the zt-true path, the text is not trimmed here.
                csl.RunProc("update oa_meetingitem set HNumber='" + txtHMeetNumber.Text.Replace("'", "''") + "',HName='" + txtHMeet.Text.Replace("'", "''") + "' where HItemID=" + HInterID.ToString());
                MessageBox.Show("修改成功！");
                Close();

            }
             else  
            {

                if (iInterID == 0)

                {

                    // Inserts with an empty remark and a stop flag of 0, using trimmed values.
                    csl.RunProc("insert into oa_meetingitem (HNumber,HName,HRemark,HStopflag)  values('" + txtHMeetNumber.Text.Trim().Replace("'", "''") + "','" + txtHMeet.Text.Trim().Replace("'", "''") + "','',0)");

                }
                else
                {
                    //执行修改
                    csl.RunProc("Update oa_meetingitem set HNumber='" + txtHMeetNumber.Text.Trim().Replace("'", "''") + "',  HName='" + txtHMeet.Text.Trim().Replace("'", "''") + "' where HInterID=" + iInterID.ToString());
                }

                MessageBox.Show("新增成功！");
                // Clears the boxes before closing. The list form reopens this same instance, and
                // Load refills the boxes from HMeet and HMeetNumber.
                txtHMeet.Text = "";
                txtHMeetNumber.Text = "";
                Close();
            }
        }
        #endregion   私有事件
        private void frm_MeetingItem_Load(object sender, System.EventArgs e)
        {
            // Both branches fill the boxes identically, so add and edit differ only in the values
            // the caller set beforehand.
            if (zt == false)
            {
                txtHMeet.Text = HMeet;
                txtHMeetNumber.Text = HMeetNumber;

            }
            else
            {

                txtHMeet.Text = HMeet;
                txtHMeetNumber.Text = HMeetNumber;

            }
        }

        #region 私有方法
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHMeetNumber = new System.Windows.Forms.TextBox();
            this.txtHMeet = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "项目代码：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "项目名称：";
            // 
            // txtHMeetNumber
            // 
            this.txtHMeetNumber.Location = new System.Drawing.Point(98, 21);
            this.txtHMeetNumber.Name = "txtHMeetNumber";
            this.txtHMeetNumber.Size = new System.Drawing.Size(156, 21);
            this.txtHMeetNumber.TabIndex = 2;
            // 
            // txtHMeet
            // 
            this.txtHMeet.Location = new System.Drawing.Point(98, 58);
            this.txtHMeet.Name = "txtHMeet";
            this.txtHMeet.Size = new System.Drawing.Size(156, 21);
            this.txtHMeet.TabIndex = 3;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(108, 104);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 27);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "保存";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(197, 104);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 27);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "取消";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frm_MeetingItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 157);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.txtHMeet);
            this.Controls.Add(this.txtHMeetNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "frm_MeetingItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新增项目";
            this.Load += new System.EventHandler(this.frm_MeetingItem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
