/*
 * Edits one short staff message record held in a ClsOA_EmpMinMessage object. After start-up, one
 * timer tick picks the mode. If the caller set BillStatus to BillOpen, the record keyed by
 * BillOld.omodel.HInterID is loaded and shown read-only; otherwise a blank new record is prepared.
 * Toolbar clicks go to Sub_ methods, which consult Xt_BaseBillFun and the record object, then call
 * Sub_OperStatus so the buttons and the input group match BillStatus. Saving copies the input
 * controls into a fresh BillNew and adds it as a new record, or in Edit stores it over the loaded one.
 */
using System;
using System.Windows.Forms;
using DAL;
using System.Drawing;
using DBUtility;
using Model;
using System.ComponentModel;

namespace DORRENOR
{
	public class OA_EmpMinMessage : Form
	{
		public const short HTagCol = 0;

		public const short HSnoCol = 1;

		public const short HSendStatusCol = 2;

		public const short HSendManCol = 3;

		public const short HDateCol = 4;

		public const short HDescriptionCol = 5;

		public const string ModName = "4528";

		public const string ModCaption = "个人微讯";

		public const string ModRightName = "OA_EmpMinMessage";

		public const string ModRightNameEdit = "OA_EmpMinMessage_Edit";

		public const string ModRightNameCheck = "OA_EmpMinMessage_Check";

		public const string ModRightNameClose = "OA_EmpMinMessage_Close";

		public const string ModRightNameDelete = "OA_EmpMinMessage_Delete";

		/// <summary>
		/// Set to true after a successful save, check or reverse check, so a caller can tell that
		/// stored data may have changed.
		/// </summary>
		public bool BillChange;

		/// <summary>
		/// Drives Sub_OperStatus and the start-up choice in timer1_Tick. A caller opening an
		/// existing message sets it to BillOpen, together with BillOld.omodel.HInterID, before the
		/// form's timer fires.
		/// </summary>
		public Pub_Class.ClsPub.Enum_BillStatus BillStatus;

		public long KeyID;

		/// <summary>
		/// True while the inputs are editable (Add or Edit) and false in BillOpen; Sub_OperStatus
		/// keeps it in step with the group box's Enabled state.
		/// </summary>
		public bool grdStatus;

		/// <summary>
		/// Rebuilt from the input controls on every save; this is the object passed to AddBill or ModifyBill.
		/// </summary>
		public ClsOA_EmpMinMessage BillNew = new ClsOA_EmpMinMessage();

		/// <summary>
		/// Holds the record being viewed. Its omodel.HInterID is the key for every reload, edit,
		/// delete, check and reverse check, so it must be loaded before those actions run.
		/// </summary>
		public ClsOA_EmpMinMessage BillOld = new ClsOA_EmpMinMessage();

		private System.Windows.Forms.ToolStrip Tool;

		private ToolStripButton yl;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripButton xz;

		private ToolStripButton xg;

		private ToolStripButton sc;

		private ToolStripButton bc;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripButton fq;

		private ToolStripButton sh;

		private ToolStripButton qsh;

		private ToolStripSeparator toolStripSeparator5;

		private ToolStripButton gb;

		private ToolStripButton hf;

		private ToolStripButton zf;

		private ToolStripButton zc;

		private ToolStripButton sz;

		private ToolStripButton syz;

		private ToolStripButton xyz;

		private ToolStripButton mz;

		private ToolStripSeparator toolStripSeparator7;

		private ToolStripSeparator toolStripSeparator6;

		private Label lblCaption;

		private Timer timer1;

		private ToolStripSeparator toolStripSeparator8;

		private ToolStripButton fz;

		private ToolStripSeparator toolStripSeparator9;

		private ToolStripButton tc;

		private ToolStripSeparator toolStripSeparator12;

		private ToolStripButton mrlk;

		private ToolStripSeparator toolStripSeparator11;

		private ToolStripButton bclk;

		private ToolStripSeparator toolStripSeparator10;

		private PictureBox pic1;

		private Panel panel1;

		private ToolStripButton msg;

		private ToolStripSeparator toolStripSeparator4;

		private Label label9;

		private DateTimePicker dtpHDate;

		private TextBox txtHReceiveMan;

		private Label label1;

		private Button cmdHReceiveMan;

		private Label label5;

		private TextBox txtHDescription;

		private TextBox txtHSendMan;

		private Label label6;

		private Button cmdHSendMan;

		private GroupBox gbUp;

		private CheckBox chkHReadFlag;

		private CheckBox chkHSystemFlag;

		private IContainer components;

		public OA_EmpMinMessage()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Passes the group box that contains every input, so all message fields are reset
		/// together.
		/// </summary>
		public void Sub_ClearBill()
		{
			Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
			this.initGrid();
		}

		/// <summary>
		/// Reloads the record from storage before testing it, so the status checks see current data
		/// rather than what was shown when the form opened.
		/// </summary>
		private void Sub_EditBill()
		{
			string text = "";
			if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref text))
			{
				MessageBox.Show("此单据有错误！", "提示");
				return;
			}
			// A non-empty HChecker means the message has been checked; such a record is refused
			// here.
			if (this.BillOld.omodel.HChecker != "")
			{
				MessageBox.Show("此单据已经被审核，不允许修改", "提示");
				return;
			}
			// HBillStatus values up to 1 pass; anything above 1 is refused before the shared rule
			// in Xt_BaseBillFun is asked.
			if (this.BillOld.omodel.HBillStatus > 1L)
			{
				MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
				return;
			}
			if (!Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld, ref text))
			{
				MessageBox.Show(text + "，不允许修改", "提示");
				return;
			}
			// Only switches mode; the fields already show the loaded record, so nothing is written
			// until save.
			this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Edit;
			this.Sub_OperStatus();
		}

		/// <summary>
		/// Applies the same reload, checker and status guards as Sub_EditBill, then asks the user
		/// to confirm before anything is deleted.
		/// </summary>
		private void Sub_DeleteBill()
		{
			string text = "";
			if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref text))
			{
				MessageBox.Show("此单据有错误！", "提示");
				return;
			}
			if (this.BillOld.omodel.HChecker != "")
			{
				MessageBox.Show("此单据已经被审核，不允许删除", "提示");
				return;
			}
			if (this.BillOld.omodel.HBillStatus > 1L)
			{
				MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
				return;
			}
			if (!Xt_BaseBillFun.Fun_AllowDeleteBill(this.BillOld, ref text))
			{
				MessageBox.Show(text + "，不允许删除", "提示");
			}
			else if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				// The key comes from BillOld, so the delete targets the record last loaded,
				// whatever the input fields now hold.
				if (!this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
				{
					MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
				}
				else
				{
					this.BillChange = true;
					// The shown record no longer exists, so the form is cleared and put into Add
					// mode, ready for a new message.
					MessageBox.Show("删除成功", "提示");
					this.Sub_ClearBill();
					this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
					this.Sub_OperStatus();
				}
			}
		}

		private void bclk_Click(object sender, EventArgs e)
		{
		}

		private void mrlk_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Asks only while a record is being added or edited; in BillOpen the click does nothing.
		/// </summary>
		private void Sub_AbandonBill()
		{
			if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add || this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit)
			{
				if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					this.Sub_First();
				}
			}
		}

		private void OA_EmpMinMessage_Paint(object sender, PaintEventArgs e)
		{
		}

		private void Sub_ControlLocation()
		{
		}

		/// <summary>
		/// Defaults the date to today; in BillOpen mode Sub_ShowBill later replaces it with the
		/// stored date. The captions set here replace the texts assigned in InitializeComponent.
		/// </summary>
		private void OA_EmpMinMessage_Load(object sender, EventArgs e)
		{
			this.dtpHDate.Value = DateTime.Today;
			this.Text = "个人微讯";
			this.lblCaption.Text = "个人微讯";
		}

		private void Sub_First()
		{
		}

		private void Sub_Prev()
		{
		}

		private void Sub_Next()
		{
		}

		private void Sub_Last()
		{
		}

		/// <summary>
		/// On success, Sub_ShowBill reloads and redisplays the record. Failure reasons come back
		/// through the shared sExeReturnInfo string.
		/// </summary>
		private void Sub_CheckBill()
		{
			string text = "";
			// Unlike edit and delete, no reload happens first, so the rule is tested against
			// BillOld as it was last loaded.
			if (!Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld, ref text))
			{
				MessageBox.Show(text + "，不允许审核", "提示");
			}
			else if (this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				this.BillChange = true;
				this.Sub_ShowBill();
			}
			else
			{
				MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
			}
		}

		/// <summary>
		/// Mirrors Sub_CheckBill: a shared permission test, then AbandonCheck by HInterID, then a
		/// reload on success.
		/// </summary>
		private void Sub_AbandonCheck()
		{
			string text = "";
			if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, ref text))
			{
				MessageBox.Show(text + "，不允许反审核", "提示");
			}
			else if (this.BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				this.BillChange = true;
				this.Sub_ShowBill();
			}
			else
			{
				MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
			}
		}

		private void Sub_CloseBill()
		{
		}

		private void Sub_Cancel()
		{
		}

		private void Sub_Cancelltion()
		{
		}

		private void Sub_AbandonCancelltion()
		{
		}

		private void xz_Click(object sender, EventArgs e)
		{
			this.Sub_AddBill();
		}

		private void xg_Click(object sender, EventArgs e)
		{
			this.Sub_EditBill();
		}

		private void sc_Click(object sender, EventArgs e)
		{
			this.Sub_DeleteBill();
		}

		private void bc_Click(object sender, EventArgs e)
		{
			this.Sub_SaveBill();
		}

		private void fq_Click(object sender, EventArgs e)
		{
			this.Sub_AbandonBill();
		}

		private void sh_Click(object sender, EventArgs e)
		{
			this.Sub_CheckBill();
		}

		private void qsh_Click(object sender, EventArgs e)
		{
			this.Sub_AbandonCheck();
		}

		private void gb_Click(object sender, EventArgs e)
		{
			this.Sub_CloseBill();
		}

		private void hf_Click(object sender, EventArgs e)
		{
			this.Sub_Cancel();
		}

		private void zf_Click(object sender, EventArgs e)
		{
			this.Sub_Cancelltion();
		}

		private void zc_Click(object sender, EventArgs e)
		{
			this.Sub_AbandonCancelltion();
		}

		private void sz_Click(object sender, EventArgs e)
		{
			this.Sub_First();
		}

		private void syz_Click(object sender, EventArgs e)
		{
			this.Sub_Prev();
		}

		private void xyz_Click(object sender, EventArgs e)
		{
			this.Sub_Next();
		}

		private void mz_Click(object sender, EventArgs e)
		{
			this.Sub_Last();
		}

		private void tc_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void OA_EmpMinMessage_Resize(object sender, EventArgs e)
		{
			this.Sub_ControlLocation();
		}

		/// <summary>
		/// Enabling or disabling the group box switches all of its child inputs at once.
		/// </summary>
		private void Sub_LrtextStatus(bool TextEnabled)
		{
			if (TextEnabled)
			{
				this.gbUp.Enabled = true;
			}
			else
			{
				this.gbUp.Enabled = false;
			}
		}

		private void Sub_CopyBill()
		{
			this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
			this.Sub_OperStatus();
		}

		private void fz_Click(object sender, EventArgs e)
		{
			this.Sub_CopyBill();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Disabled first so the start-up work runs once. The timer is created enabled in
			// InitializeComponent, so this single tick is what finishes opening the form.
			this.timer1.Enabled = false;
			this.Sub_ControlLocation();
			// BillOpen shows the stored record; any other status starts a new blank one.
			if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillOpen)
			{
				this.Sub_ShowBill();
			}
			else
			{
				this.Sub_AddBill();
			}
		}

		private void OA_EmpMinMessage_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
		}

		/// <summary>
		/// Both record objects are replaced, so no data from a previously shown message carries
		/// into the new one.
		/// </summary>
		private void Sub_AddBill()
		{
			this.BillNew = new ClsOA_EmpMinMessage();
			this.BillOld = new ClsOA_EmpMinMessage();
			this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
			this.Sub_OperStatus();
			this.Sub_ClearBill();
		}

		/// <summary>
		/// Statuses other than BillOpen, Add and Edit leave every button as it is. Only Enabled is
		/// changed here, so buttons made invisible in InitializeComponent stay hidden in every
		/// mode.
		/// </summary>
		public void Sub_OperStatus()
		{
			switch (this.BillStatus)
			{
			// Viewing mode: inputs are locked and save and abandon are off, while new, delete,
			// navigation, copy and exit are on.
			case Pub_Class.ClsPub.Enum_BillStatus.BillOpen:
				this.yl.Enabled = true;
				this.xz.Enabled = true;
				this.sc.Enabled = true;
				this.bc.Enabled = false;
				this.fq.Enabled = false;
				this.sz.Enabled = true;
				this.syz.Enabled = true;
				this.xyz.Enabled = true;
				this.mz.Enabled = true;
				this.tc.Enabled = true;
				this.fz.Enabled = true;
				this.Sub_LrtextStatus(false);
				this.grdStatus = false;
				break;
			// Add and Edit use identical settings: only save, abandon and exit stay usable, the
			// inputs unlock, and the picture box is hidden with its image cleared.
			case Pub_Class.ClsPub.Enum_BillStatus.Add:
				this.yl.Enabled = false;
				this.xz.Enabled = false;
				this.xg.Enabled = false;
				this.sc.Enabled = false;
				this.bc.Enabled = true;
				this.fq.Enabled = true;
				this.sh.Enabled = false;
				this.qsh.Enabled = false;
				this.gb.Enabled = false;
				this.hf.Enabled = false;
				this.zf.Enabled = false;
				this.zc.Enabled = false;
				this.sz.Enabled = false;
				this.syz.Enabled = false;
				this.xyz.Enabled = false;
				this.mz.Enabled = false;
				this.tc.Enabled = true;
				this.Sub_LrtextStatus(true);
				this.grdStatus = true;
				this.fz.Enabled = false;
				this.pic1.Visible = false;
				this.pic1.Image = null;
				break;
			case Pub_Class.ClsPub.Enum_BillStatus.Edit:
				this.yl.Enabled = false;
				this.xz.Enabled = false;
				this.xg.Enabled = false;
				this.sc.Enabled = false;
				this.bc.Enabled = true;
				this.fq.Enabled = true;
				this.sh.Enabled = false;
				this.qsh.Enabled = false;
				this.gb.Enabled = false;
				this.hf.Enabled = false;
				this.zf.Enabled = false;
				this.zc.Enabled = false;
				this.sz.Enabled = false;
				this.syz.Enabled = false;
				this.xyz.Enabled = false;
				this.mz.Enabled = false;
				this.tc.Enabled = true;
				this.Sub_LrtextStatus(true);
				this.grdStatus = true;
				this.fz.Enabled = false;
				this.pic1.Visible = false;
				this.pic1.Image = null;
				break;
			}
		}

		/// <summary>
		/// Reloads by HInterID first; if that fails, the returned reason is shown and the form
		/// keeps its current contents.
		/// </summary>
		public void Sub_ShowBill()
		{
			if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
				return;
			}
			// Clearing before filling blanks any input that the record does not set.
			this.Sub_ClearBill();
			this.dtpHDate.Value = this.BillOld.omodel.HDate;
			this.txtHDescription.Text = this.BillOld.omodel.HDescription;
			this.txtHSendMan.Text = this.BillOld.omodel.HSendMan;
			this.txtHReceiveMan.Text = this.BillOld.omodel.HReceiveMan;
			this.chkHSystemFlag.Checked = this.BillOld.omodel.HSystemFlag;
			this.chkHReadFlag.Checked = this.BillOld.omodel.HReadFlag;
			// Re-applies toolbar state for the unchanged BillStatus, so after a check or reverse
			// check the form stays in the same mode.
			this.Sub_OperStatus();
		}

		private bool Sub_AllowSave()
		{
			return true;
		}

		/// <summary>
		/// Returns true only when AddBill (in Edit, ModifyBill) succeeds. Sub_AllowSave always returns true, so no field
		/// check stops a save.
		/// </summary>
		private bool Sub_SaveBill()
		{
			// Moves focus to the caption label so that a control still being edited gives up focus
			// before its value is read.
			this.lblCaption.Focus();
			this.BillNew = new ClsOA_EmpMinMessage();
			if (!this.Sub_AllowSave())
			{
				return false;
			}
			// Year and period are stored as 0 for these messages.
			this.BillNew.omodel.HYear = 0;
			this.BillNew.omodel.HPeriod = 0;
			this.BillNew.omodel.HDate = this.dtpHDate.Value;
			this.BillNew.omodel.HDescription = Pub_Class.ClsPub.isStrNull(this.txtHDescription.Text);
			// Names are trimmed and single quotes are doubled; for example, a'b becomes a''b.
			this.BillNew.omodel.HSendMan = this.txtHSendMan.Text.Trim().Replace("'", "''");
			this.BillNew.omodel.HReceiveMan = this.txtHReceiveMan.Text.Trim().Replace("'", "''");
			this.BillNew.omodel.HReadFlag = this.chkHReadFlag.Checked;
			this.BillNew.omodel.HSystemFlag = this.chkHSystemFlag.Checked;
			bool flag;
			if (this.BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add)
			{
				flag = this.BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
			}
			else
			{
				flag = this.BillNew.ModifyBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
			}
			// After success the status becomes BillOpen, the inputs keep their values and BillOld
			// is not refreshed.
			if (flag)
			{
				this.BillChange = true;
				MessageBox.Show("单据存盘完毕!", "提示");
				this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillOpen;
				this.Sub_OperStatus();
				return true;
			}
			MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
			return false;
		}

		private void initGrid()
		{
		}

		/// <summary>
		/// Opens the user picker in single-selection mode; IsOk equal to 1 means a user was chosen,
		/// and sReturn holds that user.
		/// </summary>
		private void cmdHSendMan_Click(object sender, EventArgs e)
		{
			Gy_UserSelect gy_UserSelect = new Gy_UserSelect();
			gy_UserSelect.bSingle = true;
			gy_UserSelect.ShowDialog();
			if (gy_UserSelect.IsOk == 1)
			{
				this.txtHSendMan.Text = gy_UserSelect.sReturn;
			}
			else
			{
				// Any other result empties the field, so cancelling the picker also removes an
				// earlier choice.
				this.txtHSendMan.Text = "";
			}
			gy_UserSelect.Dispose();
		}

		/// <summary>
		/// Same picker flow as for the sender, writing into the recipient field.
		/// </summary>
		private void cmdHReceiveMan_Click(object sender, EventArgs e)
		{
			Gy_UserSelect gy_UserSelect = new Gy_UserSelect();
			gy_UserSelect.bSingle = true;
			gy_UserSelect.ShowDialog();
			if (gy_UserSelect.IsOk == 1)
			{
				this.txtHReceiveMan.Text = gy_UserSelect.sReturn;
			}
			else
			{
				this.txtHReceiveMan.Text = "";
			}
			gy_UserSelect.Dispose();
		}

		private void msg_Click(object sender, EventArgs e)
		{
			this.BackMessage();
		}

		/// <summary>
		/// Starts a new message back to the sender of the one shown, from its receiver.
		/// </summary>
		public void BackMessage()
		{
			string sSendMan = this.txtHReceiveMan.Text;
			string sReceiveMan = this.txtHSendMan.Text;
			this.Sub_AddBill();
			this.txtHSendMan.Text = sSendMan;
			this.txtHReceiveMan.Text = sReceiveMan;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the toolbar, the caption panel and the input group, loading button images from
		/// the form's resources. timer1 is created enabled with its Tick handler attached here,
		/// which produces the start-up tick. Many toolbar buttons are created invisible.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DORRENOR.OA_EmpMinMessage));
			this.Tool = new System.Windows.Forms.ToolStrip();
			this.yl = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.xz = new System.Windows.Forms.ToolStripButton();
			this.xg = new System.Windows.Forms.ToolStripButton();
			this.sc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.bc = new System.Windows.Forms.ToolStripButton();
			this.fq = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.sh = new System.Windows.Forms.ToolStripButton();
			this.qsh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.gb = new System.Windows.Forms.ToolStripButton();
			this.hf = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.zf = new System.Windows.Forms.ToolStripButton();
			this.zc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.sz = new System.Windows.Forms.ToolStripButton();
			this.syz = new System.Windows.Forms.ToolStripButton();
			this.xyz = new System.Windows.Forms.ToolStripButton();
			this.mz = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.msg = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.fz = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.tc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.mrlk = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.bclk = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.lblCaption = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pic1 = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label9 = new System.Windows.Forms.Label();
			this.dtpHDate = new System.Windows.Forms.DateTimePicker();
			this.txtHReceiveMan = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdHReceiveMan = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.txtHDescription = new System.Windows.Forms.TextBox();
			this.txtHSendMan = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cmdHSendMan = new System.Windows.Forms.Button();
			this.gbUp = new System.Windows.Forms.GroupBox();
			this.chkHSystemFlag = new System.Windows.Forms.CheckBox();
			this.chkHReadFlag = new System.Windows.Forms.CheckBox();
			this.Tool.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pic1).BeginInit();
			this.gbUp.SuspendLayout();
			base.SuspendLayout();
			this.Tool.AutoSize = false;
			this.Tool.BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject("Tool.BackgroundImage");
			this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
			this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.yl,
				this.toolStripSeparator2,
				this.xz,
				this.xg,
				this.sc,
				this.toolStripSeparator8,
				this.bc,
				this.fq,
				this.toolStripSeparator5,
				this.sh,
				this.qsh,
				this.toolStripSeparator1,
				this.gb,
				this.hf,
				this.toolStripSeparator7,
				this.zf,
				this.zc,
				this.toolStripSeparator6,
				this.sz,
				this.syz,
				this.xyz,
				this.mz,
				this.toolStripSeparator3,
				this.msg,
				this.toolStripSeparator4,
				this.fz,
				this.toolStripSeparator9,
				this.tc,
				this.toolStripSeparator12,
				this.mrlk,
				this.toolStripSeparator11,
				this.bclk,
				this.toolStripSeparator10
			});
			this.Tool.Location = new System.Drawing.Point(0, 0);
			this.Tool.Name = "Tool";
			this.Tool.Padding = new System.Windows.Forms.Padding(0);
			this.Tool.Size = new System.Drawing.Size(897, 50);
			this.Tool.Stretch = true;
			this.Tool.TabIndex = 17;
			this.Tool.Text = "toolStrip1";
			this.yl.AutoSize = false;
			this.yl.Image = (System.Drawing.Image)componentResourceManager.GetObject("yl.Image");
			this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.yl.Name = "yl";
			this.yl.Size = new System.Drawing.Size(35, 47);
			this.yl.Text = "预览";
			this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
			this.xz.AutoSize = false;
			this.xz.Image = (System.Drawing.Image)componentResourceManager.GetObject("xz.Image");
			this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.xz.ImageTransparentColor = System.Drawing.Color.White;
			this.xz.Name = "xz";
			this.xz.Size = new System.Drawing.Size(35, 47);
			this.xz.Text = "新增";
			this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.xz.Click += new System.EventHandler(this.xz_Click);
			this.xg.AutoSize = false;
			this.xg.Image = (System.Drawing.Image)componentResourceManager.GetObject("xg.Image");
			this.xg.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.xg.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.xg.Name = "xg";
			this.xg.Size = new System.Drawing.Size(35, 47);
			this.xg.Text = "修改";
			this.xg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.xg.Click += new System.EventHandler(this.xg_Click);
			this.sc.AutoSize = false;
			this.sc.Image = (System.Drawing.Image)componentResourceManager.GetObject("sc.Image");
			this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sc.Name = "sc";
			this.sc.Size = new System.Drawing.Size(35, 47);
			this.sc.Text = "删除";
			this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.sc.Click += new System.EventHandler(this.sc_Click);
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
			this.bc.AutoSize = false;
			this.bc.Image = (System.Drawing.Image)componentResourceManager.GetObject("bc.Image");
			this.bc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.bc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.bc.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bc.Name = "bc";
			this.bc.Size = new System.Drawing.Size(35, 47);
			this.bc.Text = "保存";
			this.bc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.bc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.bc.Click += new System.EventHandler(this.bc_Click);
			this.fq.AutoSize = false;
			this.fq.Image = (System.Drawing.Image)componentResourceManager.GetObject("fq.Image");
			this.fq.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.fq.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.fq.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.fq.Name = "fq";
			this.fq.Size = new System.Drawing.Size(35, 47);
			this.fq.Text = "放弃";
			this.fq.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.fq.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.fq.Click += new System.EventHandler(this.fq_Click);
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
			this.sh.AutoSize = false;
			this.sh.Image = (System.Drawing.Image)componentResourceManager.GetObject("sh.Image");
			this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sh.Name = "sh";
			this.sh.Size = new System.Drawing.Size(35, 47);
			this.sh.Text = "审核";
			this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.sh.Visible = false;
			this.sh.Click += new System.EventHandler(this.sh_Click);
			this.qsh.AutoSize = false;
			this.qsh.Image = (System.Drawing.Image)componentResourceManager.GetObject("qsh.Image");
			this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.qsh.Name = "qsh";
			this.qsh.Size = new System.Drawing.Size(35, 47);
			this.qsh.Text = "反审";
			this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.qsh.Visible = false;
			this.qsh.Click += new System.EventHandler(this.qsh_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
			this.toolStripSeparator1.Visible = false;
			this.gb.AutoSize = false;
			this.gb.Image = (System.Drawing.Image)componentResourceManager.GetObject("gb.Image");
			this.gb.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.gb.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.gb.ImageTransparentColor = System.Drawing.Color.White;
			this.gb.Name = "gb";
			this.gb.Size = new System.Drawing.Size(35, 47);
			this.gb.Text = "关闭";
			this.gb.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.gb.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.gb.Visible = false;
			this.gb.Click += new System.EventHandler(this.gb_Click);
			this.hf.AutoSize = false;
			this.hf.Image = (System.Drawing.Image)componentResourceManager.GetObject("hf.Image");
			this.hf.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.hf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.hf.ImageTransparentColor = System.Drawing.Color.White;
			this.hf.Name = "hf";
			this.hf.Size = new System.Drawing.Size(35, 47);
			this.hf.Text = "恢复";
			this.hf.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.hf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.hf.Visible = false;
			this.hf.Click += new System.EventHandler(this.hf_Click);
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
			this.toolStripSeparator7.Visible = false;
			this.zf.AutoSize = false;
			this.zf.Image = (System.Drawing.Image)componentResourceManager.GetObject("zf.Image");
			this.zf.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.zf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.zf.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.zf.Name = "zf";
			this.zf.Size = new System.Drawing.Size(35, 47);
			this.zf.Text = "作废";
			this.zf.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.zf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.zf.Visible = false;
			this.zf.Click += new System.EventHandler(this.zf_Click);
			this.zc.AutoSize = false;
			this.zc.Image = (System.Drawing.Image)componentResourceManager.GetObject("zc.Image");
			this.zc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.zc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.zc.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.zc.Name = "zc";
			this.zc.Size = new System.Drawing.Size(35, 47);
			this.zc.Text = "正常";
			this.zc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.zc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.zc.Visible = false;
			this.zc.Click += new System.EventHandler(this.zc_Click);
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
			this.toolStripSeparator6.Visible = false;
			this.sz.AutoSize = false;
			this.sz.Image = (System.Drawing.Image)componentResourceManager.GetObject("sz.Image");
			this.sz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.sz.ImageTransparentColor = System.Drawing.Color.White;
			this.sz.Name = "sz";
			this.sz.Size = new System.Drawing.Size(35, 47);
			this.sz.Text = "首张";
			this.sz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.sz.Visible = false;
			this.sz.Click += new System.EventHandler(this.sz_Click);
			this.syz.AutoSize = false;
			this.syz.Image = (System.Drawing.Image)componentResourceManager.GetObject("syz.Image");
			this.syz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.syz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.syz.ImageTransparentColor = System.Drawing.Color.White;
			this.syz.Name = "syz";
			this.syz.Size = new System.Drawing.Size(35, 47);
			this.syz.Text = "上张";
			this.syz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.syz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.syz.Visible = false;
			this.syz.Click += new System.EventHandler(this.syz_Click);
			this.xyz.AutoSize = false;
			this.xyz.Image = (System.Drawing.Image)componentResourceManager.GetObject("xyz.Image");
			this.xyz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xyz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.xyz.ImageTransparentColor = System.Drawing.Color.White;
			this.xyz.Name = "xyz";
			this.xyz.Size = new System.Drawing.Size(35, 47);
			this.xyz.Text = "下张";
			this.xyz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xyz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.xyz.Visible = false;
			this.xyz.Click += new System.EventHandler(this.xyz_Click);
			this.mz.AutoSize = false;
			this.mz.Image = (System.Drawing.Image)componentResourceManager.GetObject("mz.Image");
			this.mz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.mz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mz.ImageTransparentColor = System.Drawing.Color.White;
			this.mz.Name = "mz";
			this.mz.Size = new System.Drawing.Size(35, 47);
			this.mz.Text = "末张";
			this.mz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.mz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.mz.Visible = false;
			this.mz.Click += new System.EventHandler(this.mz_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
			this.toolStripSeparator3.Visible = false;
			this.msg.AutoSize = false;
			this.msg.Image = (System.Drawing.Image)componentResourceManager.GetObject("msg.Image");
			this.msg.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.msg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.msg.ImageTransparentColor = System.Drawing.Color.White;
			this.msg.Name = "msg";
			this.msg.Size = new System.Drawing.Size(35, 47);
			this.msg.Text = "回复";
			this.msg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.msg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.msg.Click += new System.EventHandler(this.msg_Click);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
			this.fz.AutoSize = false;
			this.fz.Image = (System.Drawing.Image)componentResourceManager.GetObject("fz.Image");
			this.fz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.fz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.fz.ImageTransparentColor = System.Drawing.Color.White;
			this.fz.Name = "fz";
			this.fz.Size = new System.Drawing.Size(35, 47);
			this.fz.Text = "复制";
			this.fz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.fz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.fz.Visible = false;
			this.fz.Click += new System.EventHandler(this.fz_Click);
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
			this.toolStripSeparator9.Visible = false;
			this.tc.AutoSize = false;
			this.tc.Image = (System.Drawing.Image)componentResourceManager.GetObject("tc.Image");
			this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tc.ImageTransparentColor = System.Drawing.Color.White;
			this.tc.Name = "tc";
			this.tc.Size = new System.Drawing.Size(35, 47);
			this.tc.Text = "退出";
			this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tc.Click += new System.EventHandler(this.tc_Click);
			this.toolStripSeparator12.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(6, 50);
			this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.mrlk.Image = (System.Drawing.Image)componentResourceManager.GetObject("mrlk.Image");
			this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
			this.mrlk.Name = "mrlk";
			this.mrlk.Size = new System.Drawing.Size(60, 47);
			this.mrlk.Text = "默认列宽";
			this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
			this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
			this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.bclk.Image = (System.Drawing.Image)componentResourceManager.GetObject("bclk.Image");
			this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.bclk.ImageTransparentColor = System.Drawing.Color.White;
			this.bclk.Name = "bclk";
			this.bclk.Size = new System.Drawing.Size(60, 47);
			this.bclk.Text = "保存列宽";
			this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.bclk.Click += new System.EventHandler(this.bclk_Click);
			this.toolStripSeparator10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
			this.lblCaption.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.lblCaption.Location = new System.Drawing.Point(0, -1);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(897, 31);
			this.lblCaption.TabIndex = 18;
			this.lblCaption.Text = "工作联系单";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.panel1.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.panel1.Controls.Add(this.pic1);
			this.panel1.Controls.Add(this.lblCaption);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 50);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(897, 30);
			this.panel1.TabIndex = 37;
			this.pic1.Location = new System.Drawing.Point(619, 0);
			this.pic1.Name = "pic1";
			this.pic1.Size = new System.Drawing.Size(78, 41);
			this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pic1.TabIndex = 36;
			this.pic1.TabStop = false;
			this.pic1.Visible = false;
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.label9.AutoSize = true;
			this.label9.ForeColor = System.Drawing.Color.Black;
			this.label9.Location = new System.Drawing.Point(42, 55);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(53, 12);
			this.label9.TabIndex = 31;
			this.label9.Text = "日    期";
			this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.dtpHDate.Location = new System.Drawing.Point(114, 52);
			this.dtpHDate.Name = "dtpHDate";
			this.dtpHDate.Size = new System.Drawing.Size(160, 21);
			this.dtpHDate.TabIndex = 32;
			this.txtHReceiveMan.BackColor = System.Drawing.Color.Beige;
			this.txtHReceiveMan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtHReceiveMan.Location = new System.Drawing.Point(691, 53);
			this.txtHReceiveMan.Name = "txtHReceiveMan";
			this.txtHReceiveMan.Size = new System.Drawing.Size(139, 21);
			this.txtHReceiveMan.TabIndex = 88;
			this.txtHReceiveMan.Tag = "0";
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(617, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 87;
			this.label1.Text = "收 件 人";
			this.cmdHReceiveMan.BackColor = System.Drawing.Color.Transparent;
			this.cmdHReceiveMan.Image = (System.Drawing.Image)componentResourceManager.GetObject("cmdHReceiveMan.Image");
			this.cmdHReceiveMan.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.cmdHReceiveMan.Location = new System.Drawing.Point(827, 53);
			this.cmdHReceiveMan.Name = "cmdHReceiveMan";
			this.cmdHReceiveMan.Size = new System.Drawing.Size(22, 22);
			this.cmdHReceiveMan.TabIndex = 89;
			this.cmdHReceiveMan.UseVisualStyleBackColor = false;
			this.cmdHReceiveMan.Click += new System.EventHandler(this.cmdHReceiveMan_Click);
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(42, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 12);
			this.label5.TabIndex = 150;
			this.label5.Text = "发送内容";
			this.txtHDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtHDescription.Location = new System.Drawing.Point(114, 144);
			this.txtHDescription.Multiline = true;
			this.txtHDescription.Name = "txtHDescription";
			this.txtHDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtHDescription.Size = new System.Drawing.Size(735, 209);
			this.txtHDescription.TabIndex = 151;
			this.txtHSendMan.BackColor = System.Drawing.Color.Beige;
			this.txtHSendMan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtHSendMan.Location = new System.Drawing.Point(410, 53);
			this.txtHSendMan.Name = "txtHSendMan";
			this.txtHSendMan.Size = new System.Drawing.Size(139, 21);
			this.txtHSendMan.TabIndex = 166;
			this.txtHSendMan.Tag = "0";
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(336, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(53, 12);
			this.label6.TabIndex = 165;
			this.label6.Text = "发 件 人";
			this.cmdHSendMan.BackColor = System.Drawing.Color.Transparent;
			this.cmdHSendMan.Image = (System.Drawing.Image)componentResourceManager.GetObject("cmdHSendMan.Image");
			this.cmdHSendMan.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.cmdHSendMan.Location = new System.Drawing.Point(546, 53);
			this.cmdHSendMan.Name = "cmdHSendMan";
			this.cmdHSendMan.Size = new System.Drawing.Size(22, 22);
			this.cmdHSendMan.TabIndex = 167;
			this.cmdHSendMan.UseVisualStyleBackColor = false;
			this.cmdHSendMan.Click += new System.EventHandler(this.cmdHSendMan_Click);
			this.gbUp.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.gbUp.Controls.Add(this.chkHReadFlag);
			this.gbUp.Controls.Add(this.chkHSystemFlag);
			this.gbUp.Controls.Add(this.cmdHSendMan);
			this.gbUp.Controls.Add(this.label6);
			this.gbUp.Controls.Add(this.txtHSendMan);
			this.gbUp.Controls.Add(this.txtHDescription);
			this.gbUp.Controls.Add(this.label5);
			this.gbUp.Controls.Add(this.cmdHReceiveMan);
			this.gbUp.Controls.Add(this.label1);
			this.gbUp.Controls.Add(this.txtHReceiveMan);
			this.gbUp.Controls.Add(this.dtpHDate);
			this.gbUp.Controls.Add(this.label9);
			this.gbUp.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbUp.Location = new System.Drawing.Point(0, 80);
			this.gbUp.Name = "gbUp";
			this.gbUp.Size = new System.Drawing.Size(897, 556);
			this.gbUp.TabIndex = 33;
			this.gbUp.TabStop = false;
			this.chkHSystemFlag.AutoSize = true;
			this.chkHSystemFlag.Location = new System.Drawing.Point(753, 110);
			this.chkHSystemFlag.Name = "chkHSystemFlag";
			this.chkHSystemFlag.Size = new System.Drawing.Size(96, 16);
			this.chkHSystemFlag.TabIndex = 168;
			this.chkHSystemFlag.Text = "是否系统消息";
			this.chkHSystemFlag.UseVisualStyleBackColor = true;
			this.chkHReadFlag.AutoSize = true;
			this.chkHReadFlag.Location = new System.Drawing.Point(619, 110);
			this.chkHReadFlag.Name = "chkHReadFlag";
			this.chkHReadFlag.Size = new System.Drawing.Size(72, 16);
			this.chkHReadFlag.TabIndex = 169;
			this.chkHReadFlag.Text = "是否已阅";
			this.chkHReadFlag.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			base.ClientSize = new System.Drawing.Size(897, 648);
			base.Controls.Add(this.gbUp);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.Tool);
			this.ForeColor = System.Drawing.Color.Black;
			base.KeyPreview = true;
			base.Name = "OA_EmpMinMessage";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "单据编辑";
			base.Load += new System.EventHandler(this.OA_EmpMinMessage_Load);
			this.Tool.ResumeLayout(false);
			this.Tool.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.pic1).EndInit();
			this.gbUp.ResumeLayout(false);
			this.gbUp.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
