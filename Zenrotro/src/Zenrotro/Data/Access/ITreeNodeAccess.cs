/*
 * Loads a TreeNode from a named file; Save writes one and returns a bool.
 */
using System.Windows.Forms;

namespace Zenrotro.Data.Access
{
    public interface ITreeNodeAccess
    {
        TreeNode Load(string file);
        bool Save(TreeNode node,string file);
    }
}
