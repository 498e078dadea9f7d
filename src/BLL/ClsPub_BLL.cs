using System.Windows.Forms;
using DAL;
using Model;
using Pub_Class;

namespace BLL
{
    /// <summary>What the bill forms share: clearing a picked box, a date into a cell, the source bill types, a row's amount, the header warehouse into the rows.</summary>
    public class ClsPub_BLL
    {
        /// <summary>A box emptied by the user loses the id of its earlier pick.</summary>
        public static void Sub_ClearText(TextBox oText)
        {
            if (oText.Text.Trim() == "")
            {
                oText.Tag = "0";
            }
        }

        /// <summary>Opens the calendar on the cell's date and puts the chosen date into the cell.</summary>
        public static void Sub_SelectDate(DataGridView oGrd, int iRow, int iCol)
        {
            using (FrmMonthCalendar oFrm = new FrmMonthCalendar())
            {
                oFrm.sDate = ClsPub.isDate(oGrd.Rows[iRow].Cells[iCol].Value);
                oFrm.ShowDialog();
                if (oFrm.isSelected)
                {
                    oGrd.Rows[iRow].Cells[iCol].Value = oFrm.MC1.SelectionStart.ToShortDateString();
                }
            }
        }

        /// <summary>The bill types a bill can be drawn from; no bill type is a source of another yet, so only manual entry.</summary>
        public static void GetBillSource(string sBillType, bool bRed, ComboBox oCmb)
        {
            oCmb.Items.Clear();
            oCmb.Items.Add("手工录入");
        }

        /// <summary>Quantity times price gives the amount; an amount typed in gives the price.</summary>
        public static void Sub_RowCount(DataGridView oGrd, int iRow, int iCol, int iQtyCol, int iPriceCol, int iMoneyCol)
        {
            DataGridViewCellCollection oCells = oGrd.Rows[iRow].Cells;
            double dQty = ClsPub.isDoule(oCells[iQtyCol].Value);
            if (iCol == iMoneyCol)
            {
                if (dQty != 0)
                {
                    oCells[iPriceCol].Value = (ClsPub.isDoule(oCells[iMoneyCol].Value) / dQty).ToString();
                }
            }
            else
            {
                oCells[iMoneyCol].Value = (dQty * ClsPub.isDoule(oCells[iPriceCol].Value)).ToString();
            }
        }

        /// <summary>The header's warehouse into the warehouse cells of every row that holds a material.</summary>
        public static void SetGridWarehouse(long lngWHID, DataGridView oGrd, int iMaterIDCol, int iWHIDCol, int iWHNameCol, int iWHNumberCol)
        {
            for (int i = 0; i < oGrd.Rows.Count; i++)
            {
                SetGridWarehouse(lngWHID, oGrd, iMaterIDCol, i, iWHIDCol, iWHNameCol, iWHNumberCol);
            }
        }

        /// <summary>The header's warehouse into the warehouse cells of one row, when it holds a material.</summary>
        public static void SetGridWarehouse(long lngWHID, DataGridView oGrd, int iMaterIDCol, int iRow, int iWHIDCol, int iWHNameCol, int iWHNumberCol)
        {
            ClsGy_Base_View<ClsGy_Base_Model> oView = new ClsGy_Base_View<ClsGy_Base_Model>("Gy_Warehouse", "仓库");
            if (ClsPub.isLong(oGrd.Rows[iRow].Cells[iMaterIDCol].Value) == 0 || !oView.GetInfoByID(lngWHID))
            {
                return;
            }
            oGrd.Rows[iRow].Cells[iWHIDCol].Value = oView.omodel.HItemID.ToString();
            oGrd.Rows[iRow].Cells[iWHNameCol].Value = oView.omodel.HName;
            oGrd.Rows[iRow].Cells[iWHNumberCol].Value = oView.omodel.HNumber;
        }
    }
}
