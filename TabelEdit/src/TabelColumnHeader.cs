namespace TabelEdit
{
    /// <summary>
    /// 列标题: the column number in row 0.
    /// </summary>
    public class TabelColumnHeader : SourceGrid.Cells.Header
    {
        public TabelColumnHeader(string value) : base(value)
        {
        }
    }
}
