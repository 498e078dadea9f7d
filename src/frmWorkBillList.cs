/*
 * Lists rows from oa_workbillmain in the read-only grid, filtered by a date range, receiver and
 * sender text, and a mode picked by the OpGG1 and OpGG2 radio buttons. Filter change events do not
 * query directly; each one re-enables timer1 (50 ms, enabled at startup), and its tick switches
 * itself off and calls LoadData, which builds the SQL, runs it through ClsCN and binds the result.
 * Double-clicking a row opens frmWorkBillView for that row's ID. Grid layout is prepared, shown,
 * saved and reset through Xt_BaseBillFun, keyed by this form's Name.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace DORRENOR
{
    public partial class frmWorkBillList : Form
    {
        public frmWorkBillList()
        {
            InitializeComponent();
        }

        private void button2_Click(object sender, EventArgs e)
        {          
            DBUtility.Gy_UserSelect z1 = new DBUtility.Gy_UserSelect();            
            z1.bSingle = true;
            // Single-select mode; the chosen value is read back only when IsOk is 1.
            z1.ShowDialog();            
            if (z1.IsOk == 1)
            {
                txtEmp2.Text = z1.sReturn;                
            }
            else
            {
                // Cancelling clears the sender filter. Either assignment fires
                // txtEmp2_TextChanged, which schedules a reload, but only if the text actually
                // changes.
                txtEmp2.Text ="";
            }
            z1.Dispose();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Switching the timer off first makes each burst of filter changes inside 50 ms
            // produce one query, not one per event.
            timer1.Enabled = false;
            LoadData();
        }

        private void LoadData()
        {
            SQLHelper.ClsCN clscn = new SQLHelper.ClsCN();
            DataSet dsData;            
            string sSQL;
            string sWh = "";
            // Single quotes are doubled so the typed text stays inside the SQL string literals.
            string sUser = txtHUser.Text.Replace("'", "''");

            if (txtEmp.Text != "")
            {
                // txtEmp filters on roperator and txtEmp2 on operator, both as substring LIKE
                // matches; empty boxes add no condition.
                sWh = " and roperator like '%" + txtEmp.Text.Replace("'", "''") + "%'";
            }            
            if (txtEmp2.Text != "")
            {
                sWh = sWh + " and operator like '%" + txtEmp2.Text.Replace("'", "''") + "%'";
            }    
            if (OpGG1.Checked)
            {
                // Public mode keeps rows with ispublic<>0 and takes opdate as the latest
                // oa_workbillsub opdate per mainid. The status column is '结案' when isend is
                // nonzero; otherwise isread=0 gives '未阅', and isBack decides between '已阅' and
                // '已回复'. For example, isend null, isread 1, isBack 0 gives '已阅'.
                sSQL = "select a.ID,a.Operator 发送人,a.rOperator 接收人,a.Context 主题,a.Description 内容,a.opdate 时间," +
                    "case when isnull(a.isend,0)=0 then "+
                        "case when a.isread=0 then '未阅' else "+
                            "case when a.isBack=0 then '已阅' else '已回复' end "+
                        " end "+
                    "else '结案' end 状态,"+
                    "a.hasten 催促次数 "+
                "from("+
                        "select distinct a.*,b.operator as boperator from("+
                            "Select a.isend,a.isback,a.hasten,a.id,operator,context,Description,b.opdate,roperator,isread from ("+
                                "select * from oa_workbillmain  where ispublic<>0"+
                            ")as a left join ("+
                                "select mainid,max(opdate)as opdate from oa_workbillsub group by mainid"+
                            ")as b on a.id=b.mainid"+
                        ")as a left join oa_workbillsub  b on a.roperator=b.operator and a.id=b.mainid"+
                ")as a "+
                "where opdate between '" + Pub_Class.ClsPub.isDate(dtpBDate.Value).ToShortDateString() +
                "' and '" + Pub_Class.ClsPub.isDate(dtpEDate.Value).ToShortDateString()+ " 23:59:59' " + sWh+" order by opdate desc";
            }
            else
            {
                // Personal mode joins oa_workbillsub2 and keeps rows whose operator or sub-row
                // roperator equals sUser. When sUser is empty, ''='' is true and no user limit
                // applies. DISTINCT collapses repeats from several matching sub-rows.
                sSQL = "select  a.ID,a.Operator 发送人,a.rOperator 接收人,a.Context 主题,a.Description 内容,a.opdate 时间 "+
                    ",case when isnull(a.isend,0)=0 then "+
                    "case when a.isread=0 then '未阅' else "+
                        "case when a.isBack=0 then '已阅' else '已回复' end "+
                    " end "+
                    "else '结案' end 状态,"+
                    "a.hasten 催促次数 "+
                    "from("+
                            "select distinct a.roperator,id,operator,description,opdate,ispublic,a.isread,a.isend,context,isback,hasten from oa_workbillmain a,oa_workbillsub2 b where a.id=b.mainid "+
                                "and (''='" + sUser + "' or a.operator='" + sUser + "' or b.roperator='" + sUser + "')" +
                    ")as a "+
                    "where opdate between '" + Pub_Class.ClsPub.isDate(dtpBDate.Value).ToShortDateString() +
                "' and '" + Pub_Class.ClsPub.isDate(dtpEDate.Value).ToShortDateString() + " 23:59:59'  " + sWh + " order by opdate desc";
            }
            // A null result means failure, with the reason written into sExeReturnInfo through the
            // ref argument.
            dsData = clscn.RunProcReturn(sSQL, "oa_workbillmain", ref Pub_Class.ClsPub.sExeReturnInfo);
            if (dsData == null)
            {
                MessageBox.Show("显示失败！原因：" + Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                this.grdMain.DataSource = dsData.Tables[0].DefaultView;
                DBUtility.Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, "",0);
            }        
        }

        private void frmWorkBillList_Load(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.initGridList(this.grdMain, this.Name);       
            // The user box is locked to the current user, so personal mode always filters by that
            // name.
            txtHUser.Text = Pub_Class.ClsPub.CurUserName;
            txtHUser.Enabled = false;
            button1.Enabled = false;
            // Setting both dates fires their ValueChanged handlers. The timer is already on, so
            // the first tick loads the last 30 days.
            dtpBDate.Value = DateTime.Now.AddDays(-30);
            dtpEDate.Value = DateTime.Now;
        }

        private void grdMain_DoubleClick(object sender, EventArgs e)
        {
            frmWorkBillView z1 = new frmWorkBillView();
            long x1 = 0;
            if (this.grdMain.CurrentRow == null) return;
            // The ID cell is located by column name rather than position, so saved column orders
            // do not break the lookup. A zero result, including an unparseable value, opens
            // nothing.
            x1 = Pub_Class.ClsPub.isLong(grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("id")].Value);
            if (x1 == 0) return;
            z1.ID = x1;
            // The view is shown before Display is called on it.
            z1.Show();
            z1.Display();
        }
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol( sCol, this.grdMain );       
        }

        private void OpGG1_CheckedChanged(object sender, EventArgs e)
        {
            // Switching modes fires CheckedChanged on both radio buttons, and the timer merges the
            // two events into one reload.
            timer1.Enabled = true;
        }

        private void OpGG2_CheckedChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dtpBDate_ValueChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dtpEDate_ValueChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void txtEmp_TextChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void txtEmp2_TextChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves the current column layout under this form's Name; mrlk_Click restores the
            // default layout for the same key.
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
    }
}
