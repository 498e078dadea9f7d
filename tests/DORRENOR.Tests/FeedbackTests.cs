using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace DORRENOR.Tests
{
    /// <summary>Feedback, announcements, forum, chat and work contact bills, driven through their screens.</summary>
    public class FeedbackTests
    {
        static DataTable Query(string sSql, params object[] oValues)
        {
            return new ClsCN().Query(sSql, oValues);
        }

        static void Click(Form oForm, string sButton)
        {
            Ui.Run(() => Ui.Find<Button>(oForm, sButton).PerformClick());
        }

        static void Set(Form oForm, string sControl, string sText)
        {
            Ui.Run(() => Ui.Find<Control>(oForm, sControl).Text = sText);
        }

        /// <summary>A double click on a grid's row, as the user does it.</summary>
        static void DoubleClick(DataGridView oGrid, int iRow)
        {
            Ui.Run(() =>
            {
                oGrid.CurrentCell = oGrid.Rows[iRow].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid, new object[] { EventArgs.Empty });
            });
            Ui.Settle();
        }

        static T Last<T>() where T : Form
        {
            return Ui.Get(() => Application.OpenForms.OfType<T>().Last());
        }

        static void As(string sUser, Action a)
        {
            ClsPub.CurUserName = sUser;
            try { a(); }
            finally { ClsPub.CurUserName = "admin"; }
        }

        static int RowOf(DataGridView oGrid, string sColumn, object oValue)
        {
            return Ui.Get(() => oGrid.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[sColumn].Value?.ToString(), oValue.ToString())).Index);
        }

        [Fact]
        public void FeedbackIsSentListedReadAnsweredAndClosed()
        {
            string sFile = Path.Combine(Path.GetTempPath(), "fk_attach.txt");
            File.WriteAllText(sFile, "attached");
            frmFK oFK = Ui.Open(() => new frmFK());
            Set(oFK, "txtHContext", "FK subject");
            Set(oFK, "txtHReceiveMan", "guest");
            Ui.Run(() => Ui.Find<DataGridView>(oFK, "grdMain").Rows.Add("fk_attach.txt", sFile, "admin"));
            Click(oFK, "cmdSend");
            long lID = (long)Query("select id from oa_fkmain where context='FK subject'").Rows[0][0];

            As("guest", () =>
            {
                frmFKList oList = Ui.Open(() => new frmFKList());
                DataGridView oGrid = Ui.Find<DataGridView>(oList, "grdMain");
                DoubleClick(oGrid, RowOf(oGrid, "ID", lID));
                frmFKView oView = Last<frmFKView>();
                Assert.Equal("FK subject", Ui.Find<TextBox>(oView, "txtHContext").Text);
                Assert.Equal(1, Query("select isread from oa_fkmain where id=@p0", lID).Rows[0][0]);

                Set(oView, "txtContext_New", "FK answer");
                Click(oView, "cmdSend");
                Set(oView, "txtContext_New", "FK closed");
                Click(oView, "button3");
                DataRow oRow = Query("select isback,isend from oa_fkmain where id=@p0", lID).Rows[0];
                Assert.Equal(1, oRow["isback"]);
                Assert.Equal(1, oRow["isend"]);
                Assert.Equal(2, Ui.Find<DataGridView>(oView, "grdMain").RowCount);

                DataGridView oFJ = Ui.Find<DataGridView>(oView, "grdFJ");
                try { DoubleClick(oFJ, 0); } catch (Exception) { }
                Assert.Equal("attached", File.ReadAllText(Path.Combine(ClsPub.AppPath, "a", "fk_attach.txt")));

                Ui.Run(() => { oList.Close(); oView.Close(); });
            });
        }

        [Fact]
        public void FeedbackWithoutSubjectIsRefused()
        {
            frmFK oFK = Ui.Open(() => new frmFK());
            Click(oFK, "cmdSend");
            Assert.Equal("请录入主题", Ui.LastMessage());
            Ui.Run(() => oFK.Close());
        }
    }
}
