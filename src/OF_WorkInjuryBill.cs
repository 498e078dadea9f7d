/*
 * Edits one work-injury record per screen in a Windows Forms window: the header controls in gbUp
 * are loaded from and saved to a DAL.ClsOF_WorkInjuryBill, with BillOld holding the displayed
 * record (keyed by omodel.HInterID) and BillNew rebuilt from the controls on every save.
 * BillStatus is the mode switch: every action sets it and then calls Sub_OperStatus, which enables
 * toolbar buttons, unlocks or locks the inputs and picks the status stamp. On startup timer1 fires
 * once and either shows BillOld or starts a new bill. Check, close and void actions all follow one
 * pattern: a permission check, an allowance check through Xt_BaseBillFun, the DAL call, then a
 * reload through Sub_ShowBill so the audit labels and stamp reflect the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using BLL;
using DAL;
using Model;
using Pub_Class;

namespace DORRENOR 
{
	/// <summary>
	/// OF_WorkInjuryBill 的摘要说明。
	/// </summary>
	public class OF_WorkInjuryBill : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fixed column positions 0 through 11 for the entry grid's standard columns, from the
		/// source-link tag through the entry ID.
		/// </summary>
		public const short HTagCol = 0; 
		public const short HSnoCol = 1; 
		public const short HSourceInterIDCol = 2; 
		public const short HSourceEntryIDCol = 3; 
		public const short HSourceBillNoCol = 4; 
		public const short HSourceBillTypeCol = 5; 
		public const short HRelationQtyCol = 6; 
		public const short HRelationMoneyCol = 7; 
		public const short HCloseManCol = 8; 
		public const short HEntryCloseDateCol = 9; 
		public const short HCloseTypeCol = 10; 
		public const short HEntryIDCol = 11;
        /// <summary>
        /// Replaced by a fresh object at the start of every save and filled from the controls, so
        /// no values carry over between saves; after AddBill its omodel.HInterID holds the new key
        /// that Sub_SaveBill copies into BillOld.
        /// </summary>
        public DAL.ClsOF_WorkInjuryBill BillNew = new DAL.ClsOF_WorkInjuryBill();
        /// <summary>
        /// The record on screen; its omodel.HInterID is the key passed to every ShowBill,
        /// CheckBill, CloseBill, Cancelltion and DeleteBill call, and navigation either replaces it
        /// or refills it in place.
        /// </summary>
        public DAL.ClsOF_WorkInjuryBill BillOld = new DAL.ClsOF_WorkInjuryBill();
		//记录单据是否发生变化
		public bool BillChange = false;
		//0--预览状态  1--新增状态 2--修改状态 4--定位状态
		//5--关闭状态 6--反关闭状态 8--反审核(可编辑) 
		public ClsPub.Enum_BillStatus BillStatus=new ClsPub.Enum_BillStatus();
		//记录当前单据的内码
		public long KeyID=0;
		//记录单据体状态
		public bool grdStatus=false;
		/// <summary>
		/// Rights names handed to ClsPub.Security_Log; editing and deleting both check
		/// ModRightNameEdit, closing and reopening check ModRightNameClose, voiding and unvoiding
		/// check ModRightNameDelete.
		/// </summary>
		public const string ModName="7801";
		public const string ModCaption="工伤记录单";
		public const string ModRightName="OF_WorkInjuryBill";
		public const string ModRightNameEdit="OF_WorkInjuryBill_Edit";
		public const string ModRightNameCheck="OF_WorkInjuryBill_Check";
		public const string ModRightNameClose="OF_WorkInjuryBill_Close";
		public const string ModRightNameDelete="OF_WorkInjuryBill_Delete";
		public const string ModRightNameMoney="OF_WorkInjuryBill_Money";
		public const string ModRightNameQty="OF_WorkInjuryBill_Qty";
		/// <summary>
		/// Linked to grdMain and grdSum in the Load handler; the add-row and delete-row buttons
		/// work through it rather than on grdMain directly.
		/// </summary>
		Pub_Class.ClsGridViewSum oSumGrid=new Pub_Class.ClsGridViewSum();
		private System.Windows.Forms.ToolStrip Tool;
		private System.Windows.Forms.ToolStripButton yl;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton xz;
		private System.Windows.Forms.ToolStripButton xg;
		private System.Windows.Forms.ToolStripButton sc;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton bc;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton fq;
		private System.Windows.Forms.ToolStripButton sh;
		private System.Windows.Forms.ToolStripButton qsh;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton sz;
		private System.Windows.Forms.ToolStripButton syz;
		private System.Windows.Forms.ToolStripButton xyz;
		private System.Windows.Forms.ToolStripButton mz;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtHBillNo;
		private System.Windows.Forms.Panel P1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label txtHMaker;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label txtHUpDateDate;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label txtHUpDater;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label txtHCloseDate;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label txtHCloseMan;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label txtHCheckDate;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label txtHChecker;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label txtHMakeDate;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label txtHDeleteDate;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label txtHDeleteMan;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStripButton AddRow;
		private System.Windows.Forms.ToolStripButton DelRow;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.DateTimePicker dtpHDate;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox gbUp;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ToolStripButton fz;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripButton tc;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripButton mrlk;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripButton bclk;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.PictureBox pic1;
		private System.Windows.Forms.Button cmdHDeptID;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.DataGridView grdMain;
		private System.Windows.Forms.DataGridView grdSum;
		private System.Windows.Forms.DataGridView grdPrint;
		private System.Windows.Forms.ToolStripButton set;
		private System.Windows.Forms.ToolStripButton dy;
		private System.Windows.Forms.TextBox txtHBookNo;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Button cmdHEmpID;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtHEmpID;
		private System.Windows.Forms.TextBox txtHWorkTypeID;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtHIDCard;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripDropDownButton qt;
		private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 反关闭ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
		private System.Windows.Forms.ToolStripMenuItem 审核ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 反审核ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private System.Windows.Forms.ToolStripMenuItem 作废ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 撤销作废ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DateTimePicker dtpHInjuryDate;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtHInjuryType;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtHNation;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtHConclusion;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtHDiagnose;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtHInjuryReason;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox comHInsuranceStatus;
        private System.Windows.Forms.ComboBox cmbHInjuryLev;
        private System.Windows.Forms.ComboBox comHSex;
	/// <summary>
	/// Owns timer1 (created with this container), so disposing it in Dispose also releases the
	/// timer.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// All start-up behaviour comes from the Load handler and the first timer1 tick, not from
		/// the constructor.
		/// </summary>
		public OF_WorkInjuryBill()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region 工具栏按钮功能
		/// <summary>
		/// 清空界面
		/// </summary>
		public void Sub_ClearBill()
		{
			// The helper clears the input group, then the audit labels in panel2 are reset here;
			// the maker is pre-filled with the current user so a new bill shows who is creating it
			// before it is saved.
			Xt_BaseBillFun.Sub_ClearBill(gbUp); 
			txtHMaker.Text=ClsPub.CurUserName;
			txtHMakeDate.Text="";
			txtHChecker.Text="";
			txtHCheckDate.Text="";
			txtHCloseMan.Text="";
			txtHCloseDate.Text="";
			txtHDeleteMan.Text="";
			txtHDeleteDate.Text="";
			txtHUpDater.Text="";
			txtHUpDateDate.Text="";
			initGrid();
		}
		/// <summary>
		/// 编辑单据
		/// </summary>
		private void Sub_EditBill()
		{
			// Checks run in a fixed order: rights, a fresh reload, not checked, HBillStatus at
			// most 1, then the shared helper; only when all pass does the form switch to edit
			// mode.
			if (!ClsPub.Security_Log(OF_WorkInjuryBill.ModRightNameEdit,(int)ClsPub.SecurityLog.SeLog_Check,true,ClsPub.CurUserName))
			{
				return;
			}
			string sRetInfo="";
			// Reloads from the database so the checks below see the latest checker and status
			// rather than what was on screen.
			if(!BillOld.ShowBill(BillOld.omodel.HInterID,ref sRetInfo))
			{
				MessageBox.Show("此单据有错误！","提示");
				return;
			}
			if(BillOld.omodel.HChecker !="" )
			{
				MessageBox.Show("此单据已经被审核，不允许修改","提示");
				return;
			}
			// Any HBillStatus above 1 blocks editing; for example 2 is rejected while 0 or 1 pass
			// on to the next check.
			if(BillOld.omodel.HBillStatus >1 )
			{
				MessageBox.Show("此单据处于不可编辑状态，不允许修改","提示");
				return;
			}
			if(!Xt_BaseBillFun.Fun_AllowEditBill(BillOld,ref sRetInfo))
			{
				MessageBox.Show(sRetInfo+"，不允许修改","提示");
				return;
			}
			BillStatus=ClsPub.Enum_BillStatus.bsEdit;
			Sub_OperStatus();
			txtHUpDater.Text=ClsPub.CurUserName;
            // Sub_OperStatus has just enabled the whole input group, so the bill number is
            // disabled afterwards to keep it fixed while editing.
            txtHBillNo.Enabled = false;
		}
		/// <summary>
		/// 删除单据
		/// </summary>
		private void Sub_DeleteBill()
		{
			//防止单据被修改后删除
			if(!ClsPub.Security_Log(OF_WorkInjuryBill.ModRightNameEdit,(int)ClsPub.SecurityLog.SeLog_Check,true,ClsPub.CurUserName))
				return;
			// Deletion repeats the edit checks (fresh reload, not checked, HBillStatus at most 1,
			// helper allowance) and then asks for confirmation.
			string sRetInfo="";
			if(!BillOld.ShowBill(BillOld.omodel.HInterID,ref sRetInfo))
			{
				MessageBox.Show("此单据有错误！","提示");
				return;
			}
			if(BillOld.omodel.HChecker !="" )
			{
				MessageBox.Show("此单据已经被审核，不允许删除","提示");
				return;
			}
			if(BillOld.omodel.HBillStatus >1 )
			{
				MessageBox.Show("此单据处于不可删除状态，不允许删除","提示");
				return;
			}
			if(!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld,ref sRetInfo))
			{
				MessageBox.Show(sRetInfo+"，不允许删除","提示");
				return;
			}
			if(MessageBox.Show("确定要删除当前单据？","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
			{
				// On success BillOld is replaced and Sub_Next is called; it locates the neighbour
				// using txtHBillNo, which still shows the deleted number.
				if(!BillOld.DeleteBill(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
				{
					MessageBox.Show("删除失败,原因:"+ClsPub.sExeReturnInfo,"提示");
				}
				else
				{
					BillChange=true;
					MessageBox.Show("删除成功","提示");
					BillOld=new DAL.ClsOF_WorkInjuryBill();
					Sub_Next();
					// An HInterID of 0 means Sub_Next found nothing, so the previous bill is
					// tried; if that also fails, the form is cleared.
					if(BillOld.omodel.HInterID==0)
					{
						Sub_Prev();
					}
					if(BillOld.omodel.HInterID==0)
					{
						Sub_ClearBill();
					}
					// Ends in view mode whether a neighbouring bill was shown or the form was left
					// empty.
					BillStatus=ClsPub.Enum_BillStatus.bsClose;
					Sub_OperStatus();
				}
			}
		}

		#endregion Tool按钮处理

	    
		
		/// <summary>
		/// 保存单据表格数据
		/// </summary>
		private void bclk_Click(object sender, System.EventArgs e)
		{
			// Stores the current column widths of grdMain under the form's Name; the same call
			// runs again when the form closes.
			Xt_BaseBillFun.SaveGrid(grdMain,Name);
		}
		/// <summary>
		/// 单据增行
		/// </summary>
		private void AddRow_Click(object sender, System.EventArgs e)
		{
			// Adds the row through oSumGrid so the grid and the sum grid stay linked.
			Xt_BaseBillFun.AddRow(oSumGrid);
		}
		/// <summary>
		/// 单据删行
		/// </summary>
		private void DelRow_Click(object sender, System.EventArgs e)
		{
			Xt_BaseBillFun.DelRow(oSumGrid);
		}
		/// <summary>
		/// 恢复默认列宽
		/// </summary>
		private void mrlk_Click(object sender, System.EventArgs e)
		{
			// Restores grdMain's default column layout stored under the form's Name.
			Xt_BaseBillFun.DefaultGridView(grdMain,Name);
		}

		/// <summary>
		/// 放弃单据
		/// </summary>
		private void Sub_AbandonBill()
		{
			// Acts only while adding or editing; confirming discards the input by jumping to the
			// first bill, and if there are no bills Sub_First opens a fresh new bill instead.
			if(BillStatus==ClsPub.Enum_BillStatus.bsAdd  ||  BillStatus==ClsPub.Enum_BillStatus.bsEdit)
			{
				if(MessageBox.Show("单据尚未保存,是否放弃？","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
				{
					Sub_First();
				}
			}
		}
		/// <summary>
		/// Draws a one-pixel grey underline along the bottom edge of each of the ten audit labels;
		/// for txtHMaker at Left 104, Top 14, Height 15, Width 98 the line runs from (104,29) to
		/// (202,29) on panel2.
		/// </summary>
		private void OF_WorkInjuryBill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = panel2.CreateGraphics();
			//创建绘图对象
			Pen p = new Pen(Color.Gray);
			p.Width =1;
			//创建画笔对象
			g.DrawLine(p,new Point(txtHMaker.Left,txtHMaker.Top+txtHMaker.Height),new Point(txtHMaker.Left+txtHMaker.Width,txtHMaker.Top+txtHMaker.Height));                   
			g.DrawLine(p,new Point(txtHMakeDate.Left,txtHMakeDate.Top+txtHMakeDate.Height),new Point(txtHMakeDate.Left+txtHMakeDate.Width,txtHMakeDate.Top+txtHMakeDate.Height));
			g.DrawLine(p,new Point(txtHChecker.Left,txtHChecker.Top+txtHChecker.Height),new Point(txtHChecker.Left+txtHChecker.Width,txtHChecker.Top+txtHChecker.Height));                   
			g.DrawLine(p,new Point(txtHCheckDate.Left,txtHCheckDate.Top+txtHCheckDate.Height),new Point(txtHCheckDate.Left+txtHCheckDate.Width,txtHCheckDate.Top+txtHCheckDate.Height));
			g.DrawLine(p,new Point(txtHCloseMan.Left,txtHCloseMan.Top+txtHCloseMan.Height),new Point(txtHCloseMan.Left+txtHCloseMan.Width,txtHCloseMan.Top+txtHCloseMan.Height));                   
			g.DrawLine(p,new Point(txtHCloseDate.Left,txtHCloseDate.Top+txtHCloseDate.Height),new Point(txtHCloseDate.Left+txtHCloseDate.Width,txtHCloseDate.Top+txtHCloseDate.Height));
			g.DrawLine(p,new Point(txtHDeleteMan.Left,txtHDeleteMan.Top+txtHDeleteMan.Height),new Point(txtHDeleteMan.Left+txtHDeleteMan.Width,txtHDeleteMan.Top+txtHDeleteMan.Height));                   
			g.DrawLine(p,new Point(txtHDeleteDate.Left,txtHDeleteDate.Top+txtHDeleteDate.Height),new Point(txtHDeleteDate.Left+txtHDeleteDate.Width,txtHDeleteDate.Top+txtHDeleteDate.Height));
			g.DrawLine(p,new Point(txtHUpDater.Left,txtHUpDater.Top+txtHUpDater.Height),new Point(txtHUpDater.Left+txtHUpDater.Width,txtHUpDater.Top+txtHUpDater.Height));                   
			g.DrawLine(p,new Point(txtHUpDateDate.Left,txtHUpDateDate.Top+txtHUpDateDate.Height),new Point(txtHUpDateDate.Left+txtHUpDateDate.Width,txtHUpDateDate.Top+txtHUpDateDate.Height));
			// The pen and the graphics object created above are released here, each time the form
			// paints.
			p.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// 根据不同的界面大小调整控件的位置和大小
		/// </summary>
		private void Sub_ControlLocation()
		{
			
		}
		/// <summary>
		/// NoCol 1 tells oSumGrid which column is the row-number column; the caption comes from
		/// ModCaption, overriding the designer text.
		/// </summary>
		private void OF_WorkInjuryBill_Load(object sender, System.EventArgs e)
		{
			oSumGrid.NoCol=1;
			oSumGrid.ogrdMain=grdMain;
			oSumGrid.oGridsum=grdSum;
			this.Text=ModCaption;
			lblCaption.Text=ModCaption;
		}
		#region 导航
		/// <summary>
		/// BillStatus is set to bsClose before loading so Sub_ShowBill's Sub_OperStatus call
		/// applies the view layout; with no bills at all the form drops straight into add mode.
		/// </summary>
		private void Sub_First()
		{
			BillStatus=ClsPub.Enum_BillStatus.bsClose;
			BillOld=new DAL.ClsOF_WorkInjuryBill();
			if(BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
			{
				Sub_ShowBill();
			}
			else
			{
				Sub_AddBill();
			}
		}
		/// <summary>
		/// Prev and Next keep the current BillOld and use the bill number in txtHBillNo as the
		/// position; when no neighbour exists the screen is left unchanged.
		/// </summary>
		private void Sub_Prev()
		{
			BillStatus=ClsPub.Enum_BillStatus.bsClose;
			if(BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo,txtHBillNo.Text))
			{
				Sub_ShowBill();
			}
		}
		private void Sub_Next()
		{
			BillStatus=ClsPub.Enum_BillStatus.bsClose;
			if(BillOld.GetNextBill(ref ClsPub.sExeReturnInfo,txtHBillNo.Text))
			{
				Sub_ShowBill();
			}
		}
		/// <summary>
		/// Starts from a fresh object like Sub_First, but with no last bill it does nothing rather
		/// than opening a new bill.
		/// </summary>
		private void Sub_Last()
		{
			BillStatus=ClsPub.Enum_BillStatus.bsClose;
			BillOld=new DAL.ClsOF_WorkInjuryBill();
			if(BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
			{
				Sub_ShowBill();
			}
		}
		#endregion
		#region 单据审核
		/// <summary>
		/// On success BillChange is set and the bill is reloaded, which fills txtHChecker and lets
		/// Sub_OperStatus show the Checked stamp and disable edit and delete.
		/// </summary>
		private void Sub_CheckBill()
		{
			string sRetInfo="";
			if(!ClsPub.Security_Log(OF_WorkInjuryBill.ModRightNameCheck,(int)ClsPub.SecurityLog.SeLog_Check,true,ClsPub.CurUserName))
				return;
			if(!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld,ref sRetInfo))
			{
				MessageBox.Show(sRetInfo+"，不允许审核","提示");
				return;
			}
			if(BillOld.CheckBill(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				BillChange=true;
				Sub_ShowBill();
			}
			else
			{
				MessageBox.Show("审核失败!原因:"+ClsPub.sExeReturnInfo,"提示");
			}
		}
		/// <summary>
		/// Uses the same right as checking; the reload afterwards clears the checker label, so
		/// editing and deleting become available again.
		/// </summary>
		private void Sub_AbandonCheck()
		{
			string sRetInfo="";
			if(!ClsPub.Security_Log(OF_WorkInjuryBill.ModRightNameCheck,(int)ClsPub.SecurityLog.SeLog_Check,true,ClsPub.CurUserName))
				return;
			if(!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld,ref sRetInfo))
			{
				MessageBox.Show(sRetInfo+"，不允许反审核","提示");
				return;
			}
			if(BillOld.AbandonCheck(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				BillChange=true;
				Sub_ShowBill();
			}
			else
			{
				MessageBox.Show("反审核失败!原因:"+ClsPub.sExeReturnInfo,"提示");
			}
		}
		#endregion
		#region 单据关闭
		/// <summary>
		/// After a successful close the reload fills txtHCloseMan, which selects the Closed stamp
		/// in Sub_OperStatus.
		/// </summary>
		private void Sub_CloseBill()
		{
			string sRetInfo="";
			if(!ClsPub.Security_Log(OF_WorkInjuryBill.ModRightNameClose,(int)ClsPub.SecurityLog.SeLog_Check,true,ClsPub.CurUserName))
				return;
			if(!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld,ref sRetInfo))
			{
				MessageBox.Show(sRetInfo+"，不允许关闭","提示");
				return;
			}
			if(BillOld.CloseBill(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				BillChange=true;
				Sub_ShowBill();
			}
			else
			{
				MessageBox.Show("关闭失败!原因:"+ClsPub.sExeReturnInfo,"提示");
			}
		}

		/// <summary>
		/// Reopens a closed bill under the close right, using the helper's cancel allowance and the
		/// DAL's CancelClose.
		/// </summary>
		private void Sub_Cancel()
		{
			string sRetInfo="";
			if(!ClsPub.Security_Log(OF_WorkInjuryBill.ModRightNameClose,(int)ClsPub.SecurityLog.SeLog_Check,true,ClsPub.CurUserName))
				return;
			if(!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld,ref sRetInfo))
			{
				MessageBox.Show(sRetInfo+"，不允许恢复","提示");
				return;
			}
			if(BillOld.CancelClose(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				BillChange=true;
				Sub_ShowBill();
			}
			else
			{
				MessageBox.Show("恢复失败!原因:"+ClsPub.sExeReturnInfo,"提示");
			}
		}
		#endregion
		#region 单据作废
		/// <summary>
		/// Voids the bill under the delete right; once reloaded, a non-empty txtHDeleteMan makes
		/// Sub_OperStatus disable all editing and show the Deleted stamp.
		/// </summary>
		private void Sub_Cancelltion()
		{
			string sRetInfo="";
			if(!ClsPub.Security_Log(OF_WorkInjuryBill.ModRightNameDelete,(int)ClsPub.SecurityLog.SeLog_Check,true,ClsPub.CurUserName))
				return;
			if(!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld,ref sRetInfo))
			{
				MessageBox.Show(sRetInfo+"，不允许作废","提示");
				return;
			}
			if(BillOld.Cancelltion(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				BillChange=true;
				Sub_ShowBill();
			}
			else
			{
				MessageBox.Show("作废失败!原因:"+ClsPub.sExeReturnInfo,"提示");
			}
		}

		/// <summary>
		/// Reverses a void under the same right, with its own allowance check.
		/// </summary>
		private void Sub_AbandonCancelltion()
		{
			string sRetInfo="";
			if(!ClsPub.Security_Log(OF_WorkInjuryBill.ModRightNameDelete,(int)ClsPub.SecurityLog.SeLog_Check,true,ClsPub.CurUserName))
				return;
			if(!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld,ref sRetInfo))
			{
				MessageBox.Show(sRetInfo+"，不允许恢复正常","提示");
				return;
			}
			if(BillOld.AbandonCancelltion(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				BillChange=true;
				Sub_ShowBill();
			}
			else
			{
				MessageBox.Show("作废失败!原因:"+ClsPub.sExeReturnInfo,"提示");
			}
		}
		#endregion

		#region 工具按钮加载
		/// <summary>
		/// 新增单据
		/// </summary>
		private void xz_Click(object sender, System.EventArgs e)
		{
			Sub_AddBill();
		}
		/// <summary>
		/// 修改单据
		/// </summary>
		private void xg_Click(object sender, System.EventArgs e)
		{
			Sub_EditBill();
		}
		/// <summary>
		/// 删除当前单据
		/// </summary>
		private void sc_Click(object sender, System.EventArgs e)
		{
			Sub_DeleteBill();
		}
		/// <summary>
		/// 保存单据
		/// </summary>
		private void bc_Click(object sender, System.EventArgs e)
		{
			Sub_SaveBill();
		}
		/// <summary>
		/// 放弃修改单据
		/// </summary>
		private void fq_Click(object sender, System.EventArgs e)
		{
			Sub_AbandonBill();
		}
		/// <summary>
		/// 审核单据
		/// </summary>
		private void sh_Click(object sender, System.EventArgs e)
		{
			Sub_CheckBill();
		}
		/// <summary>
		/// 反审核单据
		/// </summary>
		private void qsh_Click(object sender, System.EventArgs e)
		{
			Sub_AbandonCheck();
		}
		/// <summary>
		/// 关闭单据
		/// </summary>
		private void gb_Click(object sender, System.EventArgs e)
		{
			Sub_CloseBill();
		}
		//恢复单据
		private void hf_Click(object sender, System.EventArgs e)
		{
			Sub_Cancel();
		}
		//作废单据
		private void zf_Click(object sender, System.EventArgs e)
		{
			Sub_Cancelltion();
		}
		//恢复单据
		private void zc_Click(object sender, System.EventArgs e)
		{
			Sub_AbandonCancelltion();
		}
		//当前单据首
		private void sz_Click(object sender, System.EventArgs e)
		{
			Sub_First();
		}
		//当前单据上一张
		private void syz_Click(object sender, System.EventArgs e)
		{
			Sub_Prev();
		}
		//当前单据下一张
		private void xyz_Click(object sender, System.EventArgs e)
		{
			Sub_Next();
		}
		//当前单据末
		private void mz_Click(object sender, System.EventArgs e)
		{
			Sub_Last();
		}
		//退出
		private void tc_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// 单据窗体风格设置
		/// </summary>
		/// <param name="TextEnabled"></param>
		private void    Sub_LrtextStatus(bool TextEnabled)
		{
			// Entering text depends on gbUp being enabled; the grid's background colour marks the
			// mode, using ClsPub.EditColor when editing and ClsPub.ViewColor when viewing.
			if(TextEnabled)
			{
				gbUp.Enabled=true;
				grdMain.BackColor=ClsPub.EditColor;
			}
			else
			{
				gbUp.Enabled=false;
				grdMain.BackColor=ClsPub.ViewColor;
			}
		}
		/// <summary>
		/// 复制单据
		/// </summary>
		private void Sub_CopyBill()
		{
			// Switches to add mode while keeping the values on screen; only the bill number (newly
			// generated) and the audit labels are reset, so saving inserts a new record with the
			// copied fields.
			BillStatus=ClsPub.Enum_BillStatus.bsAdd;
			Sub_OperStatus();
			txtHBillNo.Text=ClsPub.CreateBillCode(BillNew.BillType,ref ClsPub.sExeReturnInfo,true);
			txtHBillNo.Enabled=true;
			txtHBillNo.Focus(); 
			txtHMaker.Text=ClsPub.CurUserName;
			txtHMakeDate.Text="";
			txtHChecker.Text="";
			txtHCheckDate.Text="";
			txtHCloseMan.Text="";
			txtHCloseDate.Text="";
			txtHDeleteMan.Text="";
			txtHDeleteDate.Text="";
			txtHUpDater.Text="";
			txtHUpDateDate.Text="";
		}
		/// <summary>
		/// 复制单据
		/// </summary>
		private void fz_Click(object sender, System.EventArgs e)
		{
			Sub_CopyBill();
		}
		
		#endregion	
		/// <summary>
		/// timer1 is enabled by the designer and turned off on its first tick, so this runs once
		/// after the form appears: it shows BillOld if the caller left BillStatus at bsClose,
		/// otherwise it starts a new bill.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Enabled=false;
			Sub_ControlLocation();
			if(BillStatus==ClsPub.Enum_BillStatus.bsClose)
			{
				Sub_ShowBill();
			}
			else
			{
				Sub_AddBill();
			}
		}

		/// <summary>
		/// Column widths are saved on every close, whether or not the current bill was saved.
		/// </summary>
		private void OF_WorkInjuryBill_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			//保存默认列宽
			BillStatus=ClsPub.Enum_BillStatus.bsAdd;
			Xt_BaseBillFun.SaveGrid(grdMain,Name);
		}

		/// <summary>
		/// Both bill objects are reset so no key from the previous bill survives; the new number is
		/// generated from BillNew.BillType after the clear so Sub_ClearBill cannot wipe it.
		/// </summary>
		private void Sub_AddBill()
		{
			BillNew=new DAL.ClsOF_WorkInjuryBill();
			BillOld=new DAL.ClsOF_WorkInjuryBill();
			BillStatus=ClsPub.Enum_BillStatus.bsAdd;
			Sub_OperStatus();
			Sub_ClearBill(); 
			txtHBillNo.Text=ClsPub.CreateBillCode(BillNew.BillType,ref ClsPub.sExeReturnInfo,true);
			txtHBillNo.Enabled=true;
			txtHBillNo.Focus();
		}
		/// <summary>
		/// 根据单据状态设置工具栏按钮的显示状态
		/// </summary>
		public void Sub_OperStatus()
		{
			// Only bsClose, bsAdd and bsEdit are handled; any other status leaves buttons and
			// inputs as they were.
			switch(BillStatus)
			{
				case ClsPub.Enum_BillStatus.bsClose:
					yl.Enabled=true;
					xz.Enabled=true;
					xg.Enabled=true;
					sc.Enabled=true;
					AddRow.Enabled=false;
					DelRow.Enabled=false;
					bc.Enabled=false;
					fq.Enabled=false;
					sz.Enabled=true;
					syz.Enabled=true;
					xyz.Enabled=true;
					mz.Enabled=true;
					tc.Enabled=true;
					fz.Enabled=true;
					// The stamp follows the audit labels: no checker means no stamp; a checker
					// without a close man means Checked; checker and close man mean Closed.
					if(txtHChecker.Text.Trim()=="")
					{
						sh.Enabled=true;
						qsh.Enabled=false;
						xg.Enabled=true;
						sc.Enabled=true;
						pic1.Visible=false;
						pic1.Image=null;
					}
					else if(txtHCloseMan.Text.Trim()=="" && txtHChecker.Text.Trim()!="" )
					{
						sh.Enabled=false;
						qsh.Enabled=true;
						xg.Enabled=false;
						sc.Enabled=false;
						pic1.Visible=true;
						Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath+"/Pic/Checked.jpg"));
					}
					else
					{
						sh.Enabled=false;
						qsh.Enabled=false;
						xg.Enabled=false;
						sc.Enabled=false;
						pic1.Visible=true;
						Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath+"/Pic/Closed.jpg"));
					}
					// A voided bill overrides whatever the branch above chose: for example, an
					// unchecked but voided bill still gets the Deleted stamp with edit, delete,
					// save and check all disabled.
					if(txtHDeleteMan.Text.Trim()=="")
					{
					}
					else
					{
						//无权限
						xg.Enabled=false;
						sc.Enabled=false;
						AddRow.Enabled=false;
						DelRow.Enabled=false;
						bc.Enabled=false;
						fq.Enabled=false;
						sh.Enabled=false;
						qsh.Enabled=false;
						pic1.Visible=true;
						Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath+"/Pic/Deleted.jpg"));
					}
					// View mode always locks the input group, whatever the stamp.
					Sub_LrtextStatus(false);
					grdStatus=false;
					break;
				// Add and edit produce the same layout: navigation, new, edit, delete, copy and
				// check are disabled, while save, abandon and row editing are enabled.
				case ClsPub.Enum_BillStatus.bsAdd:  //增加
					yl.Enabled=false;
					xz.Enabled=false;
					xg.Enabled=false;
					sc.Enabled=false;
					AddRow.Enabled=true;
					DelRow.Enabled=true;
					bc.Enabled=true;
					fq.Enabled=true;
					sh.Enabled=false;
					qsh.Enabled=false;
					sz.Enabled=false;
					syz.Enabled=false;
					xyz.Enabled=false;
					mz.Enabled=false;
					tc.Enabled=true;
					Sub_LrtextStatus(true); 
					grdStatus=true; 
					fz.Enabled=false;
					pic1.Visible=false;
					pic1.Image=null;
					break;
				case ClsPub.Enum_BillStatus.bsEdit:  //修改
					yl.Enabled=false;
					xz.Enabled=false;
					xg.Enabled=false;
					sc.Enabled=false;
					AddRow.Enabled=true;
					DelRow.Enabled=true;
					bc.Enabled=true;
					fq.Enabled=true;
					sh.Enabled=false;
					qsh.Enabled=false;
					sz.Enabled=false;
					syz.Enabled=false;
					xyz.Enabled=false;
					mz.Enabled=false;
					tc.Enabled=true;
					Sub_LrtextStatus(true); 
					grdStatus=true;  
					fz.Enabled=false;
					pic1.Visible=false;
					pic1.Image=null;
					break;
			}
		}
		/// <summary>
		/// 显示单据
		///</summary>
		public 	void Sub_ShowBill()
		{
			// Reloads BillOld by its HInterID; on failure the message is shown and the form keeps
			// whatever it displayed before.
			DAL.ClsGy_WorkType_View omodel=new ClsGy_WorkType_View();
			DAL.ClsGy_Employee_View omodel1=new ClsGy_Employee_View();
			if(!BillOld.ShowBill(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				MessageBox.Show(ClsPub.sExeReturnInfo,"提示");
				return;
			}
			else
			{
				// Clearing first means any field the record leaves empty shows blank rather than
				// the previous bill's value.
				Sub_ClearBill();
				// The employee and work-type names go into Text and their IDs into Tag;
				// Sub_AllowSave and Sub_SaveBill read the Tag, not the text.
				if(omodel1.GetInfoByID(BillOld.omodel.HEmpID))
				{
					txtHEmpID.Text=omodel1.omodel.HName;
					txtHEmpID.Tag=omodel1.omodel.HItemID.ToString().Trim();
				}
				else
				{
					txtHEmpID.Text="";
				}
				if(omodel.GetInfoByID(BillOld.omodel.HWorkTypeID))
				{
					txtHWorkTypeID.Text=omodel.omodel.HName;
					txtHWorkTypeID.Tag=omodel.omodel.HItemID.ToString().Trim();
				}
				else
				{
					txtHWorkTypeID.Text="";
				}
				dtpHDate.Value=BillOld.omodel.HDate;
				txtHBillNo.Text=BillOld.omodel.HBillNo;
				txtHMaker.Text=BillOld.omodel.HMaker;
				txtHMakeDate.Text=BillOld.omodel.HMakeDate;
				txtHChecker.Text=BillOld.omodel.HChecker;
				txtHCheckDate.Text=BillOld.omodel.HCheckDate;
				txtHCloseMan.Text=BillOld.omodel.HCloseMan;
				txtHCloseDate.Text=BillOld.omodel.HCloseDate;
				txtHDeleteMan.Text=BillOld.omodel.HDeleteMan;
				txtHDeleteDate.Text=BillOld.omodel.HDeleteDate;
				txtHUpDater.Text=BillOld.omodel.HUpDater;
				txtHUpDateDate.Text=BillOld.omodel.HUpDateDate;

                comHSex.Text = BillOld.omodel.HSex;
                txtHIDCard.Text = BillOld.omodel.HIDCard;
                txtHNation.Text = BillOld.omodel.HNation;
                comHInsuranceStatus.Text = BillOld.omodel.HInsuranceStatus;
                txtHBookNo.Text = BillOld.omodel.HBookNo;
                dtpHInjuryDate.Value = BillOld.omodel.HInjuryDate;
                txtHInjuryType.Text = BillOld.omodel.HInjuryType;
                cmbHInjuryLev.Text = BillOld.omodel.HInjuryLev;
                txtHInjuryReason.Text = BillOld.omodel.HInjuryReason;
                txtHDiagnose.Text = BillOld.omodel.HDiagnose;
                txtHConclusion.Text = BillOld.omodel.HConclusion;

				// Runs last so the stamp and button choice read the audit labels just filled in.
				Sub_OperStatus();
			}
		}
		#region 保存单据
		/// <summary>
		/// 允许保存（单据的控制检查单据的字段和单据的内容的合法性)
		/// </summary>
		/// <returns></returns>
		private bool Sub_AllowSave()
		{
			// A Tag that does not convert to a non-zero long counts as nothing selected; the
			// designer starts both Tags at "0", so a bill whose employee was never picked is
			// rejected here.
			if(ClsPub.isLong(txtHEmpID.Tag)==0)
			{
				MessageBox.Show("职员没有选择！","提示");
				return false;
			}
            if (ClsPub.isLong(txtHWorkTypeID.Tag) == 0)
            {
                MessageBox.Show("工种没有选择！", "提示");
                return false;
            }
			//判断单据号是否重复
			if(BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo,txtHBillNo.Text.Trim(),BillStatus,BillOld.omodel.HInterID))
			{
				MessageBox.Show("单据号重复！不允许保存！","提示");
				return false ;
			}
			return true ;
		}
		/// <summary>
		/// 保存单据
		/// </summary>
		private bool Sub_SaveBill()
		{
			// BillNew is rebuilt here; focus is then moved onto the caption label, away from the
			// input controls, before their values are read.
			Model.ClsOF_WorkInjuryBillSub omodel=new Model.ClsOF_WorkInjuryBillSub();
            BillNew = new DAL.ClsOF_WorkInjuryBill();
			lblCaption.Focus();
			if(!Sub_AllowSave())
				return false;
			// In edit mode the existing key is copied so ModifyBill updates that row; in add mode
			// the key is left for AddBill to fill.
			if(BillStatus==ClsPub.Enum_BillStatus.bsEdit)
				BillNew.omodel.HInterID=BillOld.omodel.HInterID;
			else
				if(BillStatus==ClsPub.Enum_BillStatus.bsDelete)
					BillNew.omodel.HInterID=BillOld.omodel.HInterID;
            bool Success;
			//保存单据头
			string sRetInfo="";
			int iYear=0;
			int iPeriod=0;
			// Year and period come from the bill date; a date the helper rejects stops the save
			// with its reason.
			if(!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value,ref iYear,ref iPeriod,ref sRetInfo))
			{
				MessageBox.Show(sRetInfo,"提示");
				return false;
			}
			BillNew.omodel.HYear=iYear; 
			BillNew.omodel.HPeriod=iPeriod; 
			BillNew.omodel.HBillNo=txtHBillNo.Text.Trim();
			BillNew.omodel.HDate=dtpHDate.Value;

            // IDs are read from the Tags set by the selectors or by Sub_ShowBill; text fields go
            // through ClsPub.isStrNull.
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HSex = ClsPub.isStrNull(comHSex.Text);
            BillNew.omodel.HIDCard = ClsPub.isStrNull(txtHIDCard.Text);
            BillNew.omodel.HNation = ClsPub.isStrNull(txtHNation.Text);
            BillNew.omodel.HInsuranceStatus = ClsPub.isStrNull(comHInsuranceStatus.Text);
            BillNew.omodel.HWorkTypeID = ClsPub.isLong(txtHWorkTypeID.Tag);
            BillNew.omodel.HBookNo = ClsPub.isStrNull(txtHBookNo.Text);
            BillNew.omodel.HInjuryDate = ClsPub.isDate(dtpHInjuryDate.Value);
            BillNew.omodel.HInjuryType = ClsPub.isStrNull(txtHInjuryType.Text);
            BillNew.omodel.HInjuryLev = ClsPub.isStrNull(cmbHInjuryLev.Text);
            BillNew.omodel.HInjuryReason = ClsPub.isStrNull(txtHInjuryReason.Text);
            BillNew.omodel.HDiagnose = ClsPub.isStrNull(txtHDiagnose.Text);
            BillNew.omodel.HConclusion = ClsPub.isStrNull(txtHConclusion.Text);

            // Only bsAdd inserts; every other status, including edit, goes through ModifyBill.
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd)
            {
                Success=BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                Success=BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
			if(Success)
			{
				BillChange=true;
				MessageBox.Show("单据存盘完毕!单据号:"+txtHBillNo.Text.Trim(),"提示");
				// After an insert the new key is copied into BillOld and the bill is reloaded from
				// the database; after an edit only the mode changes and the form keeps the values
				// as typed.
				if(BillStatus==ClsPub.Enum_BillStatus.bsAdd)
				{
					BillStatus=ClsPub.Enum_BillStatus.bsClose;
					BillOld.omodel.HInterID=BillNew.omodel.HInterID;
					Sub_ShowBill();  
				}
				else
					if(BillStatus==ClsPub.Enum_BillStatus.bsEdit)
				{
					BillStatus=ClsPub.Enum_BillStatus.bsClose;
				}
				Sub_OperStatus();
				return true;
			}
			else
			{
				MessageBox.Show("保存失败!原因:"+ClsPub.sExeReturnInfo,"提示");
				return false ;
			}
		}
		#endregion
		
		/// <summary>
		/// 初始化单据
		/// </summary>
		private void initGrid()
		{

		}

		/// <summary>
		/// 填充选择单据
		/// </summary>
		/// <param name="oList"></param>
		private void FillSelectData(List<BillSelect> oList) 
		{
		}
		/// <summary>
		/// 单据表格加载资料（显示）
		/// </summary>
		/// <param name="oTable"></param>
		/// <param name="i"></param>
		private void Sub_WriteInForm(DataTable oTable,int i)
		{

		}
		/// <summary>
		/// Opens the employee selector, which fills txtHEmpID's text and Tag.
		/// </summary>
		private void cmdHEmpID_Click(object sender, EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByEmp(txtHEmpID);
		}

		private void cmdHEmpID_TextChanged(object sender, EventArgs e)
		{
			// Passes the employee text box to ClsPub_BLL.Sub_ClearText.
			ClsPub_BLL.Sub_ClearText(txtHEmpID);
		}

		/// <summary>
		/// The designer wires the work-type browse button cmdHDeptID to this handler, which fills
		/// txtHWorkTypeID's text and Tag.
		/// </summary>
		private void cmdHWorkTypeID_Click(object sender, EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByWorkType(txtHWorkTypeID);
		}

		private void cmdHWorkTypeID_TextChanged(object sender, EventArgs e)
		{
			ClsPub_BLL.Sub_ClearText(txtHWorkTypeID);
		}

		/// <summary>
		/// The items in the Other drop-down call the same routines as the matching toolbar buttons,
		/// so permission and allowance checks are identical.
		/// </summary>
		private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_CloseBill();
		}

		private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_Cancel();
		}

		private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_CheckBill();
		}

		private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_AbandonCheck();
		}

		private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_Cancelltion();
		}

		private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_AbandonCancelltion();
		}
		//隐藏列设置
		private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Shows the column-hiding dialog modally for grdMain under the form's Name, then
			// applies the saved hidden-column settings and disposes the dialog.
			BLL.Gy_GridView_Hide omodel=new Gy_GridView_Hide();
			omodel.KeyItem=Name;
			omodel.oGrd=grdMain;
			omodel.ShowDialog();
			ClsPub.HideGridView(grdMain,Name,ClsPub.AppPath);
			omodel.Dispose();
		}
		
		
#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OF_WorkInjuryBill));
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.set = new System.Windows.Forms.ToolStripButton();
            this.dy = new System.Windows.Forms.ToolStripButton();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.xg = new System.Windows.Forms.ToolStripButton();
            this.sc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.AddRow = new System.Windows.Forms.ToolStripButton();
            this.DelRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.bc = new System.Windows.Forms.ToolStripButton();
            this.fq = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.sz = new System.Windows.Forms.ToolStripButton();
            this.syz = new System.Windows.Forms.ToolStripButton();
            this.xyz = new System.Windows.Forms.ToolStripButton();
            this.mz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.qt = new System.Windows.Forms.ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.隐藏列设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.P1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.comHSex = new System.Windows.Forms.ComboBox();
            this.comHInsuranceStatus = new System.Windows.Forms.ComboBox();
            this.cmbHInjuryLev = new System.Windows.Forms.ComboBox();
            this.txtHConclusion = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtHDiagnose = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtHInjuryReason = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.dtpHInjuryDate = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.txtHInjuryType = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHNation = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHBookNo = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmdHEmpID = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHEmpID = new System.Windows.Forms.TextBox();
            this.txtHWorkTypeID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHIDCard = new System.Windows.Forms.TextBox();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpHDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtHDeleteDate = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtHDeleteMan = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtHUpDateDate = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtHUpDater = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtHCloseDate = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtHCloseMan = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtHCheckDate = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtHChecker = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtHMakeDate = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtHMaker = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.gbUp.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.set,
            this.dy,
            this.yl,
            this.toolStripSeparator2,
            this.xz,
            this.xg,
            this.sc,
            this.toolStripSeparator8,
            this.AddRow,
            this.DelRow,
            this.toolStripSeparator4,
            this.bc,
            this.fq,
            this.toolStripSeparator5,
            this.sh,
            this.qsh,
            this.toolStripSeparator7,
            this.sz,
            this.syz,
            this.xyz,
            this.mz,
            this.toolStripSeparator3,
            this.fz,
            this.toolStripSeparator13,
            this.qt,
            this.toolStripSeparator9,
            this.tc,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1017, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            // 
            // set
            // 
            this.set.AutoSize = false;
            this.set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
            this.set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = System.Drawing.Color.White;
            this.set.Name = "set";
            this.set.Size = new System.Drawing.Size(35, 47);
            this.set.Text = "设置";
            this.set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = System.Drawing.Color.White;
            this.dy.Name = "dy";
            this.dy.Size = new System.Drawing.Size(35, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = System.Drawing.Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new System.Drawing.Size(35, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Click += new System.EventHandler(this.xz_Click);
            // 
            // xg
            // 
            this.xg.AutoSize = false;
            this.xg.Image = ((System.Drawing.Image)(resources.GetObject("xg.Image")));
            this.xg.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xg.Name = "xg";
            this.xg.Size = new System.Drawing.Size(35, 47);
            this.xg.Text = "修改";
            this.xg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xg.Click += new System.EventHandler(this.xg_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Click += new System.EventHandler(this.sc_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // AddRow
            // 
            this.AddRow.AutoSize = false;
            this.AddRow.Image = ((System.Drawing.Image)(resources.GetObject("AddRow.Image")));
            this.AddRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddRow.Name = "AddRow";
            this.AddRow.Size = new System.Drawing.Size(35, 47);
            this.AddRow.Text = "增行";
            this.AddRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddRow.Click += new System.EventHandler(this.AddRow_Click);
            // 
            // DelRow
            // 
            this.DelRow.AutoSize = false;
            this.DelRow.Image = ((System.Drawing.Image)(resources.GetObject("DelRow.Image")));
            this.DelRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DelRow.Name = "DelRow";
            this.DelRow.Size = new System.Drawing.Size(35, 47);
            this.DelRow.Text = "删行";
            this.DelRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DelRow.Click += new System.EventHandler(this.DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            // 
            // bc
            // 
            this.bc.AutoSize = false;
            this.bc.Image = ((System.Drawing.Image)(resources.GetObject("bc.Image")));
            this.bc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bc.Name = "bc";
            this.bc.Size = new System.Drawing.Size(35, 47);
            this.bc.Text = "保存";
            this.bc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bc.Click += new System.EventHandler(this.bc_Click);
            // 
            // fq
            // 
            this.fq.AutoSize = false;
            this.fq.Image = ((System.Drawing.Image)(resources.GetObject("fq.Image")));
            this.fq.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fq.Name = "fq";
            this.fq.Size = new System.Drawing.Size(35, 47);
            this.fq.Text = "放弃";
            this.fq.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fq.Click += new System.EventHandler(this.fq_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Click += new System.EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((System.Drawing.Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new System.Drawing.Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
            // 
            // sz
            // 
            this.sz.AutoSize = false;
            this.sz.Image = ((System.Drawing.Image)(resources.GetObject("sz.Image")));
            this.sz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sz.ImageTransparentColor = System.Drawing.Color.White;
            this.sz.Name = "sz";
            this.sz.Size = new System.Drawing.Size(35, 47);
            this.sz.Text = "首张";
            this.sz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sz.Click += new System.EventHandler(this.sz_Click);
            // 
            // syz
            // 
            this.syz.AutoSize = false;
            this.syz.Image = ((System.Drawing.Image)(resources.GetObject("syz.Image")));
            this.syz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.syz.ImageTransparentColor = System.Drawing.Color.White;
            this.syz.Name = "syz";
            this.syz.Size = new System.Drawing.Size(35, 47);
            this.syz.Text = "上张";
            this.syz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.syz.Click += new System.EventHandler(this.syz_Click);
            // 
            // xyz
            // 
            this.xyz.AutoSize = false;
            this.xyz.Image = ((System.Drawing.Image)(resources.GetObject("xyz.Image")));
            this.xyz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xyz.ImageTransparentColor = System.Drawing.Color.White;
            this.xyz.Name = "xyz";
            this.xyz.Size = new System.Drawing.Size(35, 47);
            this.xyz.Text = "下张";
            this.xyz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xyz.Click += new System.EventHandler(this.xyz_Click);
            // 
            // mz
            // 
            this.mz.AutoSize = false;
            this.mz.Image = ((System.Drawing.Image)(resources.GetObject("mz.Image")));
            this.mz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mz.ImageTransparentColor = System.Drawing.Color.White;
            this.mz.Name = "mz";
            this.mz.Size = new System.Drawing.Size(35, 47);
            this.mz.Text = "末张";
            this.mz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mz.Click += new System.EventHandler(this.mz_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // fz
            // 
            this.fz.AutoSize = false;
            this.fz.Image = ((System.Drawing.Image)(resources.GetObject("fz.Image")));
            this.fz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fz.ImageTransparentColor = System.Drawing.Color.White;
            this.fz.Name = "fz";
            this.fz.Size = new System.Drawing.Size(35, 47);
            this.fz.Text = "复制";
            this.fz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fz.Click += new System.EventHandler(this.fz_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 50);
            // 
            // qt
            // 
            this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭ToolStripMenuItem,
            this.反关闭ToolStripMenuItem,
            this.toolStripSeparator15,
            this.审核ToolStripMenuItem,
            this.反审核ToolStripMenuItem,
            this.toolStripSeparator14,
            this.作废ToolStripMenuItem,
            this.撤销作废ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.隐藏列设置ToolStripMenuItem});
            this.qt.Image = ((System.Drawing.Image)(resources.GetObject("qt.Image")));
            this.qt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = System.Drawing.Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new System.Drawing.Size(45, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(133, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(133, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // 隐藏列设置ToolStripMenuItem
            // 
            this.隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            this.隐藏列设置ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            this.隐藏列设置ToolStripMenuItem.Click += new System.EventHandler(this.隐藏列设置ToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
            // 
            // lblCaption
            // 
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(501, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(118, 24);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(31, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(90, 25);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(937, 564);
            this.P1.TabIndex = 31;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(313, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(78, 41);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.comHSex);
            this.gbUp.Controls.Add(this.comHInsuranceStatus);
            this.gbUp.Controls.Add(this.cmbHInjuryLev);
            this.gbUp.Controls.Add(this.txtHConclusion);
            this.gbUp.Controls.Add(this.label22);
            this.gbUp.Controls.Add(this.txtHDiagnose);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.txtHInjuryReason);
            this.gbUp.Controls.Add(this.label14);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.dtpHInjuryDate);
            this.gbUp.Controls.Add(this.label12);
            this.gbUp.Controls.Add(this.txtHInjuryType);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.txtHNation);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHBookNo);
            this.gbUp.Controls.Add(this.label18);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.cmdHEmpID);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.txtHEmpID);
            this.gbUp.Controls.Add(this.txtHWorkTypeID);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.txtHIDCard);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Location = new System.Drawing.Point(6, 39);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(900, 512);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // comHSex
            // 
            this.comHSex.FormattingEnabled = true;
            this.comHSex.Items.AddRange(new object[] {
            "",
            "男",
            "女"});
            this.comHSex.Location = new System.Drawing.Point(652, 59);
            this.comHSex.Name = "comHSex";
            this.comHSex.Size = new System.Drawing.Size(190, 20);
            this.comHSex.TabIndex = 201;
            // 
            // comHInsuranceStatus
            // 
            this.comHInsuranceStatus.FormattingEnabled = true;
            this.comHInsuranceStatus.Items.AddRange(new object[] {
            "",
            "是",
            "否"});
            this.comHInsuranceStatus.Location = new System.Drawing.Point(654, 132);
            this.comHInsuranceStatus.Name = "comHInsuranceStatus";
            this.comHInsuranceStatus.Size = new System.Drawing.Size(190, 20);
            this.comHInsuranceStatus.TabIndex = 200;
            // 
            // cmbHInjuryLev
            // 
            this.cmbHInjuryLev.FormattingEnabled = true;
            this.cmbHInjuryLev.Items.AddRange(new object[] {
            "",
            "一级",
            "二级",
            "三级",
            "四级",
            "五级",
            "六级",
            "七级",
            "八级",
            "九级",
            "十级"});
            this.cmbHInjuryLev.Location = new System.Drawing.Point(652, 97);
            this.cmbHInjuryLev.Name = "cmbHInjuryLev";
            this.cmbHInjuryLev.Size = new System.Drawing.Size(190, 20);
            this.cmbHInjuryLev.TabIndex = 199;
            // 
            // txtHConclusion
            // 
            this.txtHConclusion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHConclusion.Location = new System.Drawing.Point(90, 364);
            this.txtHConclusion.Multiline = true;
            this.txtHConclusion.Name = "txtHConclusion";
            this.txtHConclusion.Size = new System.Drawing.Size(752, 63);
            this.txtHConclusion.TabIndex = 115;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(31, 364);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 114;
            this.label22.Text = "定    论";
            // 
            // txtHDiagnose
            // 
            this.txtHDiagnose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDiagnose.Location = new System.Drawing.Point(90, 264);
            this.txtHDiagnose.Multiline = true;
            this.txtHDiagnose.Name = "txtHDiagnose";
            this.txtHDiagnose.Size = new System.Drawing.Size(752, 89);
            this.txtHDiagnose.TabIndex = 113;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(31, 267);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 112;
            this.label20.Text = "诊断结论";
            // 
            // txtHInjuryReason
            // 
            this.txtHInjuryReason.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInjuryReason.Location = new System.Drawing.Point(90, 173);
            this.txtHInjuryReason.Multiline = true;
            this.txtHInjuryReason.Name = "txtHInjuryReason";
            this.txtHInjuryReason.Size = new System.Drawing.Size(752, 83);
            this.txtHInjuryReason.TabIndex = 111;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(31, 177);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 110;
            this.label14.Text = "伤残原因";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(583, 100);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 108;
            this.label16.Text = "伤残等级";
            // 
            // dtpHInjuryDate
            // 
            this.dtpHInjuryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHInjuryDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHInjuryDate.Location = new System.Drawing.Point(90, 132);
            this.dtpHInjuryDate.Name = "dtpHInjuryDate";
            this.dtpHInjuryDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHInjuryDate.TabIndex = 105;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(31, 136);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 104;
            this.label12.Text = "受伤时间";
            // 
            // txtHInjuryType
            // 
            this.txtHInjuryType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInjuryType.Location = new System.Drawing.Point(375, 97);
            this.txtHInjuryType.Name = "txtHInjuryType";
            this.txtHInjuryType.Size = new System.Drawing.Size(188, 21);
            this.txtHInjuryType.TabIndex = 103;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(304, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 102;
            this.label7.Text = "工伤类型";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(586, 135);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 100;
            this.label6.Text = "是否参保";
            // 
            // txtHNation
            // 
            this.txtHNation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHNation.Location = new System.Drawing.Point(90, 97);
            this.txtHNation.Name = "txtHNation";
            this.txtHNation.Size = new System.Drawing.Size(188, 21);
            this.txtHNation.TabIndex = 99;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(31, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 98;
            this.label5.Text = "户    籍";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(583, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 96;
            this.label4.Text = "性    别";
            // 
            // txtHBookNo
            // 
            this.txtHBookNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBookNo.Location = new System.Drawing.Point(375, 131);
            this.txtHBookNo.Name = "txtHBookNo";
            this.txtHBookNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBookNo.TabIndex = 95;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(282, 135);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(89, 12);
            this.label18.TabIndex = 94;
            this.label18.Text = "工伤认定书编号";
            // 
            // cmdHEmpID
            // 
            this.cmdHEmpID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEmpID.Image")));
            this.cmdHEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEmpID.Location = new System.Drawing.Point(256, 60);
            this.cmdHEmpID.Name = "cmdHEmpID";
            this.cmdHEmpID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEmpID.TabIndex = 88;
            this.cmdHEmpID.UseVisualStyleBackColor = false;
            this.cmdHEmpID.Click += new System.EventHandler(this.cmdHEmpID_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(31, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "职    员";
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.BackColor = System.Drawing.Color.Beige;
            this.txtHEmpID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmpID.Location = new System.Drawing.Point(90, 61);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new System.Drawing.Size(166, 21);
            this.txtHEmpID.TabIndex = 87;
            this.txtHEmpID.Tag = "0";
            // 
            // txtHWorkTypeID
            // 
            this.txtHWorkTypeID.BackColor = System.Drawing.Color.Beige;
            this.txtHWorkTypeID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHWorkTypeID.Location = new System.Drawing.Point(375, 61);
            this.txtHWorkTypeID.Name = "txtHWorkTypeID";
            this.txtHWorkTypeID.Size = new System.Drawing.Size(166, 21);
            this.txtHWorkTypeID.TabIndex = 85;
            this.txtHWorkTypeID.Tag = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(316, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "工    种";
            // 
            // txtHIDCard
            // 
            this.txtHIDCard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHIDCard.Location = new System.Drawing.Point(654, 25);
            this.txtHIDCard.Name = "txtHIDCard";
            this.txtHIDCard.Size = new System.Drawing.Size(188, 21);
            this.txtHIDCard.TabIndex = 80;
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new System.Drawing.Point(541, 60);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHDeptID.TabIndex = 77;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new System.EventHandler(this.cmdHWorkTypeID_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(583, 28);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "身 份 证";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(375, 25);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(316, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Lavender;
            this.panel2.Controls.Add(this.txtHDeleteDate);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Controls.Add(this.txtHDeleteMan);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.txtHUpDateDate);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.txtHUpDater);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.txtHCloseDate);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.txtHCloseMan);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.txtHCheckDate);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.txtHChecker);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.txtHMakeDate);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.txtHMaker);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(41, 649);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(937, 93);
            this.panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new System.Drawing.Point(758, 48);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(699, 51);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new System.Drawing.Point(758, 13);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label27.Location = new System.Drawing.Point(699, 13);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDateDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new System.Drawing.Point(595, 48);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label23.Location = new System.Drawing.Point(536, 48);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDater.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new System.Drawing.Point(595, 13);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label21.Location = new System.Drawing.Point(536, 13);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new System.Drawing.Point(430, 48);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(371, 51);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new System.Drawing.Point(429, 14);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new System.Drawing.Point(371, 17);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCheckDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new System.Drawing.Point(267, 48);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(208, 51);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = System.Drawing.Color.Transparent;
            this.txtHChecker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new System.Drawing.Point(267, 14);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new System.Drawing.Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new System.Drawing.Point(208, 17);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHMakeDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new System.Drawing.Point(104, 48);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new System.Drawing.Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new System.Drawing.Point(45, 51);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = System.Drawing.Color.Transparent;
            this.txtHMaker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new System.Drawing.Point(104, 14);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new System.Drawing.Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new System.Drawing.Point(45, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(41, 692);
            this.panel1.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(978, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(39, 692);
            this.panel3.TabIndex = 34;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grdMain.Location = new System.Drawing.Point(41, 620);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 10);
            this.grdMain.TabIndex = 44;
            this.grdMain.Visible = false;
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(41, 630);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(937, 19);
            this.grdSum.TabIndex = 45;
            this.grdSum.Visible = false;
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(809, 543);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 46;
            this.grdPrint.Visible = false;
            // 
            // OF_WorkInjuryBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(1017, 742);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = "OF_WorkInjuryBill";
            this.Text = "工伤记录单编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.OF_WorkInjuryBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OF_WorkInjuryBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OF_WorkInjuryBill_FormClosing);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            this.ResumeLayout(false);

		}
#endregion
	}
}
