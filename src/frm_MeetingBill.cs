/*
 * Adds or edits one meeting minute in oa_meetingbill. Each time the form becomes visible it
 * reloads the active meeting projects into the combo box, clears the inputs and, in edit mode,
 * fills them from the row HInterID. cmdOK validates, then inserts or updates using one shared
 * value array and closes the form. The caller sets zt and HInterID before showing it; zt true or
 * HInterID 0 means add.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DORRENOR
{
    /// <summary>
    /// 会议纪要新增、修改窗体：会议项目、日期、物料代码、规格型号与内容。
    /// zt = true, or no HInterID, adds a row; otherwise the row HInterID is edited.
    /// </summary>
    public class frm_MeetingBill : System.Windows.Forms.Form
    {
        /// <summary>
        /// Key of the row to edit; 0 forces add mode.
        /// </summary>
        public long HInterID;
        public string id;
        /// <summary>
        /// True forces add mode even when HInterID is set.
        /// </summary>
        public bool zt;

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        public ComboBox cmbHMeetID;
        public DateTimePicker dtpHDate;
        public TextBox txtHItemNumber;
        public TextBox txtHItemModel;
        public TextBox txtHContext;
        public Button cmdOK;
        private Button cmdCancel;

        public frm_MeetingBill()
        {
            InitializeComponent();
        }

        //每次显示时读入会议项目与单据
        private void frm_MeetingBill_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the form hides, which must not reload anything.
            if (!Visible)
            {
                return;
            }
            // Only projects with HStopflag 0 are listed, shown as number-name and ordered by
            // number.
            DataSet ds = new ClsCN().RunProcReturn("select HItemID,HNumber+'-'+HName HName from oa_meetingitem where HStopflag=0 order by HNumber", "oa_meetingitem");
            // A null result leaves the combo box without items.
            cmbHMeetID.DataSource = ds == null ? null : ds.Tables[0];
            cmbHMeetID.DisplayMember = "HName";
            cmbHMeetID.ValueMember = "HItemID";
            // No project is preselected, so saving without choosing one is caught by the check in
            // cmdOK_Click.
            cmbHMeetID.SelectedIndex = -1;
            dtpHDate.Value = DateTime.Today;
            txtHItemNumber.Text = "";
            txtHItemModel.Text = "";
            txtHContext.Text = "";
            // In add mode the cleared inputs are all that is needed.
            if (zt || HInterID == 0)
            {
                return;
            }
            DataTable oTable = new ClsCN().Query("select * from oa_meetingbill where HInterID=@p0", HInterID);
            // A missing row leaves the form cleared as for an add.
            if (oTable.Rows.Count == 0)
            {
                return;
            }
            cmbHMeetID.SelectedValue = oTable.Rows[0]["HMeetID"];
            dtpHDate.Value = ClsPub.isDate(oTable.Rows[0]["HDate"]);
            txtHItemNumber.Text = ClsPub.isStrNull(oTable.Rows[0]["HItemNumber"]);
            txtHItemModel.Text = ClsPub.isStrNull(oTable.Rows[0]["HItemModel"]);
            txtHContext.Text = ClsPub.isStrNull(oTable.Rows[0]["HContext"]);
        }

        //保存
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Blank content, including whitespace only, is rejected below as well.
            if (cmbHMeetID.SelectedValue == null)
            {
                MessageBox.Show("没有选择会议项目");
                return;
            }
            if (ClsPub.isStrNull(txtHContext.Text).Trim() == "")
            {
                MessageBox.Show("没有录入内容");
                return;
            }
            // One array serves both statements: the insert uses @p0 to @p5 and sets HMaker to the
            // current user, the update uses @p0 to @p4 with HInterID as @p6 and leaves HMaker
            // unchanged. The date is cut to the day.
            object[] oValues = { ClsPub.isLong(cmbHMeetID.SelectedValue), dtpHDate.Value.Date, txtHItemNumber.Text.Trim(), txtHItemModel.Text.Trim(), txtHContext.Text.Trim(), ClsPub.CurUserName, HInterID };
            if (zt || HInterID == 0)
            {
                new ClsCN().Execute("insert into oa_meetingbill (HMeetID,HDate,HItemNumber,HItemModel,HContext,HMaker) values (@p0,@p1,@p2,@p3,@p4,@p5)", oValues);
                MessageBox.Show("新增成功！");
            }
            else
            {
                new ClsCN().Execute("update oa_meetingbill set HMeetID=@p0,HDate=@p1,HItemNumber=@p2,HItemModel=@p3,HContext=@p4 where HInterID=@p6", oValues);
                MessageBox.Show("修改成功！");
            }
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.cmbHMeetID = new ComboBox();
            this.dtpHDate = new DateTimePicker();
            this.txtHItemNumber = new TextBox();
            this.txtHItemModel = new TextBox();
            this.txtHContext = new TextBox();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 24);
            this.label1.Text = "会议项目：";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 58);
            this.label2.Text = "日　　期：";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 92);
            this.label3.Text = "物料代码：";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 126);
            this.label4.Text = "规格型号：";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 160);
            this.label5.Text = "内　　容：";
            this.cmbHMeetID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHMeetID.Location = new System.Drawing.Point(98, 21);
            this.cmbHMeetID.Name = "cmbHMeetID";
            this.cmbHMeetID.Size = new System.Drawing.Size(260, 21);
            this.dtpHDate.Format = DateTimePickerFormat.Short;
            this.dtpHDate.Location = new System.Drawing.Point(98, 55);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(120, 21);
            this.txtHItemNumber.Location = new System.Drawing.Point(98, 89);
            this.txtHItemNumber.Name = "txtHItemNumber";
            this.txtHItemNumber.Size = new System.Drawing.Size(260, 21);
            this.txtHItemModel.Location = new System.Drawing.Point(98, 123);
            this.txtHItemModel.Name = "txtHItemModel";
            this.txtHItemModel.Size = new System.Drawing.Size(260, 21);
            this.txtHContext.Location = new System.Drawing.Point(98, 157);
            this.txtHContext.Multiline = true;
            this.txtHContext.Name = "txtHContext";
            this.txtHContext.Size = new System.Drawing.Size(260, 100);
            this.cmdOK.Location = new System.Drawing.Point(198, 272);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 27);
            this.cmdOK.Text = "保存";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmdCancel.Location = new System.Drawing.Point(283, 272);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 27);
            this.cmdCancel.Text = "取消";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.ClientSize = new System.Drawing.Size(384, 314);
            this.Controls.AddRange(new Control[] { this.label1, this.label2, this.label3, this.label4, this.label5, this.cmbHMeetID, this.dtpHDate, this.txtHItemNumber, this.txtHItemModel, this.txtHContext, this.cmdOK, this.cmdCancel });
            this.Name = "frm_MeetingBill";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "会议纪要";
            this.VisibleChanged += new EventHandler(this.frm_MeetingBill_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
