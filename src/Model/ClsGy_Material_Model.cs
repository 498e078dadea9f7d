namespace Model
{
    /// <summary>One material: besides its id, code and name, its model and its unit.</summary>
    public class ClsGy_Material_Model : ClsGy_Base_Model
    {
        public string HModel { get; set; } = "";
        public long HUnitID { get; set; }
    }
}
