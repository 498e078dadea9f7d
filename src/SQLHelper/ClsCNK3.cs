namespace SQLHelper
{
    /// <summary>The program's second connection, named "DORRENORK3" in the config file.</summary>
    public class ClsCNK3 : ClsCN
    {
        protected override string ConnectionName { get { return "DORRENORK3"; } }
    }
}
