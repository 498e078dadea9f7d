/*
 * Small pop-up telling the user a new message has arrived. A caller fills MsgID, MsgType,
 * tooperator and the public lblMan and lblMessage labels, then shows the form. Double-clicking the
 * message text opens the matching viewer through ShowBill and closes the pop-up, while the 下次提醒
 * label only closes it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;

using SQLHelper;
namespace DORRENOR
{
    public class OA_MinMsgBox : System.Windows.Forms.Form
    {

        /// <summary>
        /// Record key copied into the viewer's ID for every type except 0.
        /// </summary>
        public long MsgID = 0;
        /// <summary>
        /// Selects the viewer in ShowBill. 0 opens frmSMsg; 1, 2 and 6 open frmGGView1, frmGGView2
        /// and frmGGView3; 3 opens frmWorkBillView; 4 opens frmFKView. Any other value, such as 5,
        /// opens nothing.
        /// </summary>
        public int MsgType = 0;
        public string fromoperator = "";
        public string tooperator = "";
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Label lblMan;
        private System.ComponentModel.IContainer components = null;

        public OA_MinMsgBox()
        {
            InitializeComponent();
            
        }
        /// <summary>
        /// Fills the box with the logged-in operator's oldest unread item (h_v_OA_MinMsgList): a chat message, an
        /// announcement, a work contact bill, a feedback or a personal message (OA_EmpMinMessage). A viewer marks its
        /// item read when it opens; a chat message and a personal message, which none marks, are marked read here.
        /// With none, the message text is empty.
        /// </summary>
        public void init()
        {
            ClsCN oCn = new ClsCN();
            DataTable oTable = oCn.Query("select msgtype, msgid, sender, message from h_v_OA_MinMsgList where roperator=@p0 order by opdate, msgtype, msgid limit 1", ClsPub.CurUserName);
            if (oTable.Rows.Count == 0)
            {
                lblMessage.Text = "";
                return;
            }
            MsgID = ClsPub.isLong(oTable.Rows[0]["msgid"]);
            MsgType = ClsPub.isInt(oTable.Rows[0]["msgtype"]);
            fromoperator = ClsPub.isStrNull(oTable.Rows[0]["sender"]);
            // the chat that ShowBill opens is with the sender
            tooperator = MsgType == 0 ? fromoperator : ClsPub.CurUserName;
            lblMan.Text = "发送人：" + fromoperator;
            lblMessage.Text = ClsPub.isStrNull(oTable.Rows[0]["message"]);
            if (MsgType == 0)
            {
                oCn.Execute("update oa_msg set isview=1 where id=@p0", MsgID);
            }
            if (MsgType == 5)
            {
                oCn.Execute("update OA_EmpMinMessageMain set HReadFlag=true where HInterID=@p0", MsgID);
            }
        }

        private void lblClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            // A box that no caller filled shows the operator's own unread message.
            if (MsgID == 0 && tooperator == "")
            {
                init();
            }


        }

        private void lblMessage_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Each branch tests a different value, so at most one viewer opens. Each viewer gets its
        /// ID before Show, and Display is called after it is shown.
        /// </summary>
        private void ShowBill()
        {
            if (MsgType == 0)
            {
                frmSMsg f = new frmSMsg();
                // The chat window's sender is the logged-in user, and the other party is
                // tooperator.
                f.fromoperator = ClsPub.CurUserName;
                f.tooperator=this.tooperator ;

                f.Show();
            }
            
            if (MsgType == 1)
            {
                frmGGView1 f = new frmGGView1();
                f.ID = MsgID;
                f.Show();
                f.Display();
            }
            if (MsgType == 2)
            {
                frmGGView2 f = new frmGGView2();
                f.ID = MsgID;
                f.Show();
                f.Display();
            }
            if (MsgType == 3)
            {
                frmWorkBillView f = new frmWorkBillView();
                f.ID = MsgID;
                f.Show();
                f.Display();
            }
            if (MsgType == 4)
            {
                frmFKView f = new frmFKView();
                f.ID = MsgID;
                f.Show();
                f.Display();
            }
            if (MsgType == 6)
            {
                frmGGView3 f = new frmGGView3();
                f.ID = MsgID;
                f.Show();
                f.Display();
            }

            // Runs whether or not a viewer matched, so an unknown type just dismisses the pop-up.
            this.Close();


        }
        private void lblMessage_DoubleClick(object sender, System.EventArgs e)
        {

            ShowBill();
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OA_MinMsgBox));
            this.label1 = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblMan = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.IndianRed;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(189, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "您有新的消息(点击查看明细)";
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblMessage.Location = new System.Drawing.Point(13, 55);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(252, 111);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "待审核单据S001";
            this.lblMessage.DoubleClick += new System.EventHandler(this.lblMessage_DoubleClick);
            this.lblMessage.Click += new System.EventHandler(this.lblMessage_Click);
            // 
            // lblClose
            // 
            this.lblClose.AutoSize = true;
            this.lblClose.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.lblClose.Location = new System.Drawing.Point(219, 6);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(53, 12);
            this.lblClose.TabIndex = 2;
            this.lblClose.Text = "下次提醒";
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblMan
            // 
            this.lblMan.AutoSize = true;
            this.lblMan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblMan.Location = new System.Drawing.Point(15, 33);
            this.lblMan.Name = "lblMan";
            this.lblMan.Size = new System.Drawing.Size(53, 12);
            this.lblMan.TabIndex = 3;
            this.lblMan.Text = "发送人：";
            // 
            // OA_MinMsgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(277, 183);
            this.ControlBox = false;
            this.Controls.Add(this.lblMan);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OA_MinMsgBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "消息框";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
