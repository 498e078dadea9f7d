/*
 * Lists rows of oa_gg2 in grdMain, newest opdate first, and lets the user open one row in
 * frmGGView2 by double-clicking it. timer1 is enabled in InitializeComponent, so LoadData runs on
 * its first tick rather than from Load, which only sets up the grid. The toolbar buttons save or
 * restore grdMain's column widths, keyed by the form's Name.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Model;
using DAL;
using DBUtility;
using SQLHelper;

namespace DORRENOR
{
    public partial class frmGGList2 : Form
    {
        public string ViewName = "";
        public frmGGList2()
        {
            InitializeComponent();
        }
        //初始化列表
        private void InitUI()
        {
                   // The form's Name is the same key that LoadData, bclk_Click and mrlk_Click pass
                   // to the other Xt_BaseBillFun calls.
                   Xt_BaseBillFun.initGridList(grdMain, Name); 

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

        private void frmGGList2_Load(object sender, EventArgs e)
        {
            InitUI();
            Refresh1();
        }

        private void xz_Click(object sender, EventArgs e)
        {
         
            frm_MeetingBill frm = new frm_MeetingBill();
            frm.HInterID = 0;
            frm.ShowDialog();
            Refresh1();
        }

        private void dj_Click(object sender, EventArgs e)
        {
        }

        private void sc_Click(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("没有选择项目！"); return;
            }
            SQLHelper.ClsCN cn = new SQLHelper.ClsCN();

            // Finds the id column through Fun_GetCol by its display name, so the query in LoadData
            // must keep a column named id.
            long id = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("id")].Value);
            //删除
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // The id has already been converted to a long, so only a number is put into this
                // SQL text.
                cn.RunProc(" Delete from oa_gg2 where id=" + id);
                Refresh1();
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
            frm_MeetingItem frm = new frm_MeetingItem();
            frm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {

        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void grdMain_DoubleClick(object sender, EventArgs e)
        {
            frmGGView2 frm = new frmGGView2();
            if (grdMain.CurrentRow == null) return;
            long iIndex = 0;
            iIndex = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("id")].Value);
            // An id of 0 opens no viewer.
            if (iIndex == 0) return;
            frm.ID = iIndex;
            frm.Show();
            // Display is called after Show, once frm.ID has been set.
            frm.Display();
        }

        //通用用－根据列表显示名称返回Column位置
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        private void LoadData()
        {
            SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
            string sSql = "";
            sSql = " select   id,isview,operator 用户,tm as  主题,opdate 发布日期,Description 参会人员 from oa_gg2 order by opdate desc";
       
            System.Data.DataSet ds;
            // On failure ds is null, and RunProcReturn writes the reason into the shared
            // ClsPub.sExeReturnInfo through the ref argument.
            ds = cn.RunProcReturn(sSql, "oa_gg2", ref Pub_Class.ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show("显示失败！原因：" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }

            // Binds to the table's DefaultView, and DisplayGrid then formats the columns for this
            // form's Name.
            grdMain.DataSource = ds.Tables[0].DefaultView;
           Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "", 0);

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first, so the load runs once. With no Interval set it
            // keeps the 100 ms default, so this tick comes about 100 ms after the form is built.
            this.timer1.Enabled = false;
            LoadData();
        }




        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name); 
        }
    }
}
