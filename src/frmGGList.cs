/*
 * Shows a read-only list of records from oa_gg1 or oa_gg2 in grdMain, chosen by whether OpGG2 is
 * checked. Refresh1 runs on load and whenever OpGG2's checked state changes. Both radio buttons
 * sit in pPic, so selecting OpGG1 unchecks OpGG2 and also reloads the list. sc_Click deletes the
 * current row from whichever table is bound, then reloads.
 */
using System;
using System.Windows.Forms;
using DBUtility;
using SQLHelper;
using Pub_Class;

namespace DORRENOR
{
    public partial class frmGGList : System.Windows.Forms.Form
    {
        public frmGGList()
        {
            InitializeComponent();
        }

        private void InitUI()
        {
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        private void cmdQuery_Click(object sender, System.EventArgs e)
        {
            Refresh1();
        }
        public string ViewName = "";
        // 会议通知 as frmGGList1 lists them, or 公司文件 as frmGGList2 does, as the radio buttons choose
        private void Refresh1()
        {
            // At load neither radio button is checked, so OpGG2.Checked is false and the oa_gg1
            // query runs first.
            string sSql = OpGG2.Checked
                ? " select   id,isview,operator 用户,tm as  主题,opdate 发布日期,Description 参会人员 from oa_gg2 order by opdate desc"
                : " select   id,isview,operator 发布人, context 会议主题,opdate 发布日期,Description 参会人员 from oa_gg1 order by opdate desc";
            // sc_Click takes its target table from the bound table's TableName, so the name passed
            // here must match the table being queried.
            System.Data.DataSet ds = new ClsCN().RunProcReturn(sSql, OpGG2.Checked ? "oa_gg2" : "oa_gg1", ref ClsPub.sExeReturnInfo);
            // A null DataSet means the query failed; sExeReturnInfo, filled by reference, carries
            // the reason shown.
            if (ds == null)
            {
                MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                return;
            }
            grdMain.DataSource = ds.Tables[0].DefaultView;
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "", 0);
        }

        private void sx_Click(object sender, System.EventArgs e)
        {
            Refresh1();
        }

        private void frmGGList_Load(object sender, System.EventArgs e)
        {
            InitUI();
            Refresh1();
        }

        private void xz_Click(object sender, System.EventArgs e)
        {
            frm_MeetingBill MyForm = new frm_MeetingBill();
            MyForm.HInterID = 0;
            // ShowDialog blocks, so Refresh1 runs only after the bill form has closed.
            MyForm.ShowDialog();
            Refresh1();
        }

        private void dj_Click(object sender, System.EventArgs e)
        {
          
        }

        private void sc_Click(object sender, System.EventArgs e)
        {
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("没有选择项目！");
                return;
            }
            SQLHelper.ClsCN MyCn=new ClsCN();
            long lID;
            // The id column comes first in both queries; isLong converts the cell value to the key
            // used in the DELETE.
            lID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells["id"].Value);
            if (MessageBox.Show("确定要删除当前单据？","提示",MessageBoxButtons.OKCancel)==System.Windows.Forms.DialogResult.OK)
            {
                MyCn.RunProc(" Delete from " + ((System.Data.DataView)grdMain.DataSource).Table.TableName + " where id="+lID.ToString());
                Refresh1();
            }
        }

        private void yl_Click(object sender, System.EventArgs e)
        {
            frm_MeetingItem  MyForm=new frm_MeetingItem ();
            MyForm.ShowDialog();
        }

        private void dy_Click(object sender, System.EventArgs e)
        {
          
        }


        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void mrlk_Click(object sender, System.EventArgs e)
        {
            // Restores grdMain's default column layout for this form's name.
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

      

        
    }
}
