/*
 * Lets the signed-in user set a new password, typed twice, and stores it through the DAL control
 * object. On load, the read-only user-name box is filled with the current user. Clicking the
 * button compares the two entries, then WriteClass validates the input and copies the values into
 * oRouting.oModel, and Save checks the edit right before calling AddNew. oRouting carries the
 * model from WriteClass to Save, so WriteClass must run first and succeed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data.SqlTypes; 
using DBUtility;
 

namespace DORRENOR
{
	/// <summary>
	/// 收件密码设置。
	/// </summary>
	public class OF_ReceiveExpressPassWord : System.Windows.Forms.Form
	{
		public DBUtility.frm_B_BillQueryCondition_New frmCondition;
        public const string ViewName = "h_v_OF_ReceiveExpressPassWordList";
        public const string BillName = "OF_ReceiveExpressPassWord";

        public const string ModRightNameEdit = "OF_ReceiveExpressPassWord_Edit";
        public const string ModRightNameDelete = "OF_ReceiveExpressPassWord_Delete";

        private int HItemIDCol = 0;
        private int HUserNameCol = 0;

        public Pub_Class.ClsPub.Enum_InputMode InputMode;
        /// <summary>
        /// Record ID used by the parent-code and old-number lookups in WriteClass; ShowData sets it
        /// when the lookup finds a record.
        /// </summary>
        public long HItemID;
        public string sCondition;

        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public string CheckProcName = "h_p_OF_ReceiveExpressPassWord";
        public string ModName = "收件密码";
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        private DAL.ClsOF_ReceiveExpressPassWord_Ctl oRouting = new DAL.ClsOF_ReceiveExpressPassWord_Ctl();
        private DAL.ClsOF_ReceiveExpressPassWord_View oRoutingHlp = new DAL.ClsOF_ReceiveExpressPassWord_View();
        private System.Windows.Forms.TreeNode CurNode = new System.Windows.Forms.TreeNode();
        private TextBox txtHUserName;
        private Label label1;
        private Button button1;
        private Label label2;
        private TextBox txtHExpressPsd;
        private Label label3;
        private TextBox txtHExpressPsd2;
        private System.ComponentModel.IContainer components = null;

		public OF_ReceiveExpressPassWord()
		{
			InitializeComponent(); 
		}
        public void Sub_ClearBill()
        {
            txtHUserName.Text = Pub_Class.ClsPub.CurUserName;
        }
        /// <summary>
        /// Shows a message and returns false on the first failing check: blank user name, blank new
        /// password, or a password rejected by AllowNumber. Only the first password box is checked
        /// here; button1_Click compares it with the confirmation.
        /// </summary>
        private bool AllowSave()
        {
            if (txtHUserName.Text.Trim() == "")
            {
                MessageBox.Show("用户名不能为空!", "提示");
                return false;
            }
            if (txtHExpressPsd.Text.Trim() == "")
            {
                MessageBox.Show("新密码不能为空!", "提示");
                return false;
            }
            if (!(Pub_Class.ClsPub.AllowNumber(txtHExpressPsd.Text.Trim())))
            {
                MessageBox.Show("代码中不能出现连续‘.’并且首位末位不能为‘.’！", "提示");
                return false;
            }
            return true;
        }
        /// <summary>
        /// On a hit, this resets the user name to the current user and keeps the record's HItemID;
        /// on a miss, nothing on the form changes.
        /// </summary>
        private void ShowData(long sItemID)
        {
            if (oRoutingHlp.GetInfoByID(sItemID))
            {
                txtHUserName.Text = Pub_Class.ClsPub.CurUserName;
                HItemID = oRoutingHlp.omodel.HItemID;
            }
        }
        /// <summary>
        /// Returns false on any failed check, and the model may already hold HParentID by then.
        /// </summary>
        private bool WriteClass()
        {
            if (!AllowSave()) { return false; }
            string sParent = Pub_Class.ClsPub.GetParentCode(txtHUserName.Text.Trim());
            // An empty parent code derived from the user name means a top-level entry with parent
            // ID 0.
            if (sParent.Trim() == "")
            {
                oRouting.oModel.HParentID = 0;
            }
            else
            {

                if (oRouting.HavParentCode(sParent.Trim(), HItemID))
                {
                    oRouting.oModel.HParentID = oRouting.oModel.HItemID;
                }
                else
                {
                    MessageBox.Show("上级代码不存在或被禁用！", "提示");
                    return false;
                }
            }
            string sNumber = Pub_Class.ClsPub.GetShortNumber(txtHUserName.Text.Trim());
            // An empty short number stops the save without any message.
            if (sNumber.Trim() == "") { return false; }

            if (oRoutingHlp.GetInfoByID(HItemID))
            {
                oRouting.HOldNumber = oRoutingHlp.omodel.HNumber;
                // The length guard keeps Substring in range. For example, parent "0102" with old
                // number "01" starts with "01", so the save is refused as a move under its own
                // child.
                if (sParent.Length >= oRouting.HOldNumber.Length)
                {
                    if (sParent.Substring(0,oRouting.HOldNumber.ToString().Length) == oRouting.HOldNumber.Trim())
                    {
                        MessageBox.Show("新代码不能是自己的下级的子项目！", "提示");
                        return false;
                    }
                }
            }
            else
            {
                // When there is no existing record, the old number is empty.
                oRouting.HOldNumber = "";
            }
            oRouting.oModel.HShortNumber = sNumber;
            oRouting.oModel.HExpressPsd = txtHExpressPsd.Text.Trim();
            oRouting.oModel.HUserName = txtHUserName.Text.Trim();
            return true ;
        }
        private bool Save()
        {
            // The edit right is checked first, and a false result stops before AddNew runs.
            if (!Pub_Class.ClsPub.Security_Log(OF_ReceiveExpressPassWord.ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return false;
            }

            if (!oRouting.AddNew()) { return false; }

            return true;

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both entries are compared after trimming, so surrounding spaces are ignored; on a
            // mismatch, both boxes are cleared.
            if (txtHExpressPsd.Text.Trim() == txtHExpressPsd2.Text.Trim())
            {
                if (!WriteClass()) return;
                if (Save())
                {
                    MessageBox.Show("保存完毕！", "提示");
                }
                else
                {
                    // The failure message appends sExeReturnInfo as the reason.
                    MessageBox.Show("保存失败！原因：" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
                // This runs whether the save succeeded or failed, as long as WriteClass passed.
                if (InputMode == Pub_Class.ClsPub.Enum_InputMode.Pub_AddSaveMode)
                {
                    InputMode = Pub_Class.ClsPub.Enum_InputMode.Pub_BrowseMode;
                }
            }
            else
            {
                txtHExpressPsd.Text = "";
                txtHExpressPsd2.Text = "";
                MessageBox.Show("二次密码不一致，请重新输入！");
            }
        }

        private void OF_ReceiveExpressPassWord_Load(object sender, EventArgs e)
        {
            // Fills the user name from the current user when the form opens.
            Sub_ClearBill();
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer components only when called from Dispose(), not from a finalizer,
			// then lets the base form release its handle.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.txtHUserName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHExpressPsd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHExpressPsd2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtHUserName
            // 
            this.txtHUserName.Location = new System.Drawing.Point(81, 40);
            this.txtHUserName.Name = "txtHUserName";
            this.txtHUserName.ReadOnly = true;
            this.txtHUserName.Size = new System.Drawing.Size(193, 21);
            this.txtHUserName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "用户名";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(199, 140);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "新密码";
            // 
            // txtHExpressPsd
            // 
            this.txtHExpressPsd.Location = new System.Drawing.Point(81, 67);
            this.txtHExpressPsd.Name = "txtHExpressPsd";
            this.txtHExpressPsd.PasswordChar = '*';
            this.txtHExpressPsd.Size = new System.Drawing.Size(193, 21);
            this.txtHExpressPsd.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "确认密码";
            // 
            // txtHExpressPsd2
            // 
            this.txtHExpressPsd2.Location = new System.Drawing.Point(81, 94);
            this.txtHExpressPsd2.Name = "txtHExpressPsd2";
            this.txtHExpressPsd2.PasswordChar = '*';
            this.txtHExpressPsd2.Size = new System.Drawing.Size(193, 21);
            this.txtHExpressPsd2.TabIndex = 5;
            // 
            // OF_ReceiveExpressPassWord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(319, 211);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtHExpressPsd2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtHExpressPsd);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtHUserName);
            this.Name = "OF_ReceiveExpressPassWord";
            this.Text = "密码设置";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.OF_ReceiveExpressPassWord_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
