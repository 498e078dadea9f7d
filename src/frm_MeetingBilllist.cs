/*
 * Lists meeting bill rows from the view h_v_Oa_MeetingbillList in grdMain and acts on the selected
 * row. On load, Refresh1 filters by the model text box. The designer-enabled timer then fires once
 * and calls Display, which reloads by CurNode and replaces that result. After the editor, delete
 * and refresh buttons, Refresh1 runs and then Display, so Display's rows are the ones shown. The
 * verify and restore actions write HChecker directly through ClsCN, while the import action
 * deletes and runs a stored procedure inside one transaction.
 */
using System;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using System.Data;//导入命名空间
using DBUtility;
using System.Drawing.Printing;


namespace DORRENOR
{
    public partial class frm_MeetingBilllist : Form
    {
        /// <summary>
        /// One shared editor instance, reused by dj_Click and grdMain_DoubleClick, so whatever it
        /// holds stays between openings; xz_Click builds a fresh one instead.
        /// </summary>
        public frm_MeetingBill ofrm_MeetingBill = new frm_MeetingBill();
        TreeNode CurNode = new TreeNode();
        #region 定义属性
        public string ViewName = "";
        #endregion


        #region 过程
        public frm_MeetingBilllist()
        {
            InitializeComponent();
        }

        #region InitUI()
        void InitUI()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        #endregion
        #region Refresh()
        private void Display()
        {
            ClsCN cn = new ClsCN();
            DataSet DS;
            String sSQL;
            // A node named "T12" becomes "12", giving the filter hmainid=12. An empty Name falls
            // back to the column name itself, so the filter reads hmainid=hmainid and keeps every
            // row whose hmainid is not null.
            string sTreeName = CurNode.Name.Replace("T", "");
            if (sTreeName == "")
            {
                sTreeName = "hmainid";
            }
            // Only a node whose Text is exactly 会议纪要 skips the hmainid filter and lists the whole
            // view.
            if (CurNode.Text == "会议纪要")
            {
                sSQL = "Select * from h_v_Oa_MeetingbillList where 1=1 order by 项目代码";
                DS = cn.RunProcReturn(sSQL, "h_v_Oa_MeetingbillList", ref ClsPub.sExeReturnInfo);
                if (DS == null)
                {
                    MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                    return;
                }

                grdMain.DataSource = DS.Tables[0].DefaultView;
                Gy_BaseFun.DisplayGrid(grdMain, this.Name);
                return;
            }

            // sTreeName goes into the SQL unquoted, so it must be a number or the column name from
            // the fallback above.
            sSQL = "Select * from h_v_Oa_MeetingbillList where hmainid=" + sTreeName + " order by 项目代码";
            DS = cn.RunProcReturn(sSQL, "h_v_Oa_MeetingbillList", ref ClsPub.sExeReturnInfo);
            if (DS == null)
            {
                MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                return;
            }
            grdMain.DataSource = DS.Tables[0].DefaultView;
            Gy_BaseFun.DisplayGrid(grdMain, this.Name);
        }
        #endregion

        #region cmdLoadTree_Click(object sender, EventArgs e)
        private void cmdLoadTree_Click(object sender, System.EventArgs e)
        {
            Display();
        }
        #endregion

        #endregion


        #region 窗体事件过程
        //查询
        private void cmdQuery_Click(object sender, EventArgs e)
        {
            Refresh1();
        }
        //刷新
        #region Refresh1()
        private void Refresh1()
        {
            ClsCN cn = new ClsCN();
            DataSet DS;
            String sSQL;

            //改用查询语句

            sSQL = "Select * from h_v_Oa_MeetingbillList where   规格型号 like '%" + SqlText(txtHModel.Text) + "%'  ";

            DS = cn.RunProcReturn(sSQL, "h_v_Oa_MeetingbillList", ref ClsPub.sExeReturnInfo);
            if (DS == null)
            {
                MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                return;
            }

            grdMain.DataSource = DS.Tables[0].DefaultView;
            Gy_BaseFun.DisplayGrid(grdMain, this.Name);
        }
        #endregion
        private void sx_Click(object sender, EventArgs e)
        {
            // Both queries assign DataSource in turn, so the grid ends with Display's rows and
            // Refresh1's filter does not stay visible.
            Refresh1();
            Display();
        }
        //加载窗体
        private void frm_MeetingBilllist_Load(object sender, EventArgs e)
        {
            dtpHDate.Value = DateTime.Today.AddDays(-20);
            dtpHEDate.Value = DateTime.Today;
            // InitUI runs before the first query, so the grid is set up under this form's Name
            // before any DataSource is bound.
            InitUI();
            Refresh1();
        }
        //新增
        private void xz_Click(object sender, EventArgs e)
        {
            frm_MeetingBill asd = new frm_MeetingBill();
            // A new bill gets a fresh editor with HInterID 0 and zt true, while the edit paths set
            // zt false on the shared instance.
            asd.HInterID = 0;
            asd.zt = true;
            asd.ShowDialog();
            Refresh1();
            Display();
        }
        //修改
        private void dj_Click(object sender, EventArgs e)
        {

            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("没有选择项目！");
                return;
            }
            // FitemID is found through Fun_GetCol, but hmainid is read by column name directly.
            // Both columns must exist in the view.
            int iCol = Fun_GetCol("FitemID");
            ofrm_MeetingBill.id = grdMain.Rows[grdMain.CurrentRow.Index].Cells[iCol].Value.ToString();
            Int64 HInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells["hmainid"].Value);
            ofrm_MeetingBill.HInterID = HInterID;
            ofrm_MeetingBill.zt = false;
            ofrm_MeetingBill.ShowDialog();
            Refresh1();
            Display();

        }
        //删除
        private void sc_Click(object sender, EventArgs e)
        {
            // The permission check runs first, so a refused user never reaches the selection check
            // or the confirmation.
            if (ClsPub.Security_Log("OA_Manager", 1, true, ClsPub.CurUserName) == false)
            { return; }

            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("没有选择项目！");
                return;
            }
            ClsCN cn = new ClsCN();
            Int64 HInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells["hmainid"].Value);

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // The selected row's hmainid is used as the OA_MeetingBill HInterID. The grid
                // reloads only when the user chooses OK.
                cn.RunProc(" Delete from OA_MeetingBill where HInterID=" + HInterID.ToString());
                Refresh1();
                Display();
            }

        }

        //项目
        private void yl_Click(object sender, EventArgs e)
        {
         frm_MeetingItemList aa = new frm_MeetingItemList();
         aa .Show();
        }

        //导入
        private void dy_Click(object sender, EventArgs e)
        {
            ClsCN cn = new ClsCN();
            try
            {
                // This lookup runs before the transaction. No item with hnumber '001' stops the
                // import before anything is deleted.
                DataSet DS = cn.RunProcReturn("select * from oa_meetingitem where hnumber='001' ", "oa_meetingitem");
                if (DS == null || DS.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("没有[001]反馈项目！");
                    return;
                }
                Int64 HItemID = ClsPub.isLong(DS.Tables[0].Rows[0]["HItemID"]);

                // The delete and the procedure share one transaction, so a failure in either one
                // rolls back both. The delete only removes today's unverified type '1' bills for
                // that item: style 120 yields yyyy-mm-dd, matching HDate against the server's
                // current date.
                cn.BeginTran();
                cn.RunProc("delete from oa_meetingbill where HMeetID=" + HItemID.ToString() + " and isnull(hchecker,'')='' and HType='1' and HDate=convert(varchar(10),getdate(),120) ");

                cn.RunProc("exec h_p_OA_FKInfoToMeeting " + HItemID.ToString()+",'"+SqlText(ClsPub.CurUserName) +"'");
                cn.Commit();
                MessageBox.Show("导入成功！");
            }
            catch (Exception E)
            {
                cn.RollBack();
                MessageBox.Show("导入失败！" + E.Message);
            }
        }

        int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// Doubling single quotes keeps the value inside a '...' SQL literal. Null becomes an empty
        /// string.
        /// </summary>
        static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Same path as dj_Click: it loads the selected row into the shared editor, shows it
        /// modally, then reloads.
        /// </summary>
        private void grdMain_DoubleClick(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("没有选择项目！");
                return;
            }
            int iCol = Fun_GetCol("FitemID");
            ofrm_MeetingBill.id = grdMain.Rows[grdMain.CurrentRow.Index].Cells[iCol].Value.ToString();
            Int64 HInterID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells["hmainid"].Value);
            ofrm_MeetingBill.HInterID = HInterID;
            ofrm_MeetingBill.zt = false;
            ofrm_MeetingBill.ShowDialog();
            Refresh1();
            Display();
        }

        //验证
        private void sh_Click(object sender, EventArgs e)
        {

            ClsCN cn = new ClsCN();

            if (grdMain.CurrentRow == null)
            { return; }

            int iCol1 = Fun_GetCol("HChecker");
            string p1 = grdMain.Rows[grdMain.CurrentRow.Index].Cells[iCol1].Value.ToString();
            // An empty HChecker cell marks an unverified bill. Only then are the current user and
            // the time written.
            if (p1 == "")
            {
                int iCol2 = Fun_GetCol("HInterID");
                string p2 = grdMain.Rows[grdMain.CurrentRow.Index].Cells[iCol2].Value.ToString();
                // Format "s" gives yyyy-MM-ddTHH:mm:ss under the invariant culture, so the text
                // does not depend on the machine's locale.
                cn.RunProc("Update  Oa_Meetingbill set HChecker= '" + SqlText(ClsPub.CurUserName) + "',HCheckDate='" + DateTime.Now.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "'Where HInterID =  " + ClsPub.isLong(p2).ToString(), ref ClsPub.sExeReturnInfo);
                MessageBox.Show("已验证！");
                // Only Display reloads here, not Refresh1, so the grid shows the CurNode-based
                // list afterwards.
                Display();
            }
            else
            {
                MessageBox.Show("此单据已验证过！");
            }
        }
        //退出
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //引出
        private void dc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        //恢复
        private void qsh_Click(object sender, EventArgs e)
        {
            ClsCN cn = new ClsCN();
       
            if (grdMain.CurrentRow == null)
            { return; }
            int iCol1 = Fun_GetCol("HChecker");
            string p1 = grdMain.Rows[grdMain.CurrentRow.Index].Cells[iCol1].Value.ToString();
            // This is the reverse of sh_Click. It clears HChecker to '' (not null) and HCheckDate
            // to null, so a later verify sees an empty cell again.
            if (p1 == "")
            {
                MessageBox.Show("此单据未验证过！");
            }
            else
            {
                int iCol2 = Fun_GetCol("HInterID");
                string p2 = grdMain.Rows[grdMain.CurrentRow.Index].Cells[iCol2].Value.ToString();
                cn.RunProc("Update  Oa_Meetingbill set HChecker= '',HCheckDate=null  Where HInterID = " + ClsPub.isLong(p2).ToString(), ref ClsPub.sExeReturnInfo);
                MessageBox.Show("已恢复！");
                Display();
            }
        }

        private void set_Click(object sender, EventArgs e)
        {

           
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled before Display, so the tick runs only once. It fires shortly
            // after load, since the designer enables it with the default interval.
            timer1.Enabled = false;
            Display();
           
        }
        #endregion

        private void bclk_Click(object sender, EventArgs e)
        {
            // Passes the grid and this form's Name to the shared helper. The 默认列宽 button below
            // hands the same pair to DefaultGridView.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

    }
}
