/*
 * The main window lists screen captions from a table of captions and class names, and opens the
 * matching form by reflection on double-click or Enter. At start and then on every tick of a
 * one-minute timer, it stamps the operator's login time in gy_czygl and then asks OA_MinMsgBox for
 * an unread item, showing a window only when one is found.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DORRENOR
{
    /// <summary>
    /// The main window: opens, by its caption, each screen that no other screen opens, keeps the
    /// operator's login time current (frmQMsg shows operators seen in the last five minutes as online)
    /// and pops up the operator's oldest unread item (chat, announcement, work contact bill, feedback, personal message) in OA_MinMsgBox.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// Each row pairs a caption with a class name in namespace DORRENOR. OpenScreen opens the
        /// first matching caption, so captions must be unique.
        /// </summary>
        static readonly string[,] Screens =
        {
            { "员工入住申请表", "OF_EmpRoomRequestBillList" },
            { "退房表", "OF_EmpRoomQuitBillList" },
            { "员工调寝单", "OF_EmpChangeRoomBillList" },
            { "临时入住申请", "OF_EmpTempRoomRequestBillList" },
            { "临时入住退房表", "OF_EmpTempRoomQuitBillList" },
            { "检查记录登记", "OF_DormCheckBookBill" },
            { "索赔单", "OF_DormCounterclaimBill" },
            { "物品放行单", "OF_GoodsPassBill" },
            { "物品移交单", "OF_MateMoveEmpBill" },
            { "物品领用单", "OF_MateOutEmpBill" },
            { "工伤记录单", "OF_WorkInjuryBill" },
            { "来客接待计划单", "OF_VisitorPlanBill" },
            { "来客登记单", "OF_VisitorBookBill" },
            { "我的访客", "OF_MyVisitorBookBillList" },
            { "访客出门", "OF_OutVisitorBookBillList" },
            { "收件单", "OF_ReceiveExpressBill" },
            { "密码设置", "OF_ReceiveExpressPassWord" },
            { "发件申请单", "OF_SendExpressRequestBill" },
            { "用车申请单列表", "OF_UseCarQuestBillList" },
            { "公司文件", "OA_ComFileBill" },
            { "异常反馈单", "OA_ErrMsgBackBill" },
            { "文件变更申请单", "OA_FileChangeRequestBill" },
            { "通知文件", "OA_InformBill" },
            { "健康小知识", "OA_Knowledge" },
            { "总经理信箱", "OA_ManagerEmail" },
            { "会议通知", "OA_MeetNotifyBill" },
            { "企业新闻", "OA_New" },
            { "个人微讯", "OA_EmpMinMessage" },
            { "异常反馈信息", "frmFK" },
            { "异常反馈详细列表", "frmFKList" },
            { "普通公告", "frmGG3" },
            { "公告列表", "frmGGList" },
            { "会议通知列表", "frmGGList1" },
            { "公司文件列表", "frmGGList2" },
            { "普通公告列表", "frmGGList3" },
            { "公告设置", "frmsysGG" },
            { "论坛信息库", "frmLTList" },
            { "信息", "frmQMsg" },
            { "工作联系单", "frmWorkBill" },
            { "工作联系单列表", "frmWorkBillList" },
            { "会议", "frm_MeetingBilllist" },
            { "通讯录", "frm_txl1" },
        };

        public ListBox lstScreens = new ListBox();
        Timer tmrLogin = new Timer();

        public FrmMain()
        {
            Text = "DORRENOR - " + ClsPub.CurUserName;
            Size = new Size(320, 600);
            lstScreens.Dock = DockStyle.Fill;
            for (int i = 0; i < Screens.GetLength(0); i++)
            {
                // a screen whose file is not in the build is not listed
                if (Type.GetType("DORRENOR." + Screens[i, 1]) != null)
                {
                    lstScreens.Items.Add(Screens[i, 0]);
                }
            }
            // SelectedItem is null when nothing is selected; OpenScreen then finds no caption and
            // returns null.
            lstScreens.DoubleClick += (s, e) => OpenScreen((string)lstScreens.SelectedItem);
            lstScreens.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) OpenScreen((string)lstScreens.SelectedItem); };
            Controls.Add(lstScreens);
            // The interval is in milliseconds, so 60000 is one minute, well within the five-minute
            // online window.
            tmrLogin.Interval = 60000;
            tmrLogin.Tick += (s, e) => { Login(); ShowMessage(); };
            tmrLogin.Start();
            // Called once here so the login time and messages are current from the start, not only
            // after the first tick.
            Login();
            ShowMessage();
        }

        void ShowMessage()
        {
            OA_MinMsgBox oBox = new OA_MinMsgBox();
            oBox.init();
            // A new box is made on every call. A MsgID of 0 means init found nothing, and the box
            // is then disposed instead of being left unshown.
            if (oBox.MsgID != 0)
            {
                oBox.Show();
            }
            else
            {
                oBox.Dispose();
            }
        }

        void Login()
        {
            // getdate() stamps the database server's time, not the client's clock.
            new ClsCN().Execute("update gy_czygl set logintime=getdate() where czymc=@p0", ClsPub.CurUserName);
        }

        /// <summary>Opens the screen of a caption.</summary>
        public Form OpenScreen(string sCaption)
        {
            for (int i = 0; i < Screens.GetLength(0); i++)
            {
                if (Screens[i, 0] == sCaption)
                {
                    // Type.GetType with a namespace-qualified name but no assembly searches this
                    // assembly and the core library, so each class must live here and have a
                    // public parameterless constructor. A new instance is made on every call, so
                    // opening a caption twice gives two windows.
                    Form oForm = (Form)Activator.CreateInstance(Type.GetType("DORRENOR." + Screens[i, 1]));
                    oForm.Show();
                    return oForm;
                }
            }
            return null;
        }
    }
}
