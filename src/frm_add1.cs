/*
 * Adds or edits one entry of the EmployeeCon contact list. Each time the form becomes visible it
 * clears the eight text fields and, in edit mode, fills them from the row whose FitemID is id.
 * cmdOK requires a code and a name, then inserts into department oDeptid or updates the row id,
 * and closes the form. The caller sets zt together with oDeptid for an add or id for an edit
 * before showing it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DORRENOR
{
    /// <summary>
    /// 通讯录职员新增、修改窗体。zt = true adds an entry to the department oDeptid; otherwise the entry id is edited.
    /// </summary>
    public class frm_add1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// FitemID of the entry to edit, held as text and converted with ClsPub.isLong when used.
        /// </summary>
        public string id;
        /// <summary>
        /// Department that a new entry is added to; not used when editing.
        /// </summary>
        public string oDeptid;
        /// <summary>
        /// True for add, false for edit; unlike frm_MeetingBill no key value switches the mode.
        /// </summary>
        public bool zt;

        public TextBox txtFnumber;
        public TextBox txtFname;
        public TextBox txtTel;
        public TextBox txtInnerTel;
        public TextBox txtMobile;
        public TextBox txtEmail;
        public TextBox txtVirtual;
        public TextBox txtFRemark;
        public Button cmdOK;
        private Button cmdCancel;

        public frm_add1()
        {
            InitializeComponent();
        }

        //每次显示时读入职员
        private void frm_add1_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the form also raises VisibleChanged and must not reload.
            if (!Visible)
            {
                return;
            }
            txtFnumber.Text = "";
            txtFname.Text = "";
            txtTel.Text = "";
            txtInnerTel.Text = "";
            txtMobile.Text = "";
            txtEmail.Text = "";
            txtVirtual.Text = "";
            txtFRemark.Text = "";
            if (zt)
            {
                return;
            }
            DataTable oTable = new ClsCN().Query("select * from EmployeeCon where FitemID=@p0", ClsPub.isLong(id));
            // With no matching row the fields stay blank, as for an add.
            if (oTable.Rows.Count == 0)
            {
                return;
            }
            DataRow oRow = oTable.Rows[0];
            txtFnumber.Text = ClsPub.isStrNull(oRow["Fnumber"]);
            txtFname.Text = ClsPub.isStrNull(oRow["Fname"]);
            txtTel.Text = ClsPub.isStrNull(oRow["Tel"]);
            txtInnerTel.Text = ClsPub.isStrNull(oRow["InnerTel"]);
            txtMobile.Text = ClsPub.isStrNull(oRow["Mobile"]);
            txtEmail.Text = ClsPub.isStrNull(oRow["Email"]);
            txtVirtual.Text = ClsPub.isStrNull(oRow["Virtual"]);
            txtFRemark.Text = ClsPub.isStrNull(oRow["FRemark"]);
        }

        //保存
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Code and name are checked after trimming, so whitespace alone counts as empty.
            if (txtFnumber.Text.Trim() == "")
            {
                MessageBox.Show("通讯录代码不能为空！", "提示");
                return;
            }
            if (txtFname.Text.Trim() == "")
            {
                MessageBox.Show("姓名不能为空！", "提示");
                return;
            }
            // The last value is the department for an add and the entry's FitemID for an edit, so
            // @p8 is Deptid in the insert and the key in the update; editing never moves an entry
            // to another department.
            object[] oValues = { txtFnumber.Text.Trim(), txtFname.Text.Trim(), txtTel.Text.Trim(), txtInnerTel.Text.Trim(), txtMobile.Text.Trim(), txtEmail.Text.Trim(), txtVirtual.Text.Trim(), txtFRemark.Text.Trim(), ClsPub.isLong(zt ? oDeptid : id) };
            if (zt)
            {
                new ClsCN().Execute("insert into EmployeeCon (Fnumber,Fname,Tel,InnerTel,Mobile,Email,Virtual,FRemark,Deptid) values (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)", oValues);
                MessageBox.Show("新增成功");
            }
            else
            {
                new ClsCN().Execute("update EmployeeCon set Fnumber=@p0,Fname=@p1,Tel=@p2,InnerTel=@p3,Mobile=@p4,Email=@p5,Virtual=@p6,FRemark=@p7 where FitemID=@p8", oValues);
                MessageBox.Show("修改成功");
            }
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Places a caption at x 25 three pixels below its box at x 110, so the text lines up with
        /// the box's text: iTop 53 puts the label at 56. Both controls are added to the form at
        /// once.
        /// </summary>
        private void AddField(Label oLabel, TextBox oText, string sCaption, string sName, int iTop)
        {
            oLabel.AutoSize = true;
            oLabel.Location = new System.Drawing.Point(25, iTop + 3);
            oLabel.Text = sCaption;
            oText.Location = new System.Drawing.Point(110, iTop);
            oText.Name = sName;
            oText.Size = new System.Drawing.Size(220, 21);
            Controls.Add(oLabel);
            Controls.Add(oText);
        }

        /// <summary>
        /// The eight fields are created inline and stacked 32 pixels apart from top 21 to 245,
        /// leaving room for the buttons at 285.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.SuspendLayout();
            AddField(new Label(), txtFnumber = new TextBox(), "通讯录代码：", "txtFnumber", 21);
            AddField(new Label(), txtFname = new TextBox(), "姓　　名：", "txtFname", 53);
            AddField(new Label(), txtTel = new TextBox(), "电　　话：", "txtTel", 85);
            AddField(new Label(), txtInnerTel = new TextBox(), "内　　线：", "txtInnerTel", 117);
            AddField(new Label(), txtMobile = new TextBox(), "手　　机：", "txtMobile", 149);
            AddField(new Label(), txtEmail = new TextBox(), "邮　　箱：", "txtEmail", 181);
            AddField(new Label(), txtVirtual = new TextBox(), "虚 拟 网：", "txtVirtual", 213);
            AddField(new Label(), txtFRemark = new TextBox(), "备　　注：", "txtFRemark", 245);
            this.cmdOK.Location = new System.Drawing.Point(170, 285);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 27);
            this.cmdOK.Text = "保存";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmdCancel.Location = new System.Drawing.Point(255, 285);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 27);
            this.cmdCancel.Text = "取消";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.ClientSize = new System.Drawing.Size(360, 327);
            this.Name = "frm_add1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "职员信息";
            this.VisibleChanged += new EventHandler(this.frm_add1_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
