/*
 * Lists project rows from the view h_v_Oa_MeetingitemList in a grid and drives add, edit and
 * delete on them. Loading is deferred: timer1 is enabled in the designer, and its first Tick turns
 * itself off and calls Display, which binds grdmain and passes it to Xt_BaseBillFun.DisplayGrid.
 * Add, edit (toolbar or double-click) and delete act on the grid's current row and then call
 * Display again, so the grid reflects the change. One frm_MeetingItem instance is created with
 * this form, reused as a modal dialog for every add or edit, and disposed with this form. The
 * toolbar also saves or resets column widths under this form's Name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using Pub_Class;
using DBUtility;
using SQLHelper;
using System.Data;

namespace DORRENOR
{
	/// <summary>
	/// 项目列表
	/// </summary>
	public class frm_MeetingItemList : System.Windows.Forms.Form
    {
        #region 变量以及属性
        /// <summary>
        /// Created once and shown repeatedly with ShowDialog. A form closed after ShowDialog is
        /// hidden rather than disposed, so the instance can be reopened, and Dispose below releases
        /// it.
        /// </summary>
        public frm_MeetingItem ofrm_MeetingItem = new frm_MeetingItem(); 
        #endregion 变量以及属性
        private System.Windows.Forms.Panel pPic;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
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
        private ToolStripButton xz;
        private ToolStripButton dj;
        private ToolStripButton sc;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frm_MeetingItemList()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        #region 私有方法

        //显示项目列表
        private void Display()
        {
            ClsCN Cls = new ClsCN();
            DataSet aDataSet;
            aDataSet = null;
            // Rows are sorted by the 项目代码 column, the same column the edit handlers read the code
            // from.
            string sSql = @"Select * from  h_v_Oa_MeetingitemList  order by 项目代码";

            // A null DataSet is treated as failure, and the message shows the text left in
            // ClsPub.sExeReturnInfo through the ref argument.
            aDataSet = Cls.RunProcReturn(sSql, @"h_v_Oa_MeetingitemList", ref ClsPub.sExeReturnInfo);
            if (aDataSet == null)
            {
                MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                return;
            }
            // Rebinding to DefaultView replaces the previous grid contents on each refresh.
            grdmain.DataSource = aDataSet.Tables[0].DefaultView;
            // Runs after binding, so the grid already has its columns. The same form Name is
            // passed to SaveGrid and DefaultGridView in the toolbar handlers.
            Xt_BaseBillFun.DisplayGrid(grdmain, this.Name, "", 0);

        }

        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so Display runs only once. Without this, the grid would reload on
            // every tick.
            timer1.Enabled = false;
            Display();
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The reused dialog is not part of components, so it is disposed explicitly here.
                if (ofrm_MeetingItem != null)
                {
                    ofrm_MeetingItem.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        //双击修改

        private void grdmain_DoubleClick(object sender, EventArgs e)
        {
            if (grdmain.CurrentRow == null)
            {
                System.Windows.Forms.MessageBox.Show("没有选择项目！");
                return;
            }
            // Reads the hitemid, 项目名称 and 项目代码 cells of the current row into the dialog. zt is set
            // to false so the dialog updates rather than inserts.
            Int64 iInterID = ClsPub.isLong(grdmain.Rows[grdmain.CurrentRow.Index].Cells["hitemid"].Value);
            ofrm_MeetingItem.HMeet = ClsPub.isStrNull(grdmain.Rows[grdmain.CurrentRow.Index].Cells["项目名称"].Value);
            ofrm_MeetingItem.HMeetNumber = ClsPub.isStrNull(grdmain.Rows[grdmain.CurrentRow.Index].Cells["项目代码"].Value);
            ofrm_MeetingItem.HInterID = iInterID;
            ofrm_MeetingItem.zt = false;
            ofrm_MeetingItem.ShowDialog();
            // Refreshes after the modal dialog returns, whether the user saved or cancelled.
            Display();
        }
        private void frm_MeetingItemList_Load(object sender, EventArgs e)
        {

        }
        //退出事件
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void xz_Click(object sender, EventArgs e)
        {
            ofrm_MeetingItem.HMeet = "";
            ofrm_MeetingItem.HMeetNumber = "";
            // zt true sends the dialog down its insert path. HInterID keeps any earlier value, but
            // that path does not read it.
            ofrm_MeetingItem.zt = true;

            ofrm_MeetingItem.ShowDialog();
            Display();
        }

        private void dj_Click(object sender, EventArgs e)
        {
            if (grdmain.CurrentRow == null)
            {
                System.Windows.Forms.MessageBox.Show("没有选择项目！");
                return;
            }
            // Repeats grdmain_DoubleClick step for step, so a change to one should be mirrored in
            // the other.
            Int64 iInterID = ClsPub.isLong(grdmain.Rows[grdmain.CurrentRow.Index].Cells["hitemid"].Value);
            ofrm_MeetingItem.HMeet = ClsPub.isStrNull(grdmain.Rows[grdmain.CurrentRow.Index].Cells["项目名称"].Value);
            ofrm_MeetingItem.HMeetNumber = ClsPub.isStrNull(grdmain.Rows[grdmain.CurrentRow.Index].Cells["项目代码"].Value);
            ofrm_MeetingItem.HInterID = iInterID;
            ofrm_MeetingItem.zt = false;
            ofrm_MeetingItem.ShowDialog();
            Display();

        }

        private void sc_Click(object sender, EventArgs e)
        {
            // If Security_Log returns false, the delete is abandoned before the row selection is
            // even checked.
            if (!ClsPub.Security_Log("Oa_Meetingitem", 1, true, ClsPub.CurUserName))
            {
                return;
            }

            if (grdmain.CurrentRow == null)
            {
                System.Windows.Forms.MessageBox.Show("没有选择项目！");
                return;
            }
            ClsCN csl = new ClsCN();
            Int64 iInterID = ClsPub.isLong(grdmain.Rows[grdmain.CurrentRow.Index].Cells["hitemid"].Value);
            // Nothing is deleted unless the user presses OK, and the grid is refreshed only after
            // a delete.
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                csl.RunProc(" Delete from Oa_Meetingitem where hitemid=" + iInterID.ToString());
                Display();
            }

        }
        private void bclk_Click(object sender, EventArgs e)
        {
            // Passes this.Name, the same key Display hands to DisplayGrid, so the stored widths
            // line up with the layout applied on refresh.
            Xt_BaseBillFun.SaveGrid(grdmain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Uses the same this.Name key as bclk_Click and Display.
            Xt_BaseBillFun.DefaultGridView(grdmain, this.Name);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_MeetingItemList));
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
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.dj = new System.Windows.Forms.ToolStripButton();
            this.sc = new System.Windows.Forms.ToolStripButton();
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
            this.lblCaption.Text = "项目列表";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xz,
            this.dj,
            this.sc,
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
            this.grdmain.DoubleClick += new System.EventHandler(this.grdmain_DoubleClick);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xz.Name = "xz";
            this.xz.Size = new System.Drawing.Size(36, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Click += new System.EventHandler(this.xz_Click);
            // 
            // dj
            // 
            this.dj.AutoSize = false;
            this.dj.Image = ((System.Drawing.Image)(resources.GetObject("dj.Image")));
            this.dj.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dj.ImageTransparentColor = System.Drawing.Color.White;
            this.dj.Name = "dj";
            this.dj.Size = new System.Drawing.Size(36, 47);
            this.dj.Text = "修改";
            this.dj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dj.Click += new System.EventHandler(this.dj_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(36, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Click += new System.EventHandler(this.sc_Click);
            // 
            // frm_MeetingItemList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 589);
            this.Controls.Add(this.grdmain);
            this.Controls.Add(this.grdPrint);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.Name = "frm_MeetingItemList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "      ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frm_MeetingItemList_Load);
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
