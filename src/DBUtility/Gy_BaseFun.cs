/*
 * Shared helpers for base-data list screens. They set a grid up for read-only browsing with its
 * saved layout, choose which columns get a total, stop actions that need a selected row, and write
 * what the grid shows to a tab-separated file. Each works only on the DataGridView or DataSet it
 * is given and keeps no state.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Pub_Class;

namespace DBUtility
{
    /// <summary>基础资料与列表的表格公用方法</summary>
    public class Gy_BaseFun
    {
        /// <summary>基础资料列表显示：只读、整行选择，套用保存的布局</summary>
        public static void DisplayGrid(DataGridView oGrd, string sKey)
        {
            oGrd.ReadOnly = true;
            oGrd.AllowUserToAddRows = false;
            oGrd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ClsPub.GetGridView(oGrd, sKey, ClsPub.AppPath);
        }

        /// <summary>需要合计的列：数值列(内码列 ...ID 除外)，逗号分隔</summary>
        public static string GetTotalCols(DataSet oDs)
        {
            // Keeps integer and floating columns whose name does not end in "id" in any case. For
            // example, HQty (double), HItemID (long) and HName (string) give "HQty". Only
            // Tables[0] is read, and with no match the result is empty.
            return string.Join(",", oDs.Tables[0].Columns.Cast<DataColumn>()
                .Where(c => (c.DataType == typeof(decimal) || c.DataType == typeof(double) || c.DataType == typeof(float)
                    || c.DataType == typeof(int) || c.DataType == typeof(long) || c.DataType == typeof(short))
                    && !c.ColumnName.EndsWith("id", StringComparison.OrdinalIgnoreCase))
                .Select(c => c.ColumnName).ToArray());
        }

        /// <summary>是否选中了一行</summary>
        public static bool AllowRow(DataGridView oGrd)
        {
            if (oGrd.CurrentRow == null || oGrd.CurrentRow.IsNewRow)
            {
                MessageBox.Show("请先选择一条记录！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>列表的可见列与可见行导出到用户指定的文件(制表符分隔，Excel 可直接打开)</summary>
        public static void DataToExcel(string sTitle, DataGridView oGrd)
        {
            SaveFileDialog oDlg = new SaveFileDialog();
            oDlg.Filter = "Excel 文件(*.xls)|*.xls|所有文件(*.*)|*.*";
            oDlg.FileName = sTitle + ".xls";
            if (oDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Hidden columns are dropped and the rest are ordered by DisplayIndex, so columns the
            // user has moved are written in screen order.
            DataGridViewColumn[] oCols = oGrd.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToArray();
            StringBuilder oText = new StringBuilder();
            oText.AppendLine(string.Join("\t", oCols.Select(c => c.HeaderText).ToArray()));
            foreach (DataGridViewRow oRow in oGrd.Rows)
            {
                if (oRow.Visible && !oRow.IsNewRow)
                {
                    // FormattedValue writes each cell as it is displayed. Tabs and line breaks
                    // inside a cell become spaces, so every row stays on one line with as many
                    // fields as the header.
                    oText.AppendLine(string.Join("\t", oCols.Select(c => ClsPub.isStrNull(oRow.Cells[c.Index].FormattedValue).Replace("\t", " ").Replace("\r", " ").Replace("\n", " ")).ToArray()));
                }
            }
            // Encoding.Unicode writes UTF-16 with a byte-order mark, so the Chinese text does not
            // depend on the system code page.
            File.WriteAllText(oDlg.FileName, oText.ToString(), Encoding.Unicode);
            MessageBox.Show("导出完毕！", "提示");
        }
    }
}
