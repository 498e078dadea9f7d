/*
 * Shows one work contact bill from oa_workbillmain, picked by ID, with its replies from
 * oa_workbillsub and its attachments from OA_Accessories. Display fills every field and grid and
 * also marks the bill and its oa_workbillsub2 rows as read for the current user when that user is
 * the receiver. Sub_Reply stores a reply, flags the bill as answered and queues an unread
 * oa_workbillsub2 row for the sender, then calls Display again. Sub_End finishes the bill but only
 * for its receiver, checked against the shown receiver field. The caller sets ID and calls
 * Display, since the constructor only builds the controls.
 */
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DORRENOR
{
    /// <summary>
    /// A work contact bill (oa_workbillmain, sent by frmWorkBill): its fields, replies (oa_workbillsub) and attachments.
    /// Opening it marks it read for its receiver; a reply is kept and the bill shows as answered; its receiver finishes it.
    /// </summary>
    public class frmWorkBillView : Form
    {
        /// <summary>
        /// Key of the bill in oa_workbillmain; every query and update here filters on it.
        /// </summary>
        public long ID;
        public TextBox txtHBillNo = new TextBox { ReadOnly = true };
        public TextBox txtOperator = new TextBox { ReadOnly = true };
        public TextBox txtrOperator = new TextBox { ReadOnly = true };
        public TextBox txtRoperator2 = new TextBox { ReadOnly = true };
        public TextBox txtContext = new TextBox { ReadOnly = true };
        public TextBox txtHLevel = new TextBox { ReadOnly = true };
        public TextBox txtHCommDate = new TextBox { ReadOnly = true };
        public TextBox txtDesc = new TextBox { ReadOnly = true, Multiline = true, ScrollBars = ScrollBars.Vertical };
        public DataGridView grdMain = new DataGridView { ReadOnly = true, AllowUserToAddRows = false };
        public DataGridView grdFJ = new DataGridView { ReadOnly = true, AllowUserToAddRows = false };
        public TextBox txtContext_New = new TextBox { Multiline = true };
        public Button cmdSend = new Button { Text = "提交回复" };
        public Button cmdEnd = new Button { Text = "我要结案" };
        public Button cmdCancel = new Button { Text = "取    消" };

        public frmWorkBillView()
        {
            Text = "工作联系单";
            ClientSize = new System.Drawing.Size(680, 620);
            StartPosition = FormStartPosition.CenterScreen;
            string[] aCaptions = { "单据号", "发送人", "接收人", "抄    送", "主    题", "紧急程度", "沟通日期" };
            TextBox[] aFields = { txtHBillNo, txtOperator, txtrOperator, txtRoperator2, txtContext, txtHLevel, txtHCommDate };
            // Lays the seven fields out in two columns: i % 2 picks the column and i / 2 the row,
            // so i = 3 gives x = 90 + 330 = 420 and top = 15 + 28 = 43.
            for (int i = 0; i < aFields.Length; i++)
            {
                Controls.Add(new Label { Text = aCaptions[i], Left = 20 + i % 2 * 330, Top = 18 + i / 2 * 28, Width = 60 });
                aFields[i].SetBounds(90 + i % 2 * 330, 15 + i / 2 * 28, 230, 21);
            }
            txtDesc.SetBounds(20, 130, 640, 150);
            grdMain.SetBounds(20, 290, 640, 130);
            grdFJ.SetBounds(20, 430, 640, 70);
            // The grid itself is passed, so the opener works from the selected attachment row.
            grdFJ.DoubleClick += (s, e) => frmGGView3.OpenFile(grdFJ);
            txtContext_New.SetBounds(20, 510, 640, 60);
            cmdSend.SetBounds(480, 585, 80, 25);
            cmdSend.Click += (s, e) => Sub_Reply();
            cmdEnd.SetBounds(380, 585, 80, 25);
            cmdEnd.Click += (s, e) => Sub_End();
            cmdCancel.SetBounds(580, 585, 80, 25);
            cmdCancel.Click += (s, e) => Close();
            Controls.AddRange(aFields);
            Controls.AddRange(new Control[] { txtDesc, grdMain, grdFJ, txtContext_New, cmdSend, cmdEnd, cmdCancel });
        }

        /// <summary>
        /// Reloads everything from the database; the same method is used after a reply or a close
        /// to refresh the view.
        /// </summary>
        public void Display()
        {
            ClsCN oCn = new ClsCN();
            DataTable oMain = oCn.Query("select * from oa_workbillmain where id=@p0", ID);
            if (oMain.Rows.Count == 0)
            {
                MessageBox.Show("显示失败！");
                return;
            }
            DataRow oRow = oMain.Rows[0];
            txtHBillNo.Text = ClsPub.isStrNull(oRow["hbillno"]);
            txtOperator.Text = ClsPub.isStrNull(oRow["operator"]);
            txtrOperator.Text = ClsPub.isStrNull(oRow["roperator"]);
            txtRoperator2.Text = ClsPub.isStrNull(oRow["roperator2"]);
            txtContext.Text = ClsPub.isStrNull(oRow["context"]);
            txtHLevel.Text = ClsPub.isStrNull(oRow["hlevel"]);
            txtHCommDate.Text = ClsPub.isStrNull(oRow["hcommdate"]);
            txtDesc.Text = ClsPub.isStrNull(oRow["description"]);
            // The roperator condition means only the receiver's opening marks anything read; a
            // sender or a copied user viewing the bill changes nothing here.
            oCn.Execute("update oa_workbillmain set isread=1 where id=@p0 and roperator=@p1", ID, ClsPub.CurUserName);
            oCn.Execute("update oa_workbillsub2 set isread=1 where mainid=@p0 and roperator=@p1", ID, ClsPub.CurUserName);
            // Only rows with id >= 0 are listed, newest first.
            grdMain.DataSource = oCn.Query("select operator 发送人,opdate 发送日期,context 内容 from oa_workbillsub where mainid=@p0 and id>=0 order by opdate desc", ID);
            grdFJ.DataSource = oCn.Query("select fitemid,FFileName 文件名称,FUpMan 上传人 from OA_Accessories where FFileID=@p0 and FType=@p1", ID, frmWorkBill.MainType);
            // The attachment key stays in the bound rows but is hidden from view.
            grdFJ.Columns["fitemid"].Visible = false;
        }

        void Sub_Reply()
        {
            if (txtContext_New.Text == "")
            {
                MessageBox.Show("请填写回复内容！");
                return;
            }
            ClsCN oCn = new ClsCN();
            // The new reply's id is the count of shown replies plus one: with three rows in
            // grdMain it gets id 4.
            oCn.Execute("insert into oa_workbillsub (mainid,id,context,operator,opdate) values (@p0,@p1,@p2,@p3,getdate())", ID, grdMain.Rows.Count + 1, txtContext_New.Text, ClsPub.CurUserName);
            // The answered flag is only set when the replier is the bill's receiver.
            oCn.Execute("update oa_workbillmain set isback=1 where id=@p0 and roperator=@p1", ID, ClsPub.CurUserName);
            // Queues a notice for the sender shown in txtOperator, with subid one past the bill's
            // highest, or 1 when it has none, and isread 0 so it shows as unread.
            oCn.Execute("insert into oa_workbillsub2 (mainid,subid,roperator,isread,isknow) select @p0,coalesce(max(subid),0)+1,@p1,0,0 from oa_workbillsub2 where mainid=@p0", ID, txtOperator.Text);
            txtContext_New.Text = "";
            // Refreshes the reply grid, so the next reply's id counts this one.
            Display();
        }

        // 结案, as frmFKView finishes a feedback: only its receiver may
        void Sub_End()
        {
            // Compares against the receiver loaded by Display, so Display must have run first.
            if (txtrOperator.Text != ClsPub.CurUserName)
            {
                MessageBox.Show("对不起，你不能结案！");
                return;
            }
            // The roperator condition repeats the receiver check in the SQL itself.
            new ClsCN().Execute("update oa_workbillmain set isend=1 where id=@p0 and roperator=@p1", ID, ClsPub.CurUserName);
            Display();
        }
    }
}
