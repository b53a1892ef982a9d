/*
 * Reports which type names are supported and their index, and creates a Node for a given type.
 */
namespace Zenrotro.Data
{
    /// <summary>
    /// 区域（Area）、场景（scene）、素材（Frame）
    /// </summary>
    public interface INodeCreator
    {
        bool HasType(string type);
        int IndexOf(string type);
        Node Create(string type);
    }
}
