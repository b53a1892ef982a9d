using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Reflection;
using Zenrotro.Data;

namespace Zenrotro.Plugin
{
    /// <summary>
    /// Holds every loaded NodePlugin in sorted order and resolves a node type string to its plugin,
    /// so all lookups below return the first match in that order.
    /// </summary>
    public class PluginManager : INodeCreator
    {
        private static PluginManager instance_ = null;
        private ImageList imageList_ = null;
        private List<NodePlugin> plugins_ = null;

        public ImageList ImageList { get { return imageList_; } }

        /// <summary>
        /// Singleton Instance of PluginManager.
        /// </summary>
        public static PluginManager Instance
        {
            // The lazy creation is not locked, so first access is expected from a single (UI)
            // thread.
            get
            {
                if (instance_ == null)
                {
                    instance_ = new PluginManager();
                }
                return instance_;
            }
        }

        /// <summary>
        /// All NodePlugins loaded in PluginManager.
        /// </summary>
        public List<NodePlugin> Plugins
        {
            // Returns the live list, so callers that modify it change the order and contents seen
            // by every lookup.
            get { return plugins_; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        private PluginManager()
        {
            imageList_ = new ImageList();
            plugins_ = new List<NodePlugin>();
        }

        /// <summary>
        /// load all plugin files form path.
        /// </summary>
        /// <param name="path">the directory contains plugins.</param>
        /// <returns>num of plugins loaded.</returns>
        public int LoadPlugins(string path)
        {
            Console.WriteLine(DateTime.Now.ToString());
            int n_plugins = 0;
            // A missing directory loads nothing but still goes on to read the settings file.
            DirectoryInfo di = new DirectoryInfo(path);
            if (di != null && di.Exists)
            {
                FileSystemInfo[] files = di.GetFileSystemInfos();
                foreach (FileSystemInfo fsi in files)
                {
                    FileInfo fi = fsi as FileInfo;
                    // The extension check is case-sensitive, so a file named ".DLL" is skipped.
                    if (fi != null && fi.Extension == ".dll")
                    {
                        n_plugins += AddPlugin(fi.FullName);
                    }
                }
            }

            // load and set plugin's priority.
            try
            {
                // Create the XmlReader object.
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreWhitespace = true;
                settings.IgnoreComments = true;
                // Any failure opening or parsing the settings file jumps to the empty catch below,
                // which also skips the sort, so plugins keep directory-scan order.
                XmlReader reader = XmlReader.Create(HAppConfig.PluginConfig(), settings);

                // Parse the file and read each plugin's priority and index.
                while (reader.Read())
                {
                    if(reader.NodeType == XmlNodeType.Element)
                    {
                        foreach (NodePlugin plugin in plugins_)
                        {
                            // Element names are matched against plugin.Type exactly; the first
                            // plugin with that type receives the values and later plugins with the
                            // same type are left unchanged.
                            if (reader.Name == plugin.Type)
                            {
                                try
                                {
                                    // A missing or non-numeric attribute throws here; the element
                                    // is discarded, but Priority may already be set when only
                                    // Index fails.
                                    plugin.Priority = int.Parse(reader.GetAttribute("Priority"));
                                    plugin.Index = int.Parse(reader.GetAttribute("Index"));
                                    break;
                                }
                                catch (Exception)
                                {
                                    // discard this element
                                    break;
                                }
                            }
                        }
                    }
                }
                // release the file, which is otherwise kept open
                reader.Close();

                // sort by priority
                plugins_.Sort(SortByPriority);
            }
            catch (Exception)
            { 
            }
            Console.WriteLine(DateTime.Now.ToString());
            return n_plugins;
        }

        /// <summary>
        /// Orders by Priority ascending, then Index ascending; e.g. (1,5) comes before (2,0), and
        /// (1,2) before (1,7). Subtraction can overflow if values lie far apart near int limits.
        /// </summary>
        private static int SortByPriority(NodePlugin p1, NodePlugin p2)
        {
            if (p1.Priority == p2.Priority)
                return p1.Index - p2.Index;
            return p1.Priority - p2.Priority;
        }

        /// <summary>
        /// ad a plugin file to this PluginManager by file name(full path).
        /// </summary>
        /// <param name="file">the plugin file(.dll).</param>
        /// <returns>num of plugin added.</returns>
        public int AddPlugin(string file)
        {
            int n_plugins = 0;
            try
            {
                // Loading by path ignores the probing context, so a file that holds no valid
                // assembly throws here and the outer catch skips the whole file.
                Assembly assembly = Assembly.LoadFile(file);
                Type[] types = assembly.GetTypes();
                foreach (Type t in types)
                {
                    if (!HasPlugin(t))
                    {
                        continue;
                    }
                    // The instance is created through the type's public parameterless constructor;
                    // a type without one throws, and the outer catch drops the rest of the file.
                    NodePlugin plugin = assembly.CreateInstance(t.FullName) as NodePlugin;
                    if (plugin != null)
                    {
                        Console.WriteLine("Add plugin {0}", file);

                        INodeClient client = plugin.NodeClient;
                        // A plugin without a NodeClient is never registered, so GetSettingForm can
                        // rely on every listed plugin having a client.
                        if (client != null)
                        {
                            plugins_.Add(plugin);
                            n_plugins++;

                            // The icon is keyed by plugin.Type, so tree views can look up the
                            // image by the same string that identifies the node type.
                            imageList_.Images.Add(plugin.Type, plugin.Icon);
                        }
                    }
                }
            }
            catch (Exception)
            { 
                // discard this file
            }
            return n_plugins;
        }

        /// <summary>
        /// get all Area NodePlugins.
        /// </summary>
        /// <returns>List of Area NodePlugins</returns>
        public List<NodePlugin> GetAreaPlugin()
        {
            List<NodePlugin> plugins = new List<NodePlugin>();
            foreach (NodePlugin plugin in plugins_)
            {
                if (Category.Area == plugin.Category)
                {
                    plugins.Add(plugin);
                }
            }
            return plugins;
        }

        /// <summary>
        /// get all Scene NodePlugins.
        /// </summary>
        /// <returns>List of Scene NodePlugins</returns>
        public List<NodePlugin> GetScenePlugin()
        {
            List<NodePlugin> plugins = new List<NodePlugin>();
            foreach (NodePlugin plugin in plugins_)
            {
                if (Category.Scene == plugin.Category)
                {
                    plugins.Add(plugin);
                }
            }
            return plugins;
        }

        /// <summary>
        /// get all Frame NodePlugins.
        /// </summary>
        /// <returns>List of Frame NodePlugins</returns>
        public List<NodePlugin> GetFramePlugin()
        {
            List<NodePlugin> plugins = new List<NodePlugin>();
            foreach (NodePlugin plugin in plugins_)
            {
                if (Category.Frame == plugin.Category)
                {
                    plugins.Add(plugin);
                }
            }
            return plugins;
        }

        /// <summary>
        /// get all NodePlugins which can override NewFile.
        /// </summary>
        /// <returns>List of NodePlugins which can override NewFile</returns>
        public List<NodePlugin> GetOverrideNewFilePlugin()
        {
            List<NodePlugin> plugins = new List<NodePlugin>();
            foreach (NodePlugin plugin in plugins_)
            {
                // Unlike the category lookups, this filters on a flag, so a plugin may show up
                // both here and in a category list.
                if (plugin.OverrideNewFile)
                {
                    plugins.Add(plugin);
                }
            }
            return plugins;
        }

        /// <summary>
        /// get all Controller NodePlugins.
        /// </summary>
        /// <returns>List of Controller NodePlugins</returns>
        public List<NodePlugin> GetControllerPlugin()
        {
            List<NodePlugin> plugins = new List<NodePlugin>();
            foreach (NodePlugin plugin in plugins_)
            {
                if (Category.Controller == plugin.Category)
                {
                    plugins.Add(plugin);
                }
            }
            return plugins;
        }

        /// <summary>
        /// check if a type has NodePlugin.
        /// </summary>
        /// <param name="t">type</param>
        /// <returns>true if type t has NodePlugin else false.</returns>
        private bool HasPlugin(Type t)
        {
            // Only direct subclasses qualify: the immediate base type must be NodePlugin itself,
            // so a class deriving from another plugin class is not registered.
            return t.BaseType != null && t.BaseType.FullName == typeof(NodePlugin).ToString();
        }

        /// <summary>
        /// check if type is loaded in PluginManager.
        /// </summary>
        /// <param name="type">type string</param>
        /// <returns>true if type is loaded in PluginManager else false.</returns>
        public bool HasType(string type)
        {
            foreach (NodePlugin plugin in plugins_)
            {
                if (plugin.Type == type)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// get index of plugin by plugin's type.
        /// </summary>
        /// <param name="type">node's type</param>
        /// <returns>index of the plugin or -1 if not found.</returns>
        public int IndexOf(string type)
        {
            foreach (NodePlugin plugin in plugins_)
            {
                if (plugin.Type == type)
                {
                    // Returns the position in the sorted list; it is valid only until the list is
                    // re-sorted or changed.
                    return plugins_.IndexOf(plugin);
                }
            }
            return -1;
        }

        /// <summary>
        /// get NodePlugin which create the node.
        /// </summary>
        /// <param name="node">the node</param>
        /// <returns>NodePlugin which create the node or null if not.</returns>
        public NodePlugin GetNodePlugin(Node node)
        {
            if (node == null)
            {
                return null;
            }
            foreach (NodePlugin plugin in plugins_)
            {
                if (plugin.Type == node.Type)
                {
                    return plugin;
                }
            }
            return null;
        }

        /// <summary>
        /// create a Node by type string.
        /// </summary>
        /// <param name="type">node type string</param>
        /// <returns>node created if type is loaded else null.</returns>
        public Node Create(string type)
        {
            foreach (NodePlugin plugin in plugins_)
            {
                if (plugin.Type == type)
                {
                    return plugin.Create();
                }
            }
            return null;
        }

        /// <summary>
        /// get NodeClient by node.Type
        /// </summary>
        /// <param name="node">Node</param>
        /// <returns>return client if we have else null if nor found.</returns>
        public INodeClient GetSettingForm(Node node)
        {
            // node must not be null here, unlike in GetNodePlugin and GetAreaRender.
            foreach (NodePlugin plugin in plugins_)
            {
                if (plugin.Type == node.Type)
                {
                    // The same client object is re-initialised for every node of this type, so a
                    // form obtained earlier now shows the latest node.
                    INodeClient client = plugin.NodeClient;
                    client.Init(node);
                    return client;
                }
            }
            return null;
        }

        /// <summary>
        /// generate a frame render for this treenode.
        /// </summary>
        /// <param name="frame_tree_node">treenode</param>
        /// <returns>FrameRender for this node or null if we can't handle</returns>
        public IFrameRender GetFrameRender(TreeNode frame_tree_node)
        {
            if (frame_tree_node == null)
            {
                return null;
            }
            foreach (NodePlugin plugin in plugins_)
            {
                // Tree nodes are matched by their Name, which must hold the plugin type string.
                if (plugin.Type == frame_tree_node.Name)
                {
                    return plugin.CreateFrameRender(frame_tree_node);
                }
            }
            return null;
        }

        public IAreaRender GetAreaRender(Node node)
        {
            if (node == null)
            {
                return null;
            }
            foreach (NodePlugin plugin in plugins_)
            {
                if (plugin.Type == node.Type)
                {
                    return plugin.CreateAreaRender(node);
                }
            }
            return null;
        }

        /// <summary>
        /// default app's  quit, release resource or save settings
        /// </summary>
        public void AppQuit()
        {
            // Every plugin is notified in sorted order; an exception from one stops the rest from
            // being notified.
            foreach (NodePlugin p in plugins_)
            {
                p.AppQuit();
            }
        }
    }
}
