/*
 * Shows the forum records from table oa_ltmain in grid grdmain. On load, InitUI prepares the grid
 * under this form's Name. The designer starts timer1 enabled, and its first tick runs LoadData,
 * which queries the table, binds the result and applies the stored layout. Double-clicking a row
 * opens frmLTView for that row's id. The toolbar buttons save or restore column widths under the
 * same form Name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
namespace DORRENOR
{
    public partial class frmLTList : Form
    {
        public string ViewName = "";
        public frmLTList()
        {
            InitializeComponent();
        }
        private void InitUI()
        {
            // The grid layout is keyed by this.Name, the same key that DisplayGrid, SaveGrid and
            // DefaultGridView use, so renaming the form switches to a different stored layout.
            DBUtility.Xt_BaseBillFun.initGridList(grdmain, this.Name);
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

        private void frmLTList_Load(object sender, EventArgs e)
        {
            
            InitUI();
            Refresh1();
        }

        private void xz_Click(object sender, EventArgs e)
        {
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
            if (grdmain.CurrentRow == null)
            {
                MessageBox.Show("没有选择项目！");
                return;
            }
            SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
            // The "hid" column exists because LoadData aliases id as hid, and isLong turns the
            // cell value into the numeric id used in the delete.
            long lID = Pub_Class.ClsPub.isLong(grdmain.Rows[grdmain.CurrentRow.Index].Cells[Fun_GetCol("hid")].Value);
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                cn.RunProc(" Delete from oa_ltmain where id=" + lID);
                Refresh1();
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

        private void grdMain_DoubleClick(object sender, EventArgs e)
        {
            frmLTView frm = new frmLTView();
            long rcid = 0;
            if (grdmain.CurrentRow == null) return;
            rcid = Pub_Class.ClsPub.isLong(grdmain.Rows[grdmain.CurrentRow.Index].Cells[Fun_GetCol("hid")].Value);
            // A row whose id converts to 0 opens no view.
            if (rcid == 0) return;
            frm.ID = rcid;
            frm.Show();
            // ID must be set before Display is called.
            frm.Display();

        }
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdmain);
        }
        private void LoadData()
        {
            SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
            DataSet ds;
            // The id is aliased as hid so that Fun_GetCol can find it by name, while the other
            // aliases become the grid's column headers.
            String sSQL = "  Select id hid,operator 楼主,context 主题,description 详细描述,opdate 发表日期 from oa_ltmain ";
            // A null DataSet is treated as failure, and the reason is read back from
            // sExeReturnInfo, which is passed by ref.
            ds = cn.RunProcReturn(sSQL, "oa_ltmain", ref Pub_Class.ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show("显示失败！原因：" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            else
            {
                grdmain.DataSource = ds.Tables[0].DefaultView;
                // The layout is applied after binding, so the bound columns already exist when
                // their widths and visibility are set.
                DBUtility.Xt_BaseBillFun.DisplayGrid(grdmain, this.Name, "", 0);
            }


        }
        
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so each enable gives exactly one load. The designer sets
            // no Interval, so the default of 100 ms applies, and the OpGG handlers re-enable the
            // timer to reload.
            timer1.Enabled = false;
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
            DBUtility.Xt_BaseBillFun.SaveGrid(grdmain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdmain, this.Name);
        }
    }
}
