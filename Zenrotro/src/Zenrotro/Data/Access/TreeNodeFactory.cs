/*
 * Hands out XmlTreeNodeAccess objects over PluginManager.Instance: one shared static instance, or
 * a new one from each Creator call.
 */
using Zenrotro.Plugin;


namespace Zenrotro.Data.Access
{
	public class TreeNodeFactory
	{
		public static readonly ITreeNodeAccess Instance= new XmlTreeNodeAccess(PluginManager.Instance);
		public static ITreeNodeAccess Creator()
        {
            return new XmlTreeNodeAccess(PluginManager.Instance);
		}
	}
}
