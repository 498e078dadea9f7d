/*
 * Edits the single announcement stored in row ID 1 of oa_sysGG. The designer-enabled timer fires
 * once and Display loads the text. OK writes the trimmed text back with single quotes doubled and
 * closes; Cancel closes without saving.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;
using SQLHelper;
using BLL;




namespace DORRENOR
{
    /// <summary>
    /// 公告内容修订发布;
    /// </summary>
    public partial class frmsysGG : Form
    {
        public frmsysGG()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 确定;
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            ClsCN cn = new ClsCN();
            // Doubling the quotes keeps an apostrophe in the text inside the SQL literal.
            cn.RunProc("Update  oa_sysGG set sdesc= '" + txtsdesc.Text.Trim().Replace("'", "''") + "' Where ID = 1", ref ClsPub.sExeReturnInfo);
            MessageBox.Show("公告修改成功");
            this.Close();
 
 
         }

        public void  Display()
        {

            ClsCN cn = new ClsCN();


            try
            {
                // A null result or a missing row throws here, so the catch reports it and closes
                // the form.
                DataSet ds = cn.RunProcReturn("Select * from oa_sysGG Where ID=1", "oa_sysGG");
                txtsdesc.Text = ds.Tables[0].Rows[0]["sdesc"].ToString().Trim();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show("公告读取失败：" + ex.Message);
                this.Close();
            }
            
            

        }

        /// <summary>
        /// Disabling the timer first makes this a one-shot load.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Display();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
