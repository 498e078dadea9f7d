/*
 * Shows a filtered list of feedback records in a read-only grid and lets the user open one, pick a
 * sender, or save and restore column widths. Every filter control (the receiver and sender boxes,
 * both date pickers, the public/personal radio buttons) only switches the 50 ms timer on. The
 * timer tick switches itself off and then calls LoadData, so several changes made before one tick
 * lead to a single query. The timer starts enabled, so the first load also runs shortly after the
 * form opens, once the Load handler has filled in the user and the date range.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SQLHelper;
using Pub_Class;
using DBUtility;
using BaseSet;

namespace DORRENOR
{
    public partial class frmFKList : Form
    {
        public frmFKList()
        {
            InitializeComponent();
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void txtHReceiveMan_TextChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Switching off before loading makes each tick load only once. A later filter change
            // has to switch the timer back on.
            timer1.Enabled = false;
            LoadData();
        }
        private void LoadData()
        {
            ClsCN cnn = new ClsCN();
            DataSet ds;
            string str;
            string tj = "";
            // Single quotes are doubled so the user name stays inside the quoted SQL literal.
            string sUser = this.txtHUser.Text.Replace("'", "''");
            // The receiver and sender boxes add substring LIKE conditions. Typing "li" into the
            // receiver box appends "and roperator like '%li%'".
            if (txtEmp.Text != "")
            {
                tj = " and roperator like '%" + txtEmp.Text.Replace("'", "''") + "%'";
            }
            if (txtEmp2.Text != "")
            {
                tj = tj + " and operator like '%" + txtEmp2.Text.Replace("'", "''") + "%'";
            }
            // The public query keeps only oa_fkmain rows with ispublic<>0. Its time column is the
            // latest oa_fksub opdate for each mainid, not the main record's own date.
            if (OpGG1.Checked)
            {
                // The status column reads the flags in order: a non-zero isend gives the closed
                // status, then isread=0 gives unread, then isBack=0 gives read, and otherwise
                // replied. For example, isend=0, isread=1, isBack=0 shows read.
                str = "select a.ID,a.Operator 发送人,a.rOperator 接收人,a.Context 主题,a.Description 内容,a.opdate 时间,case when isnull(a.isend,0)=0 then case when a.isread=0 then '未阅' else case when a.isBack=0 then '已阅' else '已回复' end  end else '结案' end 状态,a.hasten 催促次数 from"
                     + "(select distinct a.*,b.operator as boperator from"
                     + "(Select a.isend,a.isback,a.hasten,a.id,operator,context,Description,b.opdate,roperator,isread from "
                     + "(select * from oa_fkmain  where ispublic<>0)as a left join (select mainid,max(opdate)as opdate from oa_fksub group by mainid)as b "
                     + "on a.id=b.mainid)as a left join oa_fksub  b on a.roperator=b.operator and a.id=b.mainid)as a where opdate between '" + ClsPub.isDate(dtpBDate.Value).ToShortDateString() + "' and '" + ClsPub.isDate(dtpEDate.Value).ToShortDateString() + " 23:59:59' " + tj + " order by opdate desc";
            }
            else
            {
                // The personal query joins oa_fksub2. An empty user name matches every row;
                // otherwise the current user must be the sender or a receiver there. The end date
                // has 23:59:59 appended so the whole last day is included.
                str = "select  a.ID,a.Operator 发送人,a.rOperator 接收人,a.Context 主题,a.Description 内容,a.opdate 时间 ,case when isnull(a.isend,0)=0 then case when a.isread=0 then '未阅' else case when a.isBack=0 then '已阅' else '已回复' end  end else '结案' end 状态,a.hasten 催促次数 from"
                      + "(select distinct a.roperator,id,operator,description,opdate,ispublic,a.isread,a.isend,context,isback,hasten from oa_fkmain a,oa_fksub2 b where a.id=b.mainid and ('" + sUser + "'='' or a.operator='" + sUser + "' or b.roperator='" + sUser + "'))"
                      + "as a where opdate between '" + ClsPub.isDate(dtpBDate.Value).ToShortDateString() + "' and '" + ClsPub.isDate(dtpEDate.Value).ToShortDateString() + " 23:59:59'  " + tj + " order by opdate desc";
            }
            ds = cnn.RunProcReturn(str, "oa_fkmain", ref ClsPub.sExeReturnInfo);
            // A null DataSet means the query failed, and the reason comes back through
            // ClsPub.sExeReturnInfo.
            if (ds == null)
            {
                MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
            }
            else
            {
                this.grdMain.DataSource = ds.Tables[0].DefaultView;
                Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, "", 0);
            }
        }

        private void frmFKList_Load(object sender, EventArgs e)
        {
            Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
            // The user box is filled with the current user and locked, so the personal branch
            // always filters on that user.
            txtHUser.Text = ClsPub.CurUserName;
            this.txtHUser.Enabled = false;
            this.button1.Enabled = false;
            // The default range is the last 30 days up to now.
            dtpBDate.Value = System.DateTime.Now.AddDays(-30);
            this.dtpEDate.Value = System.DateTime.Now;
        }


        private void button2_Click(object sender, EventArgs e)
        {
            Gy_UserSelect f = new Gy_UserSelect();
            f.bSingle = true;
            f.ShowDialog();
            if (f.IsOk == 1)
            {
                
                // A cancelled selection clears the sender filter. Either outcome changes the text,
                // which fires TextChanged and reloads the grid.
                this.txtEmp2.Text = f.sReturn;
                
            }
            else
            {
                this.txtEmp2.Text = "";
            }
            f.Dispose();
        }

        private void dtpBDate_ValueChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dtpEDate_ValueChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void grdMain_DoubleClick(object sender, EventArgs e)
        {
            frmFKView f = new frmFKView();
            long id = 0;
            if (this.grdMain.CurrentRow == null) return;
            // The id cell is found by column name through Fun_GetCol. An id of 0 opens nothing.
            id = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("id")].Value);
            if (id == 0) return;
            f.ID = id;
            f.Show();
            f.Display();
        }
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }

        private void txtEmp2_TextChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void OpGG2_CheckedChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void OpGG1_CheckedChanged(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void grdMain_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            Gy_ErrType f = new Gy_ErrType();
            f.Show();
        }
    }
}
