namespace Pub_Class
{
    /// <summary>A grid cell's place: row and column index.</summary>
    public class Cell
    {
        public int Row;
        public int Col;
    }
}
