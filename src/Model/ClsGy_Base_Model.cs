namespace Model
{
    /// <summary>One row of a base-data list (department, employee, unit, warehouse, dorm ...): its id, code and name.</summary>
    public class ClsGy_Base_Model
    {
        public long HItemID { get; set; }
        public string HNumber { get; set; } = "";
        public string HName { get; set; } = "";
    }
}
