/*
 * Shows the rows of table oa_gg3 in a read-only grid, newest first, and opens the selected one in
 * frmGGView3 on double-click. Loading happens in two stages: frmGGList3_Load prepares grdMain's
 * layout, then the first tick of timer1 runs the query once and binds the result. Grid layout is
 * keyed by this form's Name, which InitUI, LoadData, bclk_Click and mrlk_Click all pass to
 * Xt_BaseBillFun.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DORRENOR
{
    public partial class frmGGList3 : Form
    {
        public frmGGList3()
        {
            InitializeComponent();
        }
        //****初始化数据
        private void InitUI()
        {
            //初始化单据列表
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        //刷新单据
        private void cmdQuery_Click(object sender, EventArgs e)
        {
            Refresh1();

        }
        private void Refresh1()
        {


        }
        //刷新列表
        private void sx_Click(object sender, EventArgs e)
        {
            Refresh1();
        }
        //窗口装载时代码
        private void frmGGList3_Load(object sender, EventArgs e)
        {
            // InitUI must run before any data is bound, so the timer-driven LoadData finds grdMain
            // already prepared.
            InitUI();
            Refresh1();
        }
        //新增单据
        private void xz_Click(object sender, EventArgs e)
        {
            frm_MeetingBill frm = new frm_MeetingBill();
            frm.HInterID = 0;
            frm.ShowDialog();

            Refresh1();
        }
        //编辑单据
        private void dj_Click(object sender, EventArgs e)
        {



        }
        //删除单据
        private void sc_Click(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("没有选择项目！");
                return;
            }
            SQLHelper.ClsCN objSql = new SQLHelper.ClsCN();
            // The id is read before the confirmation prompt, so the row selected at click time is
            // the one deleted.
            Int64 lID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("id")].Value);
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                objSql.RunProc(" Delete from oa_gg3 where id=" + lID.ToString());
                Refresh1();
            }

        }
        //打开会议项目窗口
        private void yl_Click(object sender, EventArgs e)
        {
            frm_MeetingItem frm = new frm_MeetingItem();
            frm.ShowDialog();
        }
        //打印单据
        private void dy_Click(object sender, EventArgs e)
        {



        }
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }
        //双击单据
        private void grdMain_DoubleClick(object sender, EventArgs e)
        {
            frmGGView3 frm = new frmGGView3();
            Int64 lID = 0;
            // Double-clicking with no current row, such as on an empty grid, opens nothing; the
            // view form created above is then simply dropped.
            if (grdMain.CurrentRow == null) return;
            lID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("id")].Value);

            // A row whose id converts to 0 is not opened.
            if (lID == 0) return;

            // ID must be set before Display is called on the shown form.
            frm.ID = lID;
            frm.Show();
            frm.Display();

        }
        //取得当前单据列表控件中当前单据某列序号
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        private void LoadData()
        {
            SQLHelper.ClsCN objSql = new SQLHelper.ClsCN();
            DataSet ds;
            // The id and isview columns are kept so Fun_GetCol("id") can locate the key; ordering
            // by opdate desc puts the latest row on top.
            string sSql = " select   id,isview,operator 用户,tm as  主题,opdate 发布日期,Description 参会人员 from oa_gg3 order by opdate desc";
            ds = objSql.RunProcReturn(sSql, "oa_gg3", ref Pub_Class.ClsPub.sExeReturnInfo);
            // A null DataSet signals failure, with the reason filled into sExeReturnInfo through
            // the ref argument.
            if (ds == null)
            {
                MessageBox.Show("显示失败！原因：" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            grdMain.DataSource = ds.Tables[0].DefaultView;
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "", 0);
        }
        //装载数据
        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 is enabled at design time, so it is switched off before loading, making
            // LoadData run once per form.
            timer1.Enabled = false;
            LoadData();
        }
        //保存列宽
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        //默认列宽
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

    }
}
