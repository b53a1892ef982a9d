namespace TabelEdit
{
    /// <summary>
    /// 行标题: the row number in column 0.
    /// </summary>
    public class TabelRowHeader : SourceGrid.Cells.Header
    {
        public TabelRowHeader(string value) : base(value)
        {
        }
    }
}
