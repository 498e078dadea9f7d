/*
 * A list window for meeting notices, filled from the oa_gg1 table with the newest opdate first.
 * Grid data is loaded only in timer1_Tick: timer1 is created enabled, so its first tick after the
 * form opens turns it off and calls LoadData, and both OpGG handlers turn it on again. Column
 * layout is kept per form under this.Name through the Xt_BaseBillFun helpers. Double-clicking a
 * row opens a view form for that row's id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using Model;
using DAL;

namespace DORRENOR
{
    public class frmGGList1 : Form
    {
        private Panel pPic;
        private Label lblCaption;
        private ToolStrip Tool;
        private ToolStripButton tc;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Works as a one-shot trigger: each tick disables it before loading, so the grid is
        /// reloaded once per enable, not on every interval.
        /// </summary>
        public Timer timer1;
        private Timer timer2;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator8;
        private DataGridView grdMain;
        private Panel panel1;
        private Label lbljl;
        private Label lbldj;
        private DataGridView grdPrint;
        private DataGridView grdSum;
        private IContainer components = null;

        public string ViewName = "";
        public frmGGList1()
        {
            InitializeComponent();
            
        }
        //表格初始化
        private void InitUI()
        {
            // The this.Name key ("frmGGList1") is the same one DisplayGrid, SaveGrid and
            // DefaultGridView use, so all four act on one stored layout.
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        private void cmdQuery_Click(object sender, EventArgs e)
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

        private void frmGGList1_Load(object sender, EventArgs e)
        {
            InitUI();
            Refresh1();
        }

 

        private void xz_Click(object sender, EventArgs e)
        {
            frm_MeetingBill frm = new frm_MeetingBill();

            frm.HInterID = 0;
            // The modal call blocks, so Refresh1 runs only after the bill form closes.
            frm.ShowDialog();
            Refresh1();
        }

        private void dj_Click(object sender, EventArgs e)
        {
        }
        //删除
        private void sc_Click(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("没有选择项目！");
            }
            else
            {
                SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
                // The id column is looked up by name, so this still works if the user reorders
                // columns; isLong turns the cell value into a long.
                long lID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("id")].Value);

                // Nothing is deleted unless the user picks OK.
                DialogResult drt = MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel);
                if (drt == DialogResult.OK)
                {

                    cn.RunProc(" Delete from oa_gg1 where id=" + lID.ToString());
                    Refresh1();

                }
            }
        }
        //预览
        private void yl_Click(object sender, EventArgs e)
        {
            frm_MeetingItem frm1 = new frm_MeetingItem();


            frm1.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void grdMain_DoubleClick(object sender, EventArgs e)
        {
            frmGGView1 frm1 = new frmGGView1();
            long HInterID = 0;

            if (this.grdMain.CurrentRow == null) return;
            HInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("id")].Value);
            // A zero id, from an empty or non-numeric cell, opens nothing.
            if (HInterID == 0) return;
            frm1.ID = HInterID;
            // Show comes before Display, so the view form is already on screen and non-modal when
            // it loads the record for ID.
            frm1.Show();
            frm1.Display();

        }
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        /// <summary>
        /// 数据加载
        /// </summary>
        private void LoadData()
        {
            SQLHelper.ClsCN cn = new SQLHelper.ClsCN();

            System.Data.DataSet ds;

            // Every column except id and isview gets a display header as its alias; id keeps its
            // name, which Fun_GetCol("id") depends on.
            string sSql =  " select   id,isview,operator 发布人, context 会议主题,opdate 发布日期,Description 参会人员 from oa_gg1 order by opdate desc";
            // A null DataSet signals failure, with the reason left in ClsPub.sExeReturnInfo for
            // the message below.
            ds = cn.RunProcReturn(sSql, "oa_gg1", ref Pub_Class.ClsPub.sExeReturnInfo);

            if (ds == null)
            {
                MessageBox.Show("显示失败！原因：" + Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                // Binding the DefaultView comes before DisplayGrid so the saved layout is applied
                // to columns that already exist.
                this.grdMain.DataSource = ds.Tables[0].DefaultView;
                DBUtility.Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, "",0);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first keeps a slow load from being started again by the next tick.
            this.timer1.Enabled = false;
            LoadData();
            
            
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
            //保存
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            //恢复默认列宽
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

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
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGGList1));
            this.pPic = new Panel();
            this.panel1 = new Panel();
            this.lbljl = new Label();
            this.lbldj = new Label();
            this.lblCaption = new Label();
            this.Tool = new ToolStrip();
            this.tc = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.mrlk = new ToolStripButton();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.bclk = new ToolStripButton();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.timer1 = new Timer(this.components);
            this.timer2 = new Timer(this.components);
            this.grdMain = new DataGridView();
            this.grdPrint = new DataGridView();
            this.grdSum = new DataGridView();
            this.pPic.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Tool.SuspendLayout();
            ((ISupportInitialize)(this.grdMain)).BeginInit();
            ((ISupportInitialize)(this.grdPrint)).BeginInit();
            ((ISupportInitialize)(this.grdSum)).BeginInit();
            this.SuspendLayout();
            // 
            // pPic
            // 
            this.pPic.BackColor = Color.White;
            this.pPic.BackgroundImage = ((Image)(resources.GetObject("pPic.BackgroundImage")));
            this.pPic.BackgroundImageLayout = ImageLayout.None;
            this.pPic.Controls.Add(this.panel1);
            this.pPic.Controls.Add(this.lblCaption);
            this.pPic.Dock = DockStyle.Top;
            this.pPic.Location = new Point(0, 50);
            this.pPic.Name = "pPic";
            this.pPic.Size = new Size(669, 53);
            this.pPic.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbljl);
            this.panel1.Controls.Add(this.lbldj);
            this.panel1.Dock = DockStyle.Right;
            this.panel1.Location = new Point(455, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(214, 53);
            this.panel1.TabIndex = 7;
            // 
            // lbljl
            // 
            this.lbljl.AutoSize = true;
            this.lbljl.Location = new Point(24, 30);
            this.lbljl.Name = "lbljl";
            this.lbljl.Size = new Size(11, 12);
            this.lbljl.TabIndex = 1;
            this.lbljl.Text = " ";
            // 
            // lbldj
            // 
            this.lbldj.AutoSize = true;
            this.lbldj.Location = new Point(24, 12);
            this.lbldj.Name = "lbldj";
            this.lbldj.Size = new Size(0, 12);
            this.lbldj.TabIndex = 0;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = Color.Transparent;
            this.lblCaption.Cursor = Cursors.No;
            this.lblCaption.Font = new Font("宋体", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new Point(12, 15);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(142, 21);
            this.lblCaption.TabIndex = 4;
            this.lblCaption.Text = "会议通知列表";
            this.lblCaption.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new Size(22, 22);
            this.Tool.Items.AddRange(new ToolStripItem[] {
            this.tc,
            this.toolStripSeparator3,
            this.toolStripSeparator9,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator8});
            this.Tool.Location = new Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new Padding(0);
            this.Tool.Size = new Size(669, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 16;
            this.Tool.Text = "toolStrip1";
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = ContentAlignment.BottomCenter;
            this.tc.ImageScaling = ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new Size(36, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tc.Click += new EventHandler(this.tc_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 50);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = ToolStripItemAlignment.Right;
            this.mrlk.Image = ((Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = TextImageRelation.ImageAboveText;
            this.mrlk.Click += new EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = ToolStripItemAlignment.Right;
            this.bclk.Image = ((Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = TextImageRelation.ImageAboveText;
            this.bclk.Click += new EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(6, 50);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = SystemColors.InactiveCaption;
            this.grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = DockStyle.Fill;
            this.grdMain.Location = new Point(0, 103);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new Size(669, 423);
            this.grdMain.TabIndex = 19;
            this.grdMain.DoubleClick += new EventHandler(this.grdMain_DoubleClick);
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new Point(772, 146);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new Size(25, 24);
            this.grdPrint.TabIndex = 8;
            this.grdPrint.Visible = false;
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = SystemColors.Control;
            this.grdSum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = DockStyle.Bottom;
            this.grdSum.Location = new Point(0, 526);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = ScrollBars.None;
            this.grdSum.Size = new Size(669, 19);
            this.grdSum.TabIndex = 47;
            // 
            // frmGGList1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(669, 545);
            this.Controls.Add(this.grdPrint);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.Name = "frmGGList1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "      ";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmGGList1_Load);
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            ((ISupportInitialize)(this.grdMain)).EndInit();
            ((ISupportInitialize)(this.grdPrint)).EndInit();
            ((ISupportInitialize)(this.grdSum)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
