/*
 * Shows a staff contact list, with a department tree on the left and a read-only grid of contacts
 * on the right that is filtered by the clicked tree node. The tree has one root, keyed "T0", and
 * every department row from deptlist sits directly under it, keyed "T" plus its fitemid. Stripping
 * the "T" from a node key gives the id used to query, edit or delete. CurNode holds the last
 * clicked node and drives Display, the group edit and delete buttons, and adding an employee.
 * Employee add and edit go through the shared ofrm_add1 dialog, and most toolbar actions reload
 * the tree, the grid or both afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Pub_Class;

namespace DORRENOR
{
    public partial class frm_txl1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays 0 in the shown code and is read only by Init as a grid column index.
        /// </summary>
        private int HItemIDCol = 0;
        private int HNumberCol = 0;
        /// <summary>
        /// Starts as an empty node whose Name and Text are both "", so Display and xz_Click can
        /// read it before any click.
        /// </summary>
        private TreeNode CurNode = new TreeNode();

        /// <summary>
        /// Both dialogs are created once and reused for every ShowDialog, so fields set on them
        /// before one showing persist into the next.
        /// </summary>
        public node_add1 onode_add1 = new node_add1();
        public frm_add1 ofrm_add1 = new frm_add1();

        public int FitemID;
        public string Fnumber;
        public string Fname;
        public string Tel;
        public string InnerTel;
        public string Mobile;
        public string Email;
        public string Virtual;
        public string FRemark;

        /// <summary>
        /// Set by Modify and read by Init to choose between the new-record and modify paths.
        /// </summary>
        public Pub_Class.ClsPub.Enum_InputMode InputMode;
        public frm_txl1()
        {
            InitializeComponent();
        }
        private void Display()
        {
            SQLHelper.ClsCN CN = new SQLHelper.ClsCN();
            DataSet myds;
            string strsql = "";
            string num = "";
            // Node keys are "T" plus a department fitemid, so "T12" becomes "12".
            string Fitemid = CurNode.Name.Replace("T", "");
            long deptId;
            // An empty or non-numeric key becomes the column name itself, so the filter reads
            // "Deptid=Deptid" and matches every row with a non-null Deptid. This is what the first
            // Display at load produces.
            if (Fitemid == "" || !long.TryParse(Fitemid, out deptId))
            {
                Fitemid = "Deptid";
            }

            // The root node's text is the form's Text, which is "通讯录", so clicking the root lists
            // every contact unfiltered.
            if (CurNode.Text == "通讯录")
            {
                strsql = "Select * from h_v_EmployeeConList where 1=1 order by 通讯录代码";
                myds = CN.RunProcReturn(strsql, "h_v_EmployeeConList", ref ClsPub.sExeReturnInfo);
                if (myds == null)
                {
                    MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                    return;
                }
                grdMain.DataSource = myds.Tables[0].DefaultView;
                DBUtility.Gy_BaseFun.DisplayGrid(grdMain, this.Name);
            }
            else
            {
                // At this point Fitemid is either the parsed number or the literal "Deptid".
                strsql = "Select * from h_v_EmployeeConList where Deptid=" + Fitemid + " order by 通讯录代码";
                myds = CN.RunProcReturn(strsql, "h_v_EmployeeConList", ref ClsPub.sExeReturnInfo);
                if (myds == null)
                {
                    MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                    return;
                }
                grdMain.DataSource = myds.Tables[0].DefaultView;
                DBUtility.Gy_BaseFun.DisplayGrid(grdMain, this.Name);
            }
        }
        /// <summary>
        /// Not wired to any event; frm_txl1_Load and cmdLoadTree_Click call it directly.
        /// </summary>
        private void Gy_Department_Load(object sender, EventArgs e)
        {
            LoadTree(TreeView, imageList1, this.Text);
            RefreshTool();
        }

        //刷新工具栏
        private void RefreshTool()
        {
        }
        //加载树型
        public static void LoadTree(TreeView tv, ImageList imageList1, string Text)
        {
            try
            {
                tv.Nodes.Clear();
                tv.ImageList = imageList1;
                // Image 0 is shown normally and image 1 when selected; departments use 1 for both.
                TreeNode MyNewNode = tv.Nodes.Add("T0", Text, 0, 1);
                LoadAllNodes(MyNewNode);
            }
            catch (Exception err)
            {
                MessageBox.Show("加载树型失败！" + err.Message, "提示");
            }
        }
        //加载下级项目
        public static void LoadAllNodes(TreeNode sNode)
        {
            SQLHelper.ClsCN CN = new SQLHelper.ClsCN();
            if (sNode != null)
            {
                try
                {
                    sNode.Nodes.Clear();
                    // Departments are added as a flat list under the root, ordered by Fnumber. A
                    // null result throws inside the try and shows the failure message.
                    DataSet MyDataSet = CN.RunProcReturn("select fitemid,Fnumber,Fname from  deptlist order by Fnumber", "deptlist", ref ClsPub.sExeReturnInfo);
                    for (int i = 0; i < MyDataSet.Tables[0].Rows.Count; i++)
                    {
                        // For example, fitemid 12, Fnumber "01" and Fname "Sales" give the key
                        // "T12" and the text "01-Sales".
                        TreeNode MyNewNode = sNode.Nodes.Add("T" + MyDataSet.Tables[0].Rows[i]["fitemid"].ToString(), MyDataSet.Tables[0].Rows[i]["Fnumber"].ToString() + "-" + MyDataSet.Tables[0].Rows[i]["Fname"].ToString(), 1, 1);
                    }
                    sNode.Expand();
                }
                catch (Exception err)
                {
                    MessageBox.Show("加载子项目失败！" + err.Message, "提示");
                }
            }
        }
        //选中树型节点事件
        void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            CurNode = e.Node;
            if (CurNode != null)
            {
                Display();
            }
        }
        private void jz_Click(object sender, EventArgs e)
        {
            //加组
            onode_add1.up_flag = true;
            // The tree is rebuilt after the modal dialog closes, so a group added there appears.
            onode_add1.ShowDialog();
            LoadTree(TreeView, imageList1, this.Text);
        }
        //改组
        private void gz_Click(object sender, EventArgs e)
        {
            SQLHelper.ClsCN CN = new SQLHelper.ClsCN();
            try
            {
                if (CurNode == null)
                {
                    return;
                }
                // Single quotes are doubled before the id goes into the literal. The root gives
                // "0", and if no row matches, the method returns without a message.
                string id = CurNode.Name.Replace("T", "");
                DataSet MyDataSet = CN.RunProcReturn("Select * from deptlist where fitemid='" + id.Replace("'", "''") + "'", "deptlist");
                if (MyDataSet.Tables[0].Rows.Count == 0)
                {
                    return;
                }
                // A fresh dialog is used for each edit and disposed afterwards, unlike the shared
                // onode_add1.
                node_add1 newnode = new node_add1();
                newnode.fitemid = MyDataSet.Tables[0].Rows[0]["fitemid"].ToString().Trim();
                newnode.Fnumber = MyDataSet.Tables[0].Rows[0]["Fnumber"].ToString().Trim();
                newnode.Fname = MyDataSet.Tables[0].Rows[0]["Fname"].ToString().Trim();
                newnode.ShowDialog();
                newnode.Dispose();
                LoadTree(TreeView, imageList1, this.Text);
            }
            catch (Exception err)
            {
                MessageBox.Show("改组失败！" + err.Message, "提示");
            }
        }
        private void Modify()
        {
            if (DBUtility.Gy_BaseFun.AllowRow(grdMain))
            {
                // Runs only when AllowRow accepts the grid's current row.
                InputMode = ClsPub.Enum_InputMode.Modfiy;
                RefreshTool();
                Init();
            }
        }
        private void sz_Click(object sender, EventArgs e)
        {
            SQLHelper.ClsCN CN = new SQLHelper.ClsCN();
            if (CurNode != null)
            {
                // The root is refused. Any key that does not parse to a number is skipped
                // silently.
                if (CurNode.Name == "T0")
                {
                    MessageBox.Show("此节点不可删除！");
                    return;
                }
                long lngID;
                if (long.TryParse(CurNode.Name.Replace("T", ""), out lngID))
                {
                    CN.Execute("delete from deptlist where fitemid=@p0", lngID);
                    // Only this node is removed; the tree is not reloaded and the grid is not
                    // refreshed.
                    CurNode.Remove();
                }
            }
        }
        private void cmdLoadTree_Click(object sender, EventArgs e)
        {
            // Same sequence as frm_txl1_Load. The tree is loaded twice, once inside
            // Gy_Department_Load and once here.
            Display();
            Gy_Department_Load(sender, e);
            LoadTree(TreeView, imageList1, this.Text);
        }
        private void xz_Click(object sender, EventArgs e)
        {

            // Text is "" only while CurNode is still the initial empty node.
            if (CurNode.Text == "")
            {
                MessageBox.Show("请选择需要新增职员的部门");
                return;
            }
            else
            {
                if (CurNode.Text == "通讯录")
                {
                MessageBox.Show("此节点不可新增职员表");
                return;
                    
                }
                // Both id and oDeptid receive the department id. Setting zt to true opens the
                // dialog for a new employee.
                ofrm_add1.id = CurNode.Name.Replace("T", ""); 
                ofrm_add1.oDeptid = CurNode.Name.Replace("T",""); 
                ofrm_add1.zt = true;
                ofrm_add1.ShowDialog();
            }
            Display();
        }

        private void grdMain_DoubleClick(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            // The FitemID column is found by header name, so its position in the view does not
            // matter.
            int ifitemid = Fun_GetCol("FitemID");
            ofrm_add1.id = grdMain.Rows[grdMain.CurrentRow.Index].Cells[ifitemid].Value.ToString();
            ofrm_add1.zt = false;
            ofrm_add1.ShowDialog();
            // LoadTree replaces every node, but CurNode keeps the old node object, so Display
            // still filters by the same Name and Text.
            LoadTree(TreeView, imageList1, this.Text);
            Display();
            
        }
        //获取列序号
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        private void Sub_Clear()
        {

        }

        private bool Init()
        {
            if (InputMode == ClsPub.Enum_InputMode.AddNew)
            {
                //新增
                Sub_Clear();
                RefreshTool();
                return true;
            }
            else
            {
                // The modify branch reads the row id but does nothing with it and returns false.
                long lng = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[HItemIDCol].Value);
                return false;
            }
        }
        private void frm_txl1_Load(object sender, EventArgs e)
        {
            // The grid is filled before the tree exists, using CurNode's empty state, so the first
            // load shows rows filtered by "Deptid=Deptid".
            Display();
            Gy_Department_Load(sender, e);
            LoadTree(TreeView, imageList1, this.Text);
        }

        private void xg_Click(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            // Same as the grid double-click, but the tree is not rebuilt afterwards.
            int ifitemid = Fun_GetCol("FitemID");
            ofrm_add1.id = grdMain.Rows[grdMain.CurrentRow.Index].Cells[ifitemid].Value.ToString();
            ofrm_add1.zt = false;
            ofrm_add1.ShowDialog();
            Display();
        }
    //删除职员
        private void sc_Click(object sender, EventArgs e)
        {
            SQLHelper.ClsCN CN = new SQLHelper.ClsCN();
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            System.Windows.Forms.DialogResult er = MessageBox.Show("确定要删除此职员信息吗？", "提示"
                                                                 , MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (er == DialogResult.Yes)
            {
             int ifitemid =   Fun_GetCol("FitemID");
             string ss = grdMain.Rows[grdMain.CurrentRow.Index].Cells[ifitemid].Value.ToString();
             long itemId;
             // A non-numeric id cell ends the delete silently after the user has confirmed.
             if (!long.TryParse(ss.Trim(), out itemId))
             {
                 return;
             }
            // itemId is a long, so only digits are concatenated into the statement.
            if (!CN.RunProc("DELETE FROM EmployeeCon WHERE FitemID =" + itemId + " ", ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("删除失败！原因：" + ClsPub.sExeReturnInfo);
                return;
            }
            LoadTree(TreeView, imageList1, this.Text);
            Display();
            MessageBox.Show("职员信息已删除");
            }
        }

        private void tc_Click(object sender, EventArgs e)
        {
            // The grid layout is saved under the form's name before the form closes.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
            Close();
        }

    }
}
