/*
 * Fills bill-form fields from a base-data picker: each public method builds a fresh list view,
 * shows its picker through RefreshView, and on a confirmed choice copies the chosen row out of the
 * view's omodel. Text boxes get the name as text and the id as a string in Tag. Grid rows get id,
 * code and name through SetCells, which SetGridByMater also reuses for the material's unit. A
 * cancelled picker leaves every target untouched.
 */
using System.Windows.Forms;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// The pickers of the bill forms: SetTextByXxx puts the chosen row's name into the TextBox and its id into Tag;
    /// SetGridByXxx puts its id, code and name into the given cells of a grid row.
    /// </summary>
    public class ClsBaseSelect
    {
        /// <summary>
        /// Base-data lists with no view class of their own are opened through this, by table name
        /// and by the caption the picker shows.
        /// </summary>
        static ClsGy_Base_View<ClsGy_Base_Model> View(string sTable, string sCaption)
        {
            return new ClsGy_Base_View<ClsGy_Base_Model>(sTable, sCaption);
        }

        static void SetText<T>(ClsGy_Base_View<T> oView, TextBox oText) where T : ClsGy_Base_Model, new()
        {
            // RefreshView returns false when the picker is cancelled or nothing is chosen, so the
            // box keeps its earlier text and Tag.
            if (oView.RefreshView())
            {
                oText.Text = oView.omodel.HName;
                oText.Tag = oView.omodel.HItemID.ToString();
            }
        }

        /// <summary>
        /// Returns whether a row was picked, so callers that fill extra cells from oView.omodel
        /// (model, unit) do so only after a real choice.
        /// </summary>
        static bool SetGrid<T>(ClsGy_Base_View<T> oView, DataGridView oGrd, int iRow, int iIDCol, int iNumberCol, int iNameCol) where T : ClsGy_Base_Model, new()
        {
            if (!oView.RefreshView())
            {
                return false;
            }
            SetCells(oView.omodel, oGrd, iRow, iIDCol, iNumberCol, iNameCol);
            return true;
        }

        static void SetCells(ClsGy_Base_Model oModel, DataGridView oGrd, int iRow, int iIDCol, int iNumberCol, int iNameCol)
        {
            // The id goes in as a string, as it does in the text boxes' Tag, while code and name
            // are written as they are.
            oGrd.Rows[iRow].Cells[iIDCol].Value = oModel.HItemID.ToString();
            oGrd.Rows[iRow].Cells[iNumberCol].Value = oModel.HNumber;
            oGrd.Rows[iRow].Cells[iNameCol].Value = oModel.HName;
        }

        /// <summary>
        /// Each call creates a new view, so its WherePart is empty and nothing from an earlier pick
        /// carries over.
        /// </summary>
        public static void SetTextByEmp(TextBox oText) { SetText(new ClsGy_Employee_View(), oText); }
        public static void SetTextByDept(TextBox oText) { SetText(new ClsGy_Department_View(), oText); }
        public static void SetTextByMaterial(TextBox oText) { SetText(new ClsGy_Material_View(), oText); }
        public static void SetTextByWorkType(TextBox oText) { SetText(new ClsGy_WorkType_View(), oText); }
        public static void SetTextByWarehouse(TextBox oText) { SetText(View("Gy_Warehouse", "仓库"), oText); }
        public static void SetTextByConveyComp(TextBox oText) { SetText(View("Gy_ConveyComp", "快递公司"), oText); }

        /// <summary>
        /// The column indexes and iRow come from the caller and must exist in oGrd, since an index
        /// out of range throws.
        /// </summary>
        public static void SetGridByEmp(DataGridView oGrd, int iRow, int iIDCol, int iNumberCol, int iNameCol) { SetGrid(new ClsGy_Employee_View(), oGrd, iRow, iIDCol, iNumberCol, iNameCol); }
        public static void SetGridByDept(DataGridView oGrd, int iRow, int iIDCol, int iNumberCol, int iNameCol) { SetGrid(new ClsGy_Department_View(), oGrd, iRow, iIDCol, iNumberCol, iNameCol); }
        public static void SetGridByUnit(DataGridView oGrd, int iRow, int iIDCol, int iNumberCol, int iNameCol) { SetGrid(new ClsGy_Unit_View(), oGrd, iRow, iIDCol, iNumberCol, iNameCol); }
        public static void SetGridByWareHouse(DataGridView oGrd, int iRow, int iIDCol, int iNumberCol, int iNameCol) { SetGrid(View("Gy_Warehouse", "仓库"), oGrd, iRow, iIDCol, iNumberCol, iNameCol); }
        public static void SetGridByBui(DataGridView oGrd, int iRow, int iIDCol, int iNumberCol, int iNameCol) { SetGrid(View("Gy_Building", "楼栋"), oGrd, iRow, iIDCol, iNumberCol, iNameCol); }
        public static void SetGridByDorm(DataGridView oGrd, int iRow, int iIDCol, int iNumberCol, int iNameCol) { SetGrid(View("Gy_Dorm", "宿舍"), oGrd, iRow, iIDCol, iNumberCol, iNameCol); }
        public static void SetGridByHouseType(DataGridView oGrd, int iRow, int iIDCol, int iNumberCol, int iNameCol) { SetGrid(View("Gy_HouseType", "房型"), oGrd, iRow, iIDCol, iNumberCol, iNameCol); }

        /// <summary>A material into its id, code, name and model cells.</summary>
        public static void SetGridByMaterial(DataGridView oGrd, int iRow, int iIDCol, int iNumberCol, int iNameCol, int iModelCol)
        {
            ClsGy_Material_View oView = new ClsGy_Material_View();
            if (SetGrid(oView, oGrd, iRow, iIDCol, iNumberCol, iNameCol))
            {
                // HModel is read from the same omodel that SetGrid just used, so the model cell
                // matches the picked material.
                oGrd.Rows[iRow].Cells[iModelCol].Value = oView.omodel.HModel;
            }
        }

        /// <summary>A material into its cells and its unit into the unit's cells; the subjoin and colour cells, which no material holds, are cleared.</summary>
        public static void SetGridByMater(DataGridView oGrd, int iRow, int iIDCol, int iNumberCol, int iNameCol, int iModelCol,
            int iUnitIDCol, int iUnitNumberCol, int iUnitNameCol, int iSubjoinCol = -1, int iColorCol = -1)
        {
            ClsGy_Material_View oView = new ClsGy_Material_View();
            if (!SetGrid(oView, oGrd, iRow, iIDCol, iNumberCol, iNameCol))
            {
                return;
            }
            oGrd.Rows[iRow].Cells[iModelCol].Value = oView.omodel.HModel;
            // The unit is looked up by the material's HUnitID; when GetInfoByID finds no row for
            // it, the unit cells keep their earlier values.
            ClsGy_Unit_View oUnit = new ClsGy_Unit_View();
            if (oUnit.GetInfoByID(oView.omodel.HUnitID))
            {
                SetCells(oUnit.omodel, oGrd, iRow, iUnitIDCol, iUnitNumberCol, iUnitNameCol);
            }
            // An index of -1, the default, skips that column, so callers whose grid has no subjoin
            // or colour column can leave it out; e.g. iSubjoinCol 12 with iColorCol -1 clears only
            // column 12.
            foreach (int iCol in new[] { iSubjoinCol, iColorCol })
            {
                if (iCol >= 0)
                {
                    oGrd.Rows[iRow].Cells[iCol].Value = "";
                }
            }
        }
    }
}
