/*
 * Shows the chat history between two users in a read-only grid, newest first, and lets the user
 * save or reset the grid's column widths. Load calls InitUI to prepare grdmain with this form's
 * Name. Then timer1, enabled at design time, fires once and calls LoadData, which queries oa_msg
 * and binds the result. The caller must set fromoperator and tooperator before that first tick,
 * because LoadData reads them only then. Column widths are stored and restored by
 * DBUtility.Xt_BaseBillFun, which is passed the same form Name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SQLHelper;
using Pub_Class;

namespace DORRENOR
{
    public class QMsgList : System.Windows.Forms.Form
    {
        public string ViewName = "";
     
        /// <summary>
        /// The two parties of the conversation. Their order does not matter, since the query
        /// matches messages sent in either direction.
        /// </summary>
        public string fromoperator;
        public string tooperator;
        private System.Windows.Forms.Panel pPic;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Enabling it again, as the CheckedChanged handlers do, causes one more LoadData on the
        /// next tick.
        /// </summary>
        public System.Windows.Forms.Timer timer1;
          private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbljl;
        private System.Windows.Forms.Label lbldj;
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.DataGridView grdSum;
        private DataGridView grdmain;
		private System.ComponentModel.IContainer components = null;

		public QMsgList()
		{
			InitializeComponent();

		}


	
        
        private void InitUI()
        {

            DBUtility.Xt_BaseBillFun.initGridList(this.grdmain, this.Name);

        }
      
       

      


        private void cmdQuery_Click(object sender, System.EventArgs e)
        {

            Refresh1();

        }
        private void Refresh1()
        {

         

        }

        private void sx_Click(object sender, EventArgs e)
        {
            Refresh1();
        }

        private void QMsgList_Load(object sender, EventArgs e)
        {
            InitUI();

            Refresh1();
          
            

        }
        private void xz_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the bill form closes, so Refresh1 runs afterwards; the new
            // form is given HInterID 0.
            frm_MeetingBill f = new frm_MeetingBill();
            f.HInterID = 0;
            f.ShowDialog();
            Refresh1();
        }

        private void dj_Click(object sender, EventArgs e)
        {
            

            
        }

        private void sc_Click(object sender, EventArgs e)
        {
            if (this.grdmain.CurrentRow == null)
            { MessageBox.Show("没有选择项目！"); }
            else
            {
                ClsCN cn = new ClsCN();
                System.Int64 lID = ClsPub.isLong(this.grdmain.Rows[this.grdmain.CurrentRow.Index].Cells[Fun_GetCol("hid")].Value);
                // Nothing is deleted unless the user confirms with OK.
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    cn.RunProc(" Delete from oa_msg where id=" + lID.ToString());
                    Refresh1();
                }
            }
        }
        private void yl_Click(object sender, EventArgs e)
        {
            frm_MeetingItem f = new frm_MeetingItem();
            f.ShowDialog();

        }

        private void dy_Click(object sender, EventArgs e)
        {



        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private int Fun_GetCol(string sCol)
        {

            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, this.grdmain);
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its SQL literal; for example, a'b becomes
        /// a''b. Null stays null, and concatenating null adds nothing, which leaves an empty
        /// literal.
        /// </summary>
        private static string SqlText(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        private void LoadData()
        {
            ClsCN cn = new ClsCN();
            DataSet ds;

            // AND binds tighter than OR, so the filter reads as (from=tooperator and
            // to=fromoperator) or (to=tooperator and from=fromoperator), which catches messages
            // sent either way. Ordering by the alias 时间 sorts by opdate, newest first.
            string pSql = "Select id hid,fromoperator 用户,opdate 时间,context 内容 from oa_msg where "+
                " fromoperator='"+SqlText(tooperator) +"' and tooperator='" +SqlText(this.fromoperator) +"' or " +
                " tooperator='"+SqlText(tooperator) +"' and fromoperator='" + SqlText(this.fromoperator) + "' order by 时间 desc ";


            ds = cn.RunProcReturn(pSql, "oa_msg", ref ClsPub.sExeReturnInfo);

            // A null DataSet means the query failed, and the reason shown comes from
            // ClsPub.sExeReturnInfo, which is filled through the ref argument.
            if (ds == null)
            {
                MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                return;
            }


            this.grdmain.DataSource = ds.Tables[0].DefaultView;

            // Runs after binding so the layout is applied to the columns the data created.
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdmain, this.Name, "", 0);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turned off before loading so each enable produces exactly one load.
            timer1.Enabled = false;
             this.LoadData();
        }

        private void OpGG1_CheckedChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void OpGG2_CheckedChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void bclk_Click(object sender, EventArgs e)
        {

            // Stores grdmain's current layout under this form's Name; mrlk applies the default
            // layout under the same key.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdmain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdmain, this.Name);
        }


        #region Windows 窗体设计器生成的代码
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QMsgList));
            this.pPic = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbljl = new System.Windows.Forms.Label();
            this.lbldj = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.grdmain = new System.Windows.Forms.DataGridView();
            this.pPic.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Tool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdmain)).BeginInit();
            this.SuspendLayout();
            // 
            // pPic
            // 
            this.pPic.BackColor = System.Drawing.Color.White;
            this.pPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pPic.BackgroundImage")));
            this.pPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pPic.Controls.Add(this.panel1);
            this.pPic.Controls.Add(this.lblCaption);
            this.pPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPic.Location = new System.Drawing.Point(0, 50);
            this.pPic.Name = "pPic";
            this.pPic.Size = new System.Drawing.Size(776, 53);
            this.pPic.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbljl);
            this.panel1.Controls.Add(this.lbldj);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(562, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(214, 53);
            this.panel1.TabIndex = 7;
            // 
            // lbljl
            // 
            this.lbljl.AutoSize = true;
            this.lbljl.Location = new System.Drawing.Point(24, 30);
            this.lbljl.Name = "lbljl";
            this.lbljl.Size = new System.Drawing.Size(11, 12);
            this.lbljl.TabIndex = 1;
            this.lbljl.Text = " ";
            // 
            // lbldj
            // 
            this.lbldj.AutoSize = true;
            this.lbldj.Location = new System.Drawing.Point(24, 12);
            this.lbldj.Name = "lbldj";
            this.lbldj.Size = new System.Drawing.Size(0, 12);
            this.lbldj.TabIndex = 0;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Cursor = System.Windows.Forms.Cursors.No;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(12, 15);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(98, 21);
            this.lblCaption.TabIndex = 4;
            this.lblCaption.Text = "聊天记录";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tc,
            this.toolStripSeparator3,
            this.toolStripSeparator9,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator8});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(776, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 16;
            this.Tool.Text = "toolStrip1";
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(36, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(772, 146);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 8;
            this.grdPrint.Visible = false;
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(0, 570);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(776, 19);
            this.grdSum.TabIndex = 47;
            // 
            // grdmain
            // 
            this.grdmain.AllowUserToAddRows = false;
            this.grdmain.AllowUserToDeleteRows = false;
            this.grdmain.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdmain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdmain.Location = new System.Drawing.Point(0, 103);
            this.grdmain.Name = "grdmain";
            this.grdmain.ReadOnly = true;
            this.grdmain.RowTemplate.Height = 23;
            this.grdmain.Size = new System.Drawing.Size(776, 467);
            this.grdmain.TabIndex = 48;
            // 
            // QMsgList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 589);
            this.Controls.Add(this.grdmain);
            this.Controls.Add(this.grdPrint);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.Name = "QMsgList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "医院采购合同";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.QMsgList_Load);
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdmain)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
