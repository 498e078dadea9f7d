/*
 * Lets the user add a department or rename one in the deptlist table. A caller sets up_flag, and
 * for a rename also fitemid, Fname and Fnumber, then shows the form. The first timer tick copies
 * Fname and Fnumber into the text boxes. OK then checks both boxes, runs one INSERT or UPDATE
 * through ClsCN, reports success and closes the form.
 */
using System;
using System.Windows.Forms;
using SQLHelper;

namespace DORRENOR
{
    public class node_add1 : System.Windows.Forms.Form
    {

        /// <summary>
        /// True makes OK insert a new department from both boxes; false renames the row that
        /// matches fitemid.
        /// </summary>
        public bool up_flag;
        /// <summary>
        /// Read only once, on the first timer tick, so the caller must set these before that tick
        /// fires.
        /// </summary>
        public string Fnumber;
        public string Fname;
        /// <summary>
        /// Key of the row renamed when up_flag is false; a null value is sent as an empty string.
        /// </summary>
        public string fitemid;

        private System.Windows.Forms.Panel pPic;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.TextBox txtFnumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFname;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        private TreeNode CurNode = new TreeNode();
        public node_add1()
        {
            InitializeComponent();
        }

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            ClsCN cn = new ClsCN();
          
            if (Pub_Class.ClsPub.isStrNull(txtFnumber.Text) == "")
            {
                MessageBox.Show("部门编号不能为空！", "提示");
                return;
            }
            if (Pub_Class.ClsPub.isStrNull(txtFname.Text) == "")
            {
                MessageBox.Show("部门名称不能为空！", "提示");
                return;
            }

            if (up_flag == false)
            {

                // A rename changes only Fname, and the number box is not written. Single quotes
                // are doubled so a name such as A'B goes in as A''B.
                cn.RunProc("Update  deptlist set Fname= '" + txtFname.Text.Trim().Replace("'", "''") + "'Where fitemid ='" + (fitemid ?? "").Replace("'", "''") + "'", ref Pub_Class.ClsPub.sExeReturnInfo);
                MessageBox.Show("修改成功");
                txtFnumber.Text = "";
                txtFname.Text = "";
                this.Close();
            }
            else
            {
                cn.RunProc("Insert into deptlist  (Fnumber,Fname)  Values('" + txtFnumber.Text.Trim().Replace("'", "''") + "','" + txtFname.Text.Trim().Replace("'", "''") + "')", ref Pub_Class.ClsPub.sExeReturnInfo);
                MessageBox.Show("新增成功");
                txtFnumber.Text = "";
                txtFname.Text = "";
                this.Close();
               
            }

        }

        private void timer1_Tick(object sender, EventArgs e)
        {

            // Disabled first so the copy runs only once; later ticks would overwrite whatever the
            // user typed.
            timer1.Enabled = false;
            txtFname.Text = Fname;
            txtFnumber.Text = Fnumber;
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(node_add1));
            this.pPic = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.txtFnumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFname = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pPic.SuspendLayout();
            this.SuspendLayout();
            // 
            // pPic
            // 
            this.pPic.BackColor = System.Drawing.Color.White;
            this.pPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pPic.BackgroundImage")));
            this.pPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pPic.Controls.Add(this.lblCaption);
            this.pPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPic.Location = new System.Drawing.Point(0, 0);
            this.pPic.Name = "pPic";
            this.pPic.Size = new System.Drawing.Size(294, 53);
            this.pPic.TabIndex = 18;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Cursor = System.Windows.Forms.Cursors.No;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(12, 15);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(98, 21);
            this.lblCaption.TabIndex = 4;
            this.lblCaption.Text = "部门增加";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFnumber
            // 
            this.txtFnumber.Location = new System.Drawing.Point(97, 66);
            this.txtFnumber.Name = "txtFnumber";
            this.txtFnumber.Size = new System.Drawing.Size(154, 21);
            this.txtFnumber.TabIndex = 19;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "部门编号";
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(121, 146);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(62, 23);
            this.cmdOk.TabIndex = 21;
            this.cmdOk.Text = "确定";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 23;
            this.label2.Text = "部门名称";
            // 
            // txtFname
            // 
            this.txtFname.Location = new System.Drawing.Point(97, 103);
            this.txtFname.Name = "txtFname";
            this.txtFname.Size = new System.Drawing.Size(154, 21);
            this.txtFname.TabIndex = 22;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // node_add1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 210);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFname);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFnumber);
            this.Controls.Add(this.pPic);
            this.Name = "node_add1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "部门增加";
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
