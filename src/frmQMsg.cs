/*
 * Lists staff from gy_czygl in a grid and marks in red those whose logintime lies within five
 * minutes of the database server's current time, with online and total counts shown at the bottom.
 * On load, initGridFJ builds the four columns, Display fills and colours the rows, and the two
 * counters are then copied into the labels. Double-clicking a grid row, or a node in a tree built
 * by LoadTree, opens frmSMsg from the current user to that person. Pressing Enter in the search
 * box binds name matches to the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using SQLHelper;
using Pub_Class;
using System.Data.SqlClient;
using System.Data;
namespace DORRENOR
{
    public partial class frmQMsg : Form
    {
        /// <summary>
        /// Rows marked online by Display; it is added to on each call, never reset.
        /// </summary>
        public int lblQty = 0;
        /// <summary>
        /// Every row Display visits, online or not.
        /// </summary>
        public int lblQty2 = 0;
        /// <summary>
        /// Column indices into grdMain; initGridFJ creates exactly these four and shows only
        /// czymcCol.
        /// </summary>
        public const int picCol = 0;
        public const int czymcCol = 1;
        public const int logintimeCol = 2;
        public const int logintime2Col = 3;
        /// <summary>
        /// Recipient source for treeView1_MouseDoubleClick, set by a tree click or replaced by
        /// grdMain_DoubleClick.
        /// </summary>
        private TreeNode CurNode = new TreeNode();
        public frmQMsg()
        {
            InitializeComponent();
        }
        public void Display()
        {

            DisplayCSFJ();
            for (int i = 0; i <= grdMain.Rows.Count - 1; i++)
            {
                    // Both times come from one query, so only server time is compared: logintime
                    // 10:00 with server time 10:04 gives 10:05 >= 10:04, red; at 10:06 the row is
                    // black.
                    if (ClsPub.isDate(grdMain.Rows[i].Cells[logintimeCol].Value).AddMinutes(5) >= ClsPub.isDate(grdMain.Rows[i].Cells[logintime2Col].Value))
                    {
                        grdMain.Rows[i].Cells[czymcCol].Style.ForeColor = System.Drawing.Color.Red;
                        lblQty = lblQty + 1;
                    }
                    else
                    {
                        grdMain.Rows[i].Cells[czymcCol].Style.ForeColor = System.Drawing.Color.Black;
                    }
                lblQty2 = lblQty2 + 1;
            }
        }
        private void DisplayCSFJ()
        {
            ClsCN conn = new ClsCN();
            DataSet ds = new DataSet();
            // getdate() runs on the server, so every row carries the same reference time
            // regardless of the client clock.
            string sql = "select czymc 职员,logintime,getdate() logintime2 from  gy_czygl order by czymc";
            ds = conn.RunProcReturn(sql, "gy_czygl");
            // With no result or no rows the grid stays empty and Display's loop does nothing.
            if (ds == null || ds.Tables[0].Rows.Count == 0) { return; }
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // Cells are written at index i, which is the new row only because initGridFJ set
                // RowCount to 0 first.
                grdMain.Rows.Add();
                grdMain.Rows[i].Cells[czymcCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["职员"]);
                grdMain.Rows[i].Cells[logintimeCol].Value = ClsPub.isDate(ds.Tables[0].Rows[i]["logintime"]);
                grdMain.Rows[i].Cells[logintime2Col].Value = ClsPub.isDate(ds.Tables[0].Rows[i]["logintime2"]);
            }
        }
        

        public static void LoadTree(TreeView tv, string Text)
        {
            try
            {
                ClsCN conn = new ClsCN();
                tv.Nodes.Clear();
                // Root keyed "T0" shows image 0, or 1 when selected; LoadAllNodes then adds one
                // child per staff row.
                TreeNode tNode = tv.Nodes.Add("T0", Text, 0, 1);
                LoadAllNodes(tNode);
            }
            catch (System.Exception er)
            {
                System.Windows.Forms.MessageBox.Show("加载树型失败！" + er.Message, "提示");
            }
        }
        public static void LoadAllNodes(TreeNode sNode)
        {
            ClsCN conn = new ClsCN();
            if (sNode != null)
            {
                try
                {
                    sNode.Nodes.Clear();
                    System.Data.DataSet tDataSet = conn.RunProcReturn("select czymc,logintime from  gy_czygl order by czymc", "czymc", ref ClsPub.sExeReturnInfo);
                    for (int i = 0; i < tDataSet.Tables[0].Rows.Count; i++)
                    {
                        // Key is "T" plus the login time text; the node text is the name that
                        // treeView1_MouseDoubleClick sends to.
                        TreeNode tnode = sNode.Nodes.Add("T" + tDataSet.Tables[0].Rows[i]["logintime"].ToString(), tDataSet.Tables[0].Rows[i]["czymc"].ToString(), 0, 1);
                    }

                    sNode.Expand();
                }
                catch (System.Exception er)
                {
                    System.Windows.Forms.MessageBox.Show("加载子项目失败！" + er.Message, "提示");
                }
            }
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            CurNode = e.Node;
            if (CurNode == null) { return; }
           
        }

        private void frmQMsg_Load(object sender, EventArgs e)
        {

            // Columns must exist before Display writes cells by index, and labels are set only
            // after Display has counted.
            initGridFJ();
            Display();
            this.txtlblQty.Text = lblQty.ToString();
            this.txtlblQty2.Text = lblQty2.ToString();

        }

        private void treeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            frmSMsg f = new frmSMsg();
            string ss = CurNode.Text;
            // An empty node text falls back to the literal "Deptid" as recipient.
            if (ss == "") { ss = "Deptid"; }
            f.fromoperator = ClsPub.CurUserName;
            f.tooperator = ss;
            f.Show();

        }

        private void initGridFJ()
        {
            grdMain.ColumnCount = 4;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name + grdMain.Name);
            grdMain.ReadOnly = true;
            grdMain.RowCount = 0;

            grdMain.Columns[0].HeaderText = "序号";
            grdMain.Columns[1].HeaderText = "职员";
            grdMain.Columns[2].Visible = false;
            grdMain.Columns[3].Visible = false;

            grdMain.Columns[0].Visible = false;
            ClsPub.GetGridView(grdMain, this.Name + grdMain.Name, ClsPub.AppPath);

        }

        private void grdMain_DoubleClick(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null) { return; }
            // Wraps the row's name in a new node to reuse the tree double-click handler, passing
            // null event args, which that handler never reads.
            CurNode = new TreeNode(ClsPub.isStrNull(grdMain.CurrentRow.Cells[czymcCol].Value));
            treeView1_MouseDoubleClick(sender, null);
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void txtlblQty_Click(object sender, EventArgs e)
        {

        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.textBox1.Text == "")
                {
                    MessageBox.Show("请填写查询内容");
                }
                else
                {
                    ClsCN conn = new ClsCN();
                    DataSet ds = new DataSet();
                    string sql = "", strWhere = "";
                    
                        // Quotes are doubled so the typed text stays inside the string literal; %
                        // on both sides matches it anywhere in the name.
                        sql = " select czymc 职员  from  gy_czygl where czymc like '%" + this.textBox1.Text.Replace("'", "''") + "%' ";

                  
                    

                    ds = conn.RunProcReturn(sql, "gy_czygl", ref ClsPub.sExeReturnInfo);
                    if (ds == null)
                    {
                        MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                        return;
                    }

                    // The online and total labels are left as they were after a search.
                    grdMain.DataSource = ds.Tables[0].DefaultView;
                    Gy_BaseFun.DisplayGrid(grdMain, this.Name);
                }
            }
        }

        private void grdMain_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
