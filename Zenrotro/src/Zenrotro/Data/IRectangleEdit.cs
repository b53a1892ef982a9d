/*
 * Contract for nodes whose rectangle is read, set and announced through RectangleChanged.
 */
namespace Zenrotro.Data
{
    /// <summary>
    /// 可编辑位置和大小的节点 (Frame).
    /// </summary>
    public interface IRectangleEdit
    {
        System.Drawing.Rectangle Rectangle { get; set; }
        event RectangleChangedEventHandler RectangleChanged;
    }
}
