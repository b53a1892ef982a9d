/*
 * Edits a tree whose TreeNode.Tag values are Nodes: controllers at the root, with scenes, frames
 * and areas below, and each controller is loaded from and saved to one .rv3 file through
 * TreeNodeFactory. Menu, key and drag-and-drop handlers reshape the tree and flag changed parents
 * through AttributeIsChanged, which the save prompts on close and exit read. Mouse and key events
 * from the ShowWindow singleton let the frame selected in the tree be moved or resized there, or
 * let the window be dragged. These handlers share fields for the selected frame, the hit-tested
 * edge and the last pointer positions. On exit the open file paths go to the lats_file_list
 * setting, which Init reopens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Zenrotro.Plugin;
using Zenrotro.Data;
using Zenrotro.Data.Access;
using Zenrotro.Translation;
using System.Security.Cryptography;
using Zenrotro.Properties;
namespace Zenrotro
{
    /// <summary>
    /// The code treats depth as category: level 0 is a controller, 1 a scene, 2 a frame and 3 an
    /// area. The paste, drag, move and menu rules below rely on that layering.
    /// </summary>
    public class HTreeView : TreeView
    {
        #region 成员变量
        //鼠标是否按下
        private bool mouseClickDown_ = false;

        //当前拷贝的节点
        private TreeNode copy_tree_node_ = null;
        
        //鼠标按下的坐标
        private Point clickPoint_ = new Point();
        /// <summary>
        /// Screen coordinates of the last pointer position used for dragging ShowWindow itself;
        /// ChangeShowWindowLocation updates it on each step.
        /// </summary>
        private Point gClickPoint_ = new Point();
        //显示窗口的大小
        private Rectangle windowSize_ = new Rectangle();
        //当前选中的窗口
        private Frame selectFrame_ = null;
        //鼠标点的位置
        private Direction direction_;
        //桌面大小
        private Size desktopSize_;
        //Ctrl键是否按下
        private bool ctrlDownFlag = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip menu_;
        private ToolStripMenuItem menu_delete_;
        private ToolStripMenuItem menu_copy_;
        private ToolStripMenuItem menu_paste_;
        private ToolStripMenuItem menu_rename_;
        private ToolStripMenuItem menu_move_up_;
        private ToolStripMenuItem menu_move_down_;
        private ToolStripMenuItem menu_new_;
        private ToolStripMenuItem menu_send_;
        private ToolStripMenuItem menu_close_;

        /// <summary>
        /// Raised with no arguments when removing or closing leaves the tree without any root.
        /// </summary>
        public delegate void NodeViewEmptyEvent();
        public event NodeViewEmptyEvent NodeViewEmptyEventHandler;
        /// <summary>
        /// Drop target currently drawn in blue during a drag.
        /// </summary>
        TreeNode mLastTreeNode = null;
        LanguageManager language_manager_ = LanguageManager.Instance;
        /// <summary>
        /// Scratch point reused by ChangeShowWindowLocation to compute the new window location.
        /// </summary>
        Point vector_ = new Point();
        /// <summary>
        /// Edges are bit flags: LEFT 1 and RIGHT 2 for the horizontal side, TOP 4 and BOTTOM 8 for
        /// the vertical side, so corners are ORed pairs, e.g. LEFT_TOP 5 = 1|4. Unknow (0) means no
        /// edge: the pointer is inside the frame and a drag moves it. Default (11) is set by
        /// MouseDownEventHandle for a press outside the frame. ChangeCursor cannot build that value
        /// because it never combines LEFT with RIGHT.
        /// </summary>
        private enum Direction
        {
            LEFT = 0x1,
            RIGHT = 0x2,
            TOP = 4,
            BOTTOM = 8,
            LEFT_TOP = 0x5,
            LEFT_BOTTOM = 9,
            RIGHT_TOP = 0x6,
            RIGHT_BOTTOM = 0xa,
            Default = 0xb,
            Unknow  =0
        }
        #endregion
        #region 构造函数&初始化
        /// <summary>
        /// InitializeComponent runs first because OnTranslated, called at the end, writes into the
        /// menu items it creates. The handlers on this control cover label edits, drags, keys and
        /// selection, while the ShowWindow handlers react to the display window's mouse, keys and
        /// movement.
        /// </summary>
        public HTreeView():base()
        {
            InitializeComponent();

            CheckBoxes = false;
            FullRowSelect = true;
            LabelEdit = true;
            PathSeparator = "\\";
            Scrollable = true;
            ShowLines = true;
            ShowNodeToolTips = true;
            ShowPlusMinus = true;
            ShowRootLines = true;
            AllowDrop = true;
            ItemHeight = 15;
            HideSelection = false;
            AllowDrop = true;

            // Drag-and-drop reorders nodes within one controller; ON_DragOver holds the rules for
            // which targets are accepted.
            ItemDrag += new ItemDragEventHandler(ON_ItemDrag);
            DragEnter += new DragEventHandler(ON_DragEnter);
            DragDrop += new DragEventHandler(ON_DragDrop);
            DragOver += new DragEventHandler(ON_DragOver);
            DragLeave += new EventHandler(ON_DragLeave);

            KeyDown += new KeyEventHandler(HTreeView_KeyDown);
            BeforeLabelEdit += new NodeLabelEditEventHandler(ON_BeforeLabelEdit);
            AfterLabelEdit += new NodeLabelEditEventHandler(ON_AfterLabelEdit);
            LanguageManager.Instance.Translated += new TranslateEventHandler(OnTranslated);

            // Pointer positions from these events are in ShowWindow client coordinates, the space
            // in which frame rectangles are compared below.
            ShowWindow.Instance.MouseUp += new MouseEventHandler(MouseUpEventHandle);
            ShowWindow.Instance.MouseDown += new MouseEventHandler(MouseDownEventHandle);
            ShowWindow.Instance.MouseMove += new MouseEventHandler(MouseMoveEventHandle);
            ShowWindow.Instance.Deactivate += new EventHandler(ShowWindowDeactivate);
            ShowWindow.Instance.LocationChanged += new EventHandler(ShowWindowLocationChanged);
            ShowWindow.Instance.ShowWindowHandler += new ShowWindow.ShowWindowEventHandler(KeyDownUp);

            AfterSelect += new TreeViewEventHandler(SelectTreeNode);
            MouseClick += new MouseEventHandler(ON_MouseClick);
            LanguageManager.Instance.Translated += new TranslateEventHandler(OnTranslated);
            // Applies the translated menu texts once at construction; later language switches
            // arrive through the Translated event.
            OnTranslated(null, null);
        }

        /// <summary>
        /// Stores the window's new position on the controller of the selected node; Open moves
        /// ShowWindow to a loaded controller's Point.
        /// </summary>
        void ShowWindowLocationChanged(object sender, EventArgs e)
        {
            Controller screen_node = Node.GetScreenNode(this.SelectedNode);
            if (screen_node != null)
            {
                screen_node.Point = ShowWindow.Instance.Location;
            }
        }

        /// <summary>
        /// Delete removes the selected node after RemoveNode's confirmation. F2 starts an in-place
        /// rename through the same path as the Rename menu item.
        /// </summary>
        void HTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if(SelectedNode != null)
            {
                if(SelectedNode.IsEditing)
                {
                    Console.WriteLine("Edit node Text = {0}", SelectedNode.Text);
                }
            }
            if(e.KeyCode == Keys.Delete)
            {
                RemoveNode(this.SelectedNode);
            }
            else if(e.KeyCode == Keys.F2)
            {
                ON_RenameNode(null, null);
            }
        }
        /// <summary>
        /// Called separately from the constructor. It takes the ImageList from PluginManager and
        /// reopens the files listed in the lats_file_list setting, which RvMain_FormClosing writes
        /// as '|'-joined paths.
        /// </summary>
        public void Init()
        {
            ImageList = PluginManager.Instance.ImageList;
            string last_file_list = HAppConfig.Instance.GetSetting2String("lats_file_list");
            // The saved list starts with '|', so '|a.rv3|b.rv3' splits into '', 'a.rv3' and
            // 'b.rv3'. The Trim test skips the blank first entry, and Open warns about duplicates
            // and ignores paths that no longer exist.
            string[] file_list = last_file_list.Split('|');
            foreach (string filename in file_list)
            {
                if (filename.Trim() != string.Empty)
                    Open(filename);
            }
            // Falls back to a new default controller so the tree starts with at least one root.
            if (Nodes.Count <= 0)
                NewController_Click(null, null);
        }
        #endregion

        #region 选择场景/窗口节点
        private void ShowWindowMouseEventHandler(object sender, MouseEventArgs e)
        {
            TreeNode node = Node.GetSceneTreeNode(this.SelectedNode);
            if(node != null)
            {
                foreach(TreeNode n in node.Nodes)
                {
                    Frame frame = n.Tag as Frame;
                    if(frame != null)
                    {
                        if(frame.Rectangle.Contains(e.Location))
                        {
                            SelectedNode = n;
                            break;
                        }
                    }
                }
            }
        }
        #endregion
        #region 文件操作
        #region 保存文件
        /// <summary>
        /// Depth-first search that stops at the first node flagged AttributeIsChanged. Nodes whose
        /// Tag is not a Node are passed over, but their children are still visited, unlike in
        /// NodeValueHasChange.
        /// </summary>
        private bool TreeNeedSave(TreeNode tree_node)
        {
            if (tree_node == null)
                return false;
            Node node = tree_node.Tag as Node;
            if(node != null)
            {
                if (node.AttributeIsChanged)
                    return true;
            }
            foreach (TreeNode t in tree_node.Nodes)
            {
                if (TreeNeedSave(t))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 判断当前屏的区域节点下是否还有子节点
        /// </summary>
        /// <returns></returns>
        public bool HadAreaNode()
        {
            // Looks two levels down from the selected node's controller, at the children of each
            // scene. It returns true as soon as one of them has children of its own, i.e. a frame
            // that holds areas.
            TreeNode node = Node.GetScreenTreeNode(this.SelectedNode);
            if (node != null)
            {
                foreach (TreeNode c in node.Nodes)
                {
                    foreach (TreeNode t in c.Nodes)
                    {
                        if (t.Nodes.Count > 0)
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 判断是否有节点需要保存
        /// </summary>
        /// <returns></returns>
        public bool TreeNeedSave()
        {
            // Checks every open controller. The exit routine instead asks per controller through
            // the TreeNode overload.
            foreach (TreeNode t in Nodes)
            {
                if (TreeNeedSave(t))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Re-reads every context-menu label from the TreeView section of the language tables; the
        /// keys, 'Patse' included, are passed as written.
        /// </summary>
        void OnTranslated(object sender, TranslateEventArgs e)
        {
            menu_delete_.Text = LanguageManager.Instance.Tr("TreeView", "Delete");
            menu_copy_.Text = LanguageManager.Instance.Tr("TreeView", "Copy");
            menu_paste_.Text = LanguageManager.Instance.Tr("TreeView","Patse");
            menu_rename_.Text = LanguageManager.Instance.Tr("TreeView","Rename");
            menu_move_up_.Text = LanguageManager.Instance.Tr("TreeView","Move Up");
            menu_move_down_.Text = LanguageManager.Instance.Tr("TreeView","Move Down");
            menu_send_.Text = LanguageManager.Instance.Tr("TreeView","Send");
            menu_new_.Text = LanguageManager.Instance.Tr("TreeView","New Controller");
            menu_close_.Text = LanguageManager.Instance.Tr("TreeView","Close");
        }

        private void CleanAttributeChanged(TreeNode tree_node)
        {
            if (tree_node == null)
                return;
            
            Node node = tree_node.Tag as Node;
            if(node != null)
            {
                node.AttributeIsChanged = false;
            }
            foreach(TreeNode t in tree_node.Nodes)
            {
                CleanAttributeChanged(t);
            }
        }
        /// <summary>
        /// Reports whether a controller other than tree already uses filename; passing null checks
        /// every root. Both sides go through Path.GetFullPath, so relative and absolute spellings
        /// of one path match, while the == comparison stays case-sensitive.
        /// </summary>
        public bool ScreenFileExists(string filename, TreeNode tree)
        {
            foreach(TreeNode node in Nodes)
            {
                if(!node.Equals(tree))
                {
                    Controller screen = node.Tag as Controller;
                    if (screen != null && screen.CMD.ContainsKey("filename"))
                    {
                        // The full path is computed per root inside the loop, so an empty tree
                        // never touches filename at all.
                        string f1 = Path.GetFullPath(filename);
                        string f2 = Path.GetFullPath(screen.CMD["filename"].ToString());
                        if (f1 == f2)
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Builds a path in the projects directory that exists neither on disk nor among open
        /// controllers. It tries base_name.rv3 first, then base_name0.rv3, base_name1.rv3 and so
        /// on. For example, with Screen.rv3 and Screen0.rv3 taken, the result is Screen1.rv3.
        /// </summary>
        private string GetNewScreenFileName(string base_name)
        {
            string dir = HAppConfig.ProjectsDir();
            string extend = ".rv3";
            string f = HAppConfig.ProjectsDir() + base_name + extend;
            if (!File.Exists(f) && !ScreenFileExists(f, null))
                return f;
            int i = 0;
            do
            {
                f = dir + base_name + i.ToString() + extend;
                if (!File.Exists(f) && !ScreenFileExists(f, null))
                    break;
                i++;
            } while (true);

            return f;
        }
        /// <summary>
        /// Same full-path test as ScreenFileExists with no excluded node; Open uses it to refuse
        /// loading a file twice.
        /// </summary>
        private bool FileIsOpen(string filename)
        {
            foreach(TreeNode node in Nodes)
            {
                Controller screen = node.Tag as Controller;
                if (screen != null && screen.CMD.ContainsKey("filename")) 
                {
                    string f1 = Path.GetFullPath(filename);
                    string f2 = Path.GetFullPath(screen.CMD["filename"].ToString());
                    if (f1 == f2)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Open command: it closes the selected controller first and continues only if that left
        /// the tree empty. The closed file's directory becomes the dialog's start folder, and
        /// cancelling the dialog reopens the closed file.
        /// </summary>
        public void Open(object sender, EventArgs e)
        {
            string file_path = string.Empty;
            string old_file = string.Empty;
            if(Nodes.Count > 0)
            {
                // Read before AddNewScreenNode closes the controller, because closing clears its
                // CMD through RemoveNodeData.
                Controller old_screen_node = Node.GetScreenNode(SelectedNode);
                if(old_screen_node != null)
                if(old_screen_node.CMD.Contains("filename"))
                {
                    file_path = Path.GetDirectoryName(old_screen_node.CMD["filename"].ToString());
                    old_file = old_screen_node.Filename;
                }
            }
            if (!AddNewScreenNode())
            {
                return;
            }
            // Closing can be cancelled at the save prompt, and other controllers may remain; in
            // both cases the tree is not empty and the method stops here.
            if (Nodes.Count > 0)
                return;
            OpenFileDialog dlg = new OpenFileDialog();
            if (file_path == string.Empty)
                file_path = HAppConfig.ProjectsDir();
            dlg.InitialDirectory = file_path;
            dlg.Filter = LanguageManager.Instance.Tr("TreeView", "RV3 file | *.rv3");
            // Each chosen file goes through Open(string), which handles duplicates and load
            // errors.
            if (DialogResult.OK == dlg.ShowDialog())
            {
                foreach (string filename in dlg.FileNames)
                    Open(filename);
            }
            else
            {
                // Cancelling reopens the file that was closed above; Open(string) returns quietly
                // if that path does not exist.
                Open(old_file);
            }

            // If nothing could be opened, a new default controller takes its place.
            if (Nodes.Count <= 0)
                NewController_Click(null, null);
        }

        /// <summary>
        /// Loads one .rv3 file as a new root. An already-open path gets a warning, a missing path
        /// is ignored silently, and a null from TreeNodeFactory.Load is reported as a format error.
        /// </summary>
        public void Open(string filename)
        {
            
            if (FileIsOpen(filename))
            {
                MsgBox.Show(LanguageManager.Instance.Tr("TreeView", "File is allready open!"), LanguageManager.Instance.Tr("TreeView", "Warning"));
                return;
            }
            if (!File.Exists(filename))
                return;
            TreeNode tn = TreeNodeFactory.Instance.Load(filename);
            if (tn != null)
            {
                Nodes.Add(tn);
                Controller screen_node = tn.Tag as Controller;
                if (screen_node != null)
                {
                    // The loaded controller is bound to the path it came from, named after the
                    // file, and ShowWindow is moved to the position stored in it.
                    screen_node.CMD["filename"] = filename;
                    ShowWindow.Instance.Location = screen_node.Point;
                    screen_node.Name = Path.GetFileNameWithoutExtension(filename);
                    tn.Text = screen_node.Name;
                    // Cleared after Name and the filename are written, so those assignments do not
                    // leave the freshly loaded root flagged as modified.
                    screen_node.AttributeIsChanged = false;
                }
                ExpandAll();
                this.SelectedNode = tn;
            }
            else
            {
                MsgBox.Show(this, LanguageManager.Instance.Tr("TreeView", "Error Format!"), LanguageManager.Instance.Tr("TreeView", "Error"));
            }
        }
        /// <summary>
        /// Saves the controller that contains the selected node.
        /// </summary>
        public void SaveFile(object sender, EventArgs e)
        {
            SaveFile(SelectedNode);
        }
        /// <summary>
        /// Walks up to the controller. With a stored filename it writes the whole controller
        /// subtree there; otherwise it asks for a path through SaveFileAs.
        /// </summary>
        private void SaveFile(TreeNode tree_node)
        {
            TreeNode screen_tree_node = Node.GetScreenTreeNode(tree_node);
            if (screen_tree_node != null)
            {
                Controller screen_obj = screen_tree_node.Tag as Controller;
                if (screen_obj != null)
                {
                    if (screen_obj.CMD.Contains("filename"))
                    {
                        TreeNodeFactory.Instance.Save(screen_tree_node, screen_obj.CMD["filename"].ToString());
                        // A written file is no longer new, so the exit routine will not call
                        // Delete on this controller's nodes when the user declines saving.
                        screen_obj.CMD.Remove("is_new_file");
                    }
                    else
                    {
                        SaveFileAs(tree_node);
                    }
                }
            }
        }
        public void SaveFileAs(object sender, EventArgs e)
        {
            SaveFileAs(SelectedNode);
        }
        /// <summary>
        /// Cancelling the dialog saves nothing. On OK the controller and its tree text take the
        /// chosen file's base name before the path is stored.
        /// </summary>
        private void SaveFileAs(TreeNode tree_node)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = HAppConfig.ProjectsDir();
            dlg.AddExtension = true;
            dlg.DefaultExt = ".rv3";
            dlg.Filter = LanguageManager.Instance.Tr("TreeView", "RV3 file | *.rv3");
            if (DialogResult.OK == dlg.ShowDialog())
            {
                Controller screen_node = Node.GetScreenNode(tree_node);
                if (screen_node == null)
                    return;
                screen_node.Name = Path.GetFileNameWithoutExtension(dlg.FileName);
                TreeNode screen_node2 = Node.GetScreenTreeNode(tree_node);
                if (screen_node2 != null)
                {
                    screen_node2.Text = screen_node.Name;
                }
                if (screen_node != null)
                {
                    string f = dlg.FileName;
                    // The extension test ignores case, so 'a.RV3' is kept as is and 'a' becomes
                    // 'a.rv3'.
                    if (!f.EndsWith(".rv3", StringComparison.CurrentCultureIgnoreCase))
                        f += ".rv3";
                    screen_node.CMD["filename"] = f;
                    // SaveFile now finds a filename in CMD and writes directly instead of coming
                    // back here.
                    SaveFile(tree_node);
                }
            }
        }
        #endregion       
        #endregion
        #region 删除节点
        /// <summary>
        /// Pre-order: Delete is called on the node, then on each descendant. A frame being deleted
        /// is first dropped from selectFrame_, so the ShowWindow mouse handlers stop editing it.
        /// </summary>
        private void NotifyNodeDelete(TreeNode tree_node)
        {
            if (tree_node == null)
                return;
            if (selectFrame_ != null)
            {
                if (selectFrame_.tree_node_ == tree_node)
                    selectFrame_ = null;
            }
            Node node = tree_node.Tag as Node;
            node.Delete();
            foreach (TreeNode t in tree_node.Nodes)
            {
                NotifyNodeDelete(t);
            }
        }
        /// <summary>
        /// Pre-order Close(saved) on the node and on every descendant whose Tag is a Node; saved
        /// tells each node whether the user chose to save.
        /// </summary>
        private void NotifyNodeCloes(TreeNode tree_node, bool saved)
        {
            if (tree_node == null)
                return;
            Node node = tree_node.Tag as Node;
            if (node != null)
            {
                node.Close(saved);
            }
            foreach (TreeNode t in tree_node.Nodes)
            {
                NotifyNodeCloes(t, saved);
            }
        }
        /// <summary>
        /// Deletes a node after QueryDelete confirms. For a controller whose file exists, the
        /// prompt names the file and that .rv3 file is deleted from disk too. If the tree became
        /// empty, a new default controller is added at the end.
        /// </summary>
        private void RemoveNode(TreeNode tree_node)
        {
            if (tree_node == null)
                return;
            Controller screen = tree_node.Tag as Controller;
            bool remove_file = false;
            string delete_file_message = language_manager_.Tr("TreeView", "Delete") + " [" + tree_node.Text + "] ?";
            if (screen != null)
            {
                if (screen.CMD.ContainsKey("filename") && File.Exists(screen.CMD["filename"].ToString()))
                {
                    delete_file_message = language_manager_.Tr("TreeView", "Do you want to Delete") + " [" + screen.CMD["filename"] + "] ?";
                    remove_file = true;
                }
            }
            if (HAppConfig.Instance.QueryDelete(delete_file_message, this))
            {
                // ShowWindow is told while the node is still attached to the tree.
                ShowWindow.Instance.RemoveNode(tree_node);
                // The parent must be flagged before tree_node.Remove(), which sets Parent to null.
                if(tree_node.Parent != null)
                {
                    Node parent = tree_node.Parent.Tag as Node;
                    if(parent != null)
                    {
                        parent.AttributeIsChanged = true;
                    }
                }
                NotifyNodeDelete(tree_node);
                tree_node.Remove();
                // The file is deleted after the node data is gone; a failure here is ignored and
                // the node stays removed.
                try
                {
                    if (remove_file)
                        File.Delete(screen.CMD["filename"].ToString());
                }
                catch (Exception)
                {
                    
                }
                // Listeners hear about the empty tree before the default controller is added at
                // the end of the method.
                if (this.Nodes.Count == 0)
                {
                    if (NodeViewEmptyEventHandler != null)
                        NodeViewEmptyEventHandler();
                }
            }

            if (Nodes.Count <= 0)
                NewController_Click(null, null);
        }

        /// <summary>
        /// Clears CMD, Attributes and Lists of every Node in the subtree and detaches each Tag, so
        /// the closed tree no longer reaches its data.
        /// </summary>
        private void RemoveNodeData(TreeNode tree_node)
        {
            if(tree_node != null)
            {
                Node node = tree_node.Tag as Node;
                if(node != null)
                {
                    node.CMD.Clear();
                    node.Attributes.Clear();
                    node.Lists.Clear();
                }
                tree_node.Tag = null;
                foreach(TreeNode tn in tree_node.Nodes)
                {
                    RemoveNodeData(tn);
                }
            }
        }
        /// <summary>
        /// Closes the controller that holds the selection and asks to save it when
        /// NodeValueHasChange finds a flag. Yes closes the nodes as saved and then writes the file,
        /// No closes them as unsaved, and Cancel aborts. After that the subtree's data is cleared
        /// and the root removed.
        /// </summary>
        public void ON_Close(object sender, EventArgs e)
        {
            TreeNode screen_tree_node = Node.GetScreenTreeNode(SelectedNode);
            if (NodeValueHasChange(screen_tree_node))
            {
                DialogResult dlg_result = HAppConfig.Instance.QuerySave(LanguageManager.Instance.Tr("TreeView", "Program file [") + screen_tree_node.Text + LanguageManager.Instance.Tr("TreeView", "] changed, save it ?"), null);
                if (DialogResult.Yes == dlg_result)
                {
                    NotifyNodeCloes(screen_tree_node, true);
                    // SaveFile(null, null) saves the selected node's controller, which is the same
                    // root as screen_tree_node.
                    SaveFile(null,null);
                }
                else if (DialogResult.No == dlg_result)
                {
                    NotifyNodeCloes(screen_tree_node, false);
                 }
                else
                {
                    if (DialogResult.Cancel == dlg_result)
                        return;
                }
            }
            if (screen_tree_node != null)
            {
                // After Remove, SelectedNode is whatever the TreeView now selects, possibly null,
                // and ShowWindow is updated to it.
                RemoveNodeData(screen_tree_node);
                screen_tree_node.Remove();
            }
            ShowWindow.Instance.SelectTreeNodeChang(SelectedNode);
            GC.Collect();
            if (this.Nodes.Count == 0)
            {
                if (NodeViewEmptyEventHandler != null)
                    NodeViewEmptyEventHandler();
            }
        }
        #endregion
        #region 重命名
        void ON_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (SelectedNode != null)
            {
                //根节点不允许被编辑
                if (SelectedNode.Level == 0)
                    e.CancelEdit = true;
            }
        }
        /// <summary>
        /// Applies a finished label edit; a null label (edit cancelled) or an empty label changes
        /// nothing. For a controller the .rv3 file is renamed as well, and the shown text is the
        /// unique base name of the new file, which can differ from what was typed.
        /// </summary>
        void ON_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            TreeNode edit_node = e.Node;
            if (edit_node != null)
            {
                Node node = edit_node.Tag as Node;
                if (node != null && string.Empty != e.Label && e.Label != null)
                {
                    string edit_value = e.Label;
                    Controller screen_node = node as Controller;
                    if (screen_node != null)
                    {

                        try
                        {
                            // A controller without a filename gets one in the projects directory,
                            // built from the typed label, before the rename below.
                            if(!screen_node.CMD.ContainsKey("filename"))
                            {
                                screen_node.CMD["filename"] = HAppConfig.ProjectsDir() + e.Label + ".rv3";
                            }
                            string old_filename = screen_node.CMD["filename"].ToString();
                            // GetUniqueName picks the new path in the current file's directory.
                            // The file is moved only if the old path exists on disk, so a
                            // controller that was never saved just gets the new path.
                            string new_filename = HAppConfig.GetUniqueName(Path.GetDirectoryName(screen_node.CMD["filename"].ToString()), e.Label, ".rv3", 0);
                            edit_value = Path.GetFileNameWithoutExtension(new_filename);
                            screen_node.CMD["filename"] = new_filename;
                            if (File.Exists(old_filename))
                            {
                                File.Move(old_filename, new_filename);
                            }
                        }
                        catch (Exception)
                        {
                            
                        }
                    }

                    node.Name = edit_value;
                    edit_node.Text = edit_value;
                }
                // EndEdit and CancelEdit keep the TreeView from writing e.Label over Text, which
                // was already set above to the possibly adjusted name.
                edit_node.EndEdit(true);
                e.CancelEdit = true;
            }
        }
        #endregion
        #region 树节点拖放实现
        /// <summary>
        /// Starts a move drag of the item, except when the selected node is a global scene, which
        /// stays in place.
        /// </summary>
        void ON_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (SelectedNode == null)
                return;
            Scene scene = SelectedNode.Tag as Scene;
            if(scene != null)
            {
                if (scene.GlobalScene)
                    return;
            }
            DoDragDrop(e.Item, DragDropEffects.Move);
        }
        /// <summary>
        /// Accepts only dragged TreeNode data; ON_DragOver narrows this further for each target.
        /// </summary>
        void ON_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }
        /// <summary>
        /// Completes a move started in ON_ItemDrag. A node dropped on a node one level above
        /// becomes that node's last child; a node dropped on a same-level node is inserted before
        /// it. The old and new parents are both flagged as changed, and a moved area may be
        /// rescaled from its old frame's content size to the new one's.
        /// </summary>
        void ON_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode new_node = null;
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode)))
            {
                new_node = (TreeNode)e.Data.GetData(typeof(System.Windows.Forms.TreeNode));
            }
            else
                return;
            bool area_is_change = false;
            Point pt = PointToClient(new Point(e.X, e.Y));
            TreeNode root_node = GetNodeAt(pt);
            TreeNode target_node = null;
            // Ignores drops on nothing, on the dragged node itself or on one of its direct
            // children.
            if (root_node != null && root_node.Parent != new_node && root_node != new_node)
            {
                #region 拖曳区域节点
                // The parent of the dragged node is marked as changed so the move will be saved.
                MarkParentChanged(new_node);
                // Only an area dropped inside a frame's subtree records its old frame, for the
                // rescale below.
                Area area1 = new_node.Tag as Area;
                Frame frame1 = Node.GetFrameNode(root_node);
                Frame old_frame = null;
                if(area1 != null && frame1 != null)
                {
                    old_frame = area1.GetFramNode();
                    // The parents differ when the area lands on a frame, because a frame's parent
                    // is a scene while the area's parent is a frame. They also differ when it
                    // lands on an area under a different frame. Both cases trigger the rescale.
                    if(!new_node.Parent.Equals(root_node.Parent))
                    {
                        area_is_change = true;
                    }
                }
                
                // ShowWindow.RemoveArea is called with the node before it is detached and appended
                // under the target.
                if (root_node.Level + 1 == new_node.Level)
                {
                    target_node = new_node;
                    ShowWindow.Instance.RemoveArea(new_node);
                    new_node.Remove();
                    root_node.Nodes.Add(target_node);
                }
                //同层同级操作
                else if (root_node.Level == new_node.Level)
                {
                    target_node = new_node;
                    // Remove runs before Index is read, so the dragged node always ends up
                    // directly before the target. In [A,B,C], dropping A on C gives [B,A,C], and
                    // dropping C on A gives [C,A,B].
                    new_node.Remove();
                    root_node.Parent.Nodes.Insert(root_node.Index, target_node);
                }
                // The new parent is flagged as well. MarkParentChanged ignores a null target,
                // which is what remains when the levels match neither rule.
                MarkParentChanged(target_node);
                if(area_is_change)
                {
                    // The rescale runs after the move. The old container was taken before the
                    // node was moved.
                    area1.OnScreenSizeChanged(old_frame.ContentSize, frame1.ContentSize);
                }
                
                #endregion
            }
            // Clears the blue drop-target highlight set by ON_DragOver.
            if(mLastTreeNode != null)
            {
                mLastTreeNode.ForeColor = Color.Black;
                mLastTreeNode = null;
            }
            // The selection passes through the controller before settling on the moved node, and
            // then ShowWindow's layers and focus frame are refreshed to match.
            SelectedNode = Node.GetScreenTreeNode(target_node);
            SelectedNode = target_node;
            ShowWindow.Instance.UpdateLayer();
            ShowWindow.Instance.SetFocusFrame(SelectedNode);
        }

        /// <summary>
        /// Decides on each hover whether a move is allowed. The target must be a different node in
        /// the same controller, at the dragged node's level or one above it. A global scene can
        /// neither be dragged nor have a scene dropped on it. The effect starts as None, so every
        /// early return refuses the drop.
        /// </summary>
        void ON_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            Point pt = PointToClient(new Point(e.X, e.Y));
            TreeNode node = GetNodeAt(pt);
            TreeNode screen_tree_node = Node.GetScreenTreeNode(node);
            TreeNode draged_node = e.Data.GetData("System.Windows.Forms.TreeNode", true) as TreeNode;
            TreeNode draged_screen_tree_node = Node.GetScreenTreeNode(draged_node);
            if (node == draged_node || node == null || screen_tree_node == null || draged_screen_tree_node == null)
                return;
            //非同屏节点之间不允许拖动
            if (draged_screen_tree_node != screen_tree_node)
                return;
            //只允许同级节点拖动
            if (node.Level != draged_node.Level && node.Level != draged_node.Level - 1)
                return;

            // The target is highlighted before the global-scene checks, so a refused target is
            // still marked; DragDrop or DragLeave turns it back to black.
            if(mLastTreeNode != null)
            {
                mLastTreeNode.ForeColor = Color.Black;
            }
            mLastTreeNode = node;
            mLastTreeNode.ForeColor = Color.Blue;
            Scene scene = draged_node.Tag as Scene;
            if(scene != null)
            {
                if (scene.GlobalScene)
                    return;
            }
            // A dragged scene may not be dropped on the global scene, which would insert it
            // directly before that scene.
            if (draged_node.Level == 1)
            {
                scene = node.Tag as Scene;
                if (scene != null)
                {
                    if (scene.GlobalScene)
                        return;
                }
            }
            e.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// The drag left the control without a drop, so the highlight is cleared.
        /// </summary>
        void ON_DragLeave(object sender, EventArgs e)
        {
            if (mLastTreeNode != null)
            {
                mLastTreeNode.ForeColor = Color.Black;
                mLastTreeNode = null;
            }
            
        }
        #endregion
        #region 菜单事件
        /// <summary>
        /// Keeps only a reference; the Node is cloned at paste time, so edits made after Copy are
        /// part of the pasted copy.
        /// </summary>
        private void ON_CopyNode(object sender, EventArgs e)
        {
            copy_tree_node_ = SelectedNode;
        }
        /// <summary>
        /// Pastes a clone of the copied node relative to the selection. Onto its usual parent
        /// category the clone becomes the first child, and onto a node of its own category it goes
        /// directly after that node. The parents are a controller for a scene, a scene for a frame
        /// and a frame for an area. Any other pairing for these three categories does nothing.
        /// </summary>
        private void ON_PatseNode(object sender, EventArgs e)
        {
            if (copy_tree_node_ == null || SelectedNode == null)
                return;
            bool same_layer = true;
            Node parent_node = SelectedNode.Tag as Node;
            Node copy_node = copy_tree_node_.Tag as Node;
            if (parent_node == null || copy_node == null)
                return;
            // Both the TreeNode, with its child nodes, and the Node are cloned, and
            // SetTreenodeAttribute binds the cloned data to the cloned tree node.
            TreeNode new_tree_node = copy_tree_node_.Clone() as TreeNode;
            Node clone_node = copy_node.Clone();
            Node.SetTreenodeAttribute(new_tree_node, clone_node);
            if (copy_node.Category == Category.Scene)
            {
                if (parent_node.Category == Category.Scene)
                    same_layer = false;
                else if (parent_node.Category == Category.Controller)
                    same_layer = true;
                else
                    return;
            }
            else if (copy_node.Category == Category.Frame)
            {
                if (parent_node.Category == Category.Frame)
                    same_layer = false;
                else if (parent_node.Category == Category.Scene)
                    same_layer = true;
                else
                    return;
            }
            else if (copy_node.Category == Category.Area)
            {
                if (parent_node.Category == Category.Area)
                    same_layer = false;
                else if (parent_node.Category == Category.Frame)
                    same_layer = true;
                else
                    return;
            }

            if (same_layer)
            {
                SelectedNode.Nodes.Insert(0, new_tree_node);
            }
            else
            {
                // Sibling paste: index + 1 puts the clone right after the selected node.
                int index = SelectedNode.Parent.Nodes.IndexOf(SelectedNode);
                SelectedNode.Parent.Nodes.Insert(index + 1, new_tree_node);
            }
            // A pasted frame is registered with ShowWindow. Patse then runs on the cloned Node,
            // and ShowWindow's scene is removed before the clone is selected.
            if(clone_node.Category == Category.Frame)
            {
                ShowWindow.Instance.AddFrame(new_tree_node);
            }
            clone_node.Patse();
            ShowWindow.Instance.RemoveScene();
            this.SelectedNode = new_tree_node;
            new_tree_node.Expand();
        }
        /// <summary>
        /// Flags the parent's Node as changed, which is how reorders and moves reach the save
        /// prompts; roots have no parent and are ignored.
        /// </summary>
        private void MarkParentChanged(TreeNode tree_node)
        {
            if (tree_node != null && tree_node.Parent != null)
            {
                Node node = tree_node.Parent.Tag as Node;
                if (node != null)
                    node.AttributeIsChanged = true;
            }
        }
        private void NodePosChang()
        {
            MarkParentChanged(SelectedNode);
        }
        /// <summary>
        /// Moves the selection one place up among its siblings; roots and first children are left
        /// alone.
        /// </summary>
        public void ON_MoveUp(object sender, EventArgs e)
        {
            if (SelectedNode != null && SelectedNode.Level != 0 && SelectedNode.Index > 0)
            {
                NodePosChang();
                TreeNode move_node = SelectedNode;
                TreeNode parent_node = SelectedNode.Parent;
                // PrevNode's index is read before removal: in [A,B,C], moving C reads 1, removal
                // gives [A,B], and inserting at 1 gives [A,C,B].
                int index = SelectedNode.PrevNode.Index;
                SelectedNode.Remove();
                parent_node.Nodes.Insert(index, move_node);
                SelectedNode = move_node;
                SelectedNode.Expand();
                Focus();
                // Level 2 holds frames, so ShowWindow's layers are updated after a frame is
                // reordered.
                if(SelectedNode.Level == 2)
                    ShowWindow.Instance.UpdateLayer();
            }
        }
        /// <summary>
        /// 向下移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ON_MoveDown(object sender, EventArgs e)
        {
            // Moves the selection one place down among its siblings; roots and last children are
            // left alone.
            if (SelectedNode != null && SelectedNode.Level != 0 && SelectedNode.Index != SelectedNode.Parent.Nodes.Count - 1)
            {
                NodePosChang();
                TreeNode move_node = SelectedNode;
                TreeNode parent_node = SelectedNode.Parent;
                // NextNode's index is read before removal: in [A,B,C], moving A reads 1, removal
                // gives [B,C], and inserting at 1 gives [B,A,C].
                int index = SelectedNode.NextNode.Index;
                SelectedNode.Remove();
                parent_node.Nodes.Insert(index, move_node);
                SelectedNode = move_node;
                SelectedNode.Expand();
                Focus();
                if (SelectedNode.Level == 2)
                    ShowWindow.Instance.UpdateLayer();
            }
        }
        private void ON_DeleteNode(object sender, EventArgs e)
        {
            RemoveNode(SelectedNode);
        }
        /// <summary>
        /// Roots are not renamed in place; the edit started here ends in ON_AfterLabelEdit.
        /// </summary>
        private void ON_RenameNode(object sender, EventArgs e)
        {
            if (SelectedNode == null || SelectedNode.Level == 0)
                return;
            if (!SelectedNode.IsEditing)
                SelectedNode.BeginEdit();
        }
        /// <summary>
        /// Adds 'Add ...' items for area plugins, which route to AddNode, and 'New ...' items for
        /// override-new-file plugins, which route to NewFile; each item's Tag carries its plugin.
        /// </summary>
        private void AddAreaMenu()
        {
            List<NodePlugin> areas = PluginManager.Instance.GetAreaPlugin();
            foreach (NodePlugin child in areas)
            {
                if (child != null)
                {
                    ToolStripMenuItem menu = new ToolStripMenuItem(LanguageManager.Instance.Tr("TreeView", "Add ") + child.Text, child.Icon);
                    menu.Tag = child;
                    menu.Click += new EventHandler(AddNode);
                    menu_.Items.Add(menu);
                }
            }
            areas = PluginManager.Instance.GetOverrideNewFilePlugin();
            foreach (NodePlugin child in areas)
            {
                if (child != null)
                {
                    ToolStripMenuItem menu = new ToolStripMenuItem(LanguageManager.Instance.Tr("TreeView", "New ") + child.Text, child.Icon);
                    menu.Tag = child;
                    menu.Click += new EventHandler(NewFile);
                    menu_.Items.Add(menu);
                }
            }
        }
        /// <summary>
        /// Adds one 'Add ...' item per frame plugin; ON_ShowMenu calls this for a selected scene.
        /// </summary>
        private void AddFrameMenu()
        {
            List<NodePlugin> areas = PluginManager.Instance.GetFramePlugin();
            foreach (NodePlugin child in areas)
            {
                if (child != null)
                {
                    ToolStripMenuItem menu = new ToolStripMenuItem(LanguageManager.Instance.Tr("TreeView", "Add ") + child.Text, child.Icon);
                    menu.Tag = child;
                    menu.Click += new EventHandler(AddNode);
                    menu_.Items.Add(menu);
                }
            }
        }
        /// <summary>
        /// Offers scene plugins for the selected controller. Once a global scene exists among its
        /// children, the plugin of type GlobalScene is hidden, so the menu adds at most one.
        /// </summary>
        private void AddScene()
        {
            bool has_global_scene = false;
            TreeNode screen_node = Node.GetScreenTreeNode(SelectedNode);
            if(screen_node != null)
            {
                
                Scene scene;
                foreach(TreeNode tree in screen_node.Nodes)
                {
                    scene = tree.Tag as Scene;
                    if((scene != null) && scene.GlobalScene)
                    {
                        has_global_scene = true;
                        break;
                    }
                }
            }
            List<NodePlugin> areas = PluginManager.Instance.GetScenePlugin();
            foreach (NodePlugin child in areas)
            {
                if (child != null)
                            {
                                if (has_global_scene && child.Type == "GlobalScene")
                                    continue;
                                ToolStripMenuItem menu = new ToolStripMenuItem(LanguageManager.Instance.Tr("TreeView", "Add ") + child.Text, child.Icon);
                                menu.Tag = child;
                                menu.Click += new EventHandler(AddNode);
                                menu_.Items.Add(menu);
                            }
            }
        }
        /// <summary>
        /// Rebuilds the context menu on every Opening from the category of the selection. A
        /// controller gets scene items, a conditional Paste, and Close and Delete only while more
        /// than one controller is open. Other nodes get their plugin items and, unless they are the
        /// global scene, Move Up/Down where possible, Copy and a conditional Paste, followed by
        /// Delete and Rename. With no selection only New Controller is shown.
        /// </summary>
        void ON_ShowMenu(object sender, System.ComponentModel.CancelEventArgs e)
        {
            menu_.Items.Clear();
            if (SelectedNode != null)
            {
                Node node = SelectedNode.Tag as Node;
                if (node.Category == Category.Controller)
                {  //控制器节点
                    AddScene();
                    if (copy_tree_node_ != null)
                    {
                        // Paste is offered when the copied node sits at the selection's level
                        // (sibling paste) or one level below (child paste) and belongs to the same
                        // controller, matching the pairs ON_PatseNode accepts.
                        if (copy_tree_node_.Level == SelectedNode.Level || copy_tree_node_.Level == SelectedNode.Level + 1)
                        {
                            TreeNode tn = Node.GetScreenTreeNode(copy_tree_node_);
                            if (tn != null && tn.Equals(Node.GetScreenTreeNode(SelectedNode)))
                                menu_.Items.Add(menu_paste_);
                        }
                    }
                    if(Nodes.Count > 1)
                    {
                        menu_.Items.Add(menu_close_);
                        menu_.Items.Add(menu_delete_);
                    }
                    return;
                }
                else if (Category.Scene == node.Category)
                {//场景节点
                    AddFrameMenu();
                }
                else if (Category.Frame == node.Category)
                {//区域节点
                    AddAreaMenu();
                }
                else if (Category.Area == node.Category)
                {
                    AddAreaMenu();
                }
                // The parent's children form the sibling list used for the Move Up/Down tests.
                TreeNode scene_tree_node = SelectedNode.Parent;
                Scene scene_node = SelectedNode.Tag as Scene;
                // A global scene gets no move, copy or paste items, and no node is offered Move Up
                // past a global scene directly above it.
                if (scene_node == null || !scene_node.GlobalScene)
                {
                    if (!scene_tree_node.Nodes[0].Equals(SelectedNode))
                    {
                        scene_node = SelectedNode.PrevNode.Tag as Scene;
                        if (scene_node == null || !scene_node.GlobalScene)
                        {
                            menu_.Items.Add(menu_move_up_);
                        }
                    }

                    if (!scene_tree_node.Nodes[scene_tree_node.Nodes.Count -1].Equals(SelectedNode))
                        menu_.Items.Add(menu_move_down_);
                    
                    menu_.Items.Add(menu_copy_);
                    if (copy_tree_node_ != null)
                    {
                        if (copy_tree_node_.Level == SelectedNode.Level || copy_tree_node_.Level == SelectedNode.Level + 1)
                        {
                            TreeNode tn = Node.GetScreenTreeNode(copy_tree_node_);
                            if (tn != null && tn.Equals(Node.GetScreenTreeNode(SelectedNode)))
                                menu_.Items.Add(menu_paste_);
                        }
                    }
                }
                // Delete and Rename are added for every non-controller selection, global scene
                // included.
                menu_.Items.Add(menu_delete_);
                menu_.Items.Add(menu_rename_);
            }
            else
            {
                menu_.Items.Add(menu_new_);
            }
        }
        private void NewFile(object sender, EventArgs e)
        {
            ToolStripMenuItem menu_item = sender as ToolStripMenuItem;
            if (menu_item != null)
            {
                NewNode(menu_item.Tag as NodePlugin);
            }
        }
        /// <summary>
        /// Hands the plugin the frame tree node that encloses the selection; the plugin's NewFile
        /// does the rest.
        /// </summary>
        public void NewNode(NodePlugin pi)
        {
            if (pi != null)
            {
                pi.NewFile(Node.GetFrameTreeNode(SelectedNode));
            }
        }
        private void AddNode(object sender, EventArgs e)
        {
            ToolStripMenuItem menu_item = sender as ToolStripMenuItem;
            if (menu_item != null)
            {
                AddNode(menu_item.Tag as NodePlugin);
            }
        }
        /// <summary>
        /// Creates a node of the plugin's category under the selection. Controllers are appended as
        /// roots, frames are inserted into the scene, and scenes and areas are handed to the
        /// plugin's AddFile. The node that PluginManager creates is bound, given a unique name and
        /// selected.
        /// </summary>
        public void AddNode(NodePlugin pi)
        {
            if (pi == null)
                return;
            Console.WriteLine("Add Plugin name = {0}", pi.Type);
            TreeNode selected_node = SelectedNode;
            //1. 非 SCREEN 节点必须先有父节点才能插入到树节点中
            if (pi.Category != Category.Controller && selected_node == null)
            {
                MsgBox.Show(LanguageManager.Instance.Tr("TreeView", "Please selecte a node!"));
                return;
            }
            TreeNode tree_node = new TreeNode();
            // A controller needs no selection and becomes a new root.
            if (pi.Category == Category.Controller)
            {
                Nodes.Add(tree_node);
            }
            else
            {
                // Any other node needs at least one controller in the tree.
                if (Nodes.Count == 0)
                {
                    MsgBox.Show(LanguageManager.Instance.Tr("TreeView", "Please add a controller !"), LanguageManager.Instance.Tr("TreeView", "Tips"));
                    return;
                }
                Node sn = selected_node.Tag as Node;
                if (sn == null)
                {
                    Console.WriteLine("selected_node == null");
                    return;
                }

                if (pi.Category == Category.Scene)
                {
                    // Scenes and content items are inserted and selected by the plugin itself. The
                    // plugin is given the selected node, or for content the enclosing area. Both
                    // return here: the creation code below would select a node outside the tree.
                    pi.AddFile(SelectedNode);
                    return;
                }
                else if (pi.Category == Category.Frame)
                {
                    // A frame must be added under a scene, so a controller selection is refused.
                    if (sn.Category == Category.Controller)
                    {
                        MsgBox.Show(LanguageManager.Instance.Tr("TreeView", "Please select a program node!"), LanguageManager.Instance.Tr("TreeView", "Tips"));
                        return;
                    }
                    TreeNode scene_node = Node.GetSceneTreeNode(SelectedNode);
                    if (selected_node != null)
                    {
                        // With a frame of the scene selected, the index is its position and the
                        // new frame goes right after it. With the scene itself or an area
                        // selected, IndexOf gives -1 and the frame is appended at the end.
                        int index = scene_node.Nodes.IndexOf(selected_node);
                        //-1表示没有选中
                        if (index < 0)
                            scene_node.Nodes.Add(tree_node);
                        else
                            scene_node.Nodes.Insert(index + 1, tree_node);
                    }
                }
                else if (pi.Category == Category.Area)
                {
                    // Areas are handed to the plugin together with the frame that encloses the
                    // selected frame or area; the method returns whether AddFile succeeded or
                    // threw.
                    if(sn.Category == Category.Frame || sn.Category == Category.Area)
                    {
                        try
                        {
                            pi.AddFile(Node.GetFrameTreeNode(SelectedNode));
                        }
                        catch (System.SystemException)
                        {
                            // A SystemException from AddFile shows a message only for the Office
                            // and Table plugin types; for other types it is swallowed.
                            if (pi.Type == "Office" || pi.Type == "Table")
                            {
                                MsgBox.Show(LanguageManager.Instance.Tr("ImportOffice", "Failed to load office components, check whether the machine is equipped with office, or in the control panel to correctly configure office components!"), LanguageManager.Instance.Tr("TreeView", "Warning"));
                            }
                        }
                        return;
                    }
                    else
                    {
                        MsgBox.Show(LanguageManager.Instance.Tr("TreeView","Please select a frame node!"), LanguageManager.Instance.Tr("TreeView","Tips"));
                    }
                }
            }
            // Controllers and frames reach this point with tree_node already in the tree.
            Node node = PluginManager.Instance.Create(pi.Type);
            if (node == null)
                return;
            Node.SetTreenodeAttribute(tree_node, node);
            // GetUniqueName is asked for a name based on the plugin's default, and the tree text
            // follows it.
            node.Name = node.GetUniqueName(node.Name);
            tree_node.Text = node.Name;
            if (pi.Category == Category.Scene)
            {
                ShowWindow.Instance.AddScene(SelectedNode);
            }
            else if(pi.Category == Category.Frame)
            {
                // A new frame is registered with ShowWindow and the layers are refreshed before
                // its geometry is adjusted.
                ShowWindow.Instance.AddFrame(tree_node);
                ShowWindow.Instance.UpdateLayer();
                Frame f = tree_node.Tag as Frame;
                //如果设置了边框，调整一下区域大小
                if(Node.GetSceneNode(tree_node).GetAttribute2Int("frameSymbel") == 1)
                {
                    // With frameSymbel set to 1 on the scene, the frame is inset inside a 32x32
                    // box by the scene's frameImageHeight on each side: for h = 2 it gets X = Y =
                    // 2 and Width = Height = 28.
                    int h = Node.GetSceneNode(tree_node).GetAttribute2Int("frameImageHeight");
                    f.X = h;
                    f.Y = h;
                    f.Width = 32 - h * 2;
                    f.Height = 32 - h * 2;
                }
            }
            SelectedNode =tree_node;
        }
        public void ON_Send(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Like TreeNeedSave, but recursion stops below any node whose Tag is not a Node; ON_Close
        /// uses it.
        /// </summary>
        private bool NodeValueHasChange(TreeNode tree_node)
        {
            if (tree_node != null)
            {
                Node node = tree_node.Tag as Node;
                if (node != null)
                {
                    if (node.AttributeIsChanged)
                        return true;
                    foreach (TreeNode t in tree_node.Nodes)
                    {
                        if (NodeValueHasChange(t))
                            return true;
                    }
                }
            }
            return false;
        }
        #endregion
        #region 控件设计
        /// <summary>
        /// Creates the context menu and its items and attaches the menu as this control's
        /// ContextMenuStrip. ON_ShowMenu clears the item list on every Opening and adds back what
        /// is needed, so the order here is not what the user sees. OnTranslated replaces the texts
        /// set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.menu_ = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_delete_ = new ToolStripMenuItem();
            this.menu_copy_ = new ToolStripMenuItem();
            this.menu_paste_ = new ToolStripMenuItem();
            this.menu_rename_ = new ToolStripMenuItem();
            this.menu_move_up_ = new ToolStripMenuItem();
            this.menu_move_down_ = new ToolStripMenuItem();
            this.menu_new_ = new ToolStripMenuItem();
            this.menu_send_ = new ToolStripMenuItem();
            this.menu_close_ = new ToolStripMenuItem();
            
            this.SuspendLayout();

            //menu_
            this.menu_.Name = "menu_";
            this.menu_.Size = new System.Drawing.Size(61, 4);
            this.menu_.Opening += new System.ComponentModel.CancelEventHandler(this.ON_ShowMenu);

            this.ContextMenuStrip = menu_;
            this.LineColor = Color.Black;
            this.ResumeLayout(false);


            //menu_delete_
            this.menu_delete_.Image = Resources.delete;
            this.menu_delete_.Name = "DeleteToolStripMenuItem";
            this.menu_delete_.Size = new System.Drawing.Size(118, 22);
            this.menu_delete_.Text = "Delete";
            this.menu_delete_.Click += new EventHandler(this.ON_DeleteNode);
            this.menu_.Items.Add(this.menu_delete_);

            //menu_copy_
            this.menu_copy_.Image = Resources.copy;
            this.menu_copy_.Name = "Copy";
            this.menu_copy_.Size = new System.Drawing.Size(118, 22);
            this.menu_copy_.Text = "Copy";
            this.menu_copy_.Click += new EventHandler(this.ON_CopyNode);
            this.menu_.Items.Add(this.menu_copy_);

            //menu_paste_
            this.menu_paste_.Image = Resources.paste;
            this.menu_paste_.Name = "Patse";
            this.menu_paste_.Size = new System.Drawing.Size(118, 22);
            this.menu_paste_.Text = "Patse";
            this.menu_paste_.Click += new EventHandler(this.ON_PatseNode);
            this.menu_.Items.Add(this.menu_paste_);

            //menu_rename_
            this.menu_rename_.Name = "Rename";
            this.menu_rename_.Size = new System.Drawing.Size(118, 22);
            this.menu_rename_.Text = "Rename";
            this.menu_rename_.Click += new EventHandler(this.ON_RenameNode);
            this.menu_.Items.Add(this.menu_rename_);

            //menu_move_up_
            this.menu_move_up_.Image = Resources.up;
            this.menu_move_up_.Name = "MoveUp";
            this.menu_move_up_.Size = new System.Drawing.Size(118, 22);
            this.menu_move_up_.Text = "Move Up";
            this.menu_move_up_.Click += new EventHandler(this.ON_MoveUp);
            this.menu_.Items.Add(this.menu_move_up_);

            //menu_move_down_
            this.menu_move_down_.Image = Resources.down;
            this.menu_move_down_.Name = "MoveDown";
            this.menu_move_down_.Size = new System.Drawing.Size(118, 22);
            this.menu_move_down_.Text = "Move Down";
            this.menu_move_down_.Click += new EventHandler(this.ON_MoveDown);
            this.menu_.Items.Add(this.menu_move_down_);

            //menu_send_
            this.menu_send_.Image = Resources.send;
            this.menu_send_.Name = "Send";
            this.menu_send_.Size = new System.Drawing.Size(118, 22);
            this.menu_send_.Text = "Send";
            this.menu_send_.Click += new EventHandler(this.ON_Send);
            this.menu_.Items.Add(this.menu_send_);

            this.menu_new_.Image = Resources.screen_new;
            this.menu_new_.Name = "New Controller";
            this.menu_new_.Size = new System.Drawing.Size(118, 22);
            this.menu_new_.Text = "New Controller";
            this.menu_new_.Click += new EventHandler(this.NewController_Click);
            this.menu_.Items.Add(this.menu_new_);

            //menu_close_
            this.menu_close_.Image = Resources.close;
            this.menu_close_.Name = "Close";
            this.menu_close_.Size = new System.Drawing.Size(118, 22);
            this.menu_close_.Text = "Close";
            this.menu_close_.Click += new EventHandler(this.ON_Close);
            this.menu_.Items.Add(this.menu_close_);
        }
        #endregion
        #region 控制器管理

        /// <summary>
        /// Opens the ScreenSetting1 dialog over RvMain, initialised with all root nodes.
        /// </summary>
        public void ScreenSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ScreenSetting1 screen_node = new ScreenSetting1();
            screen_node.Init(Nodes);
            screen_node.ShowDialog(RvMain.Instance);
        }
        /// <summary>
        /// 设置屏幕信息
        /// </summary>
        /// <param name="tree_node"></param>
        /// <param name="info"></param>
        private void SetScreenInfo(TreeNode tree_node, ScreenSettingArgs info)
        {
            // Applies size, color type and name from the settings to the controller on tree_node
            // and resizes ShowWindow. When the name changes, the filename follows it: an existing
            // file whose base name differs is moved to a unique name in its own folder. Otherwise
            // a unique name in the projects directory is stored.
            TreeNode screen_tree_node = Node.GetScreenTreeNode(tree_node);
            if (screen_tree_node != null)
            {
                Controller screen_node = tree_node.Tag as Controller;
                if (screen_node != null)
                {

                    if (screen_node.Width != info.ControllerSize.Width )
                    {
                        screen_node.Width = info.ControllerSize.Width;
                    }
                    if (screen_node.Height != info.ControllerSize.Height)
                    {
                        screen_node.Height = info.ControllerSize.Height;
                    }
                    screen_node.ControllerColorType = info.ControllerColorType;
                    Node.SetTreenodeAttribute(tree_node, screen_node);
                    screen_node.Name = info.ScreenName;
                    PluginManager.Instance.GetSettingForm(screen_node);

                    ShowWindow.Instance.ScreenSizeChang(info.ControllerSize);
                    if (screen_tree_node.Text != info.ScreenName)
                    {
                        screen_tree_node.Text = info.ScreenName;
                        //重命名与修改文件名
                        string filename = HAppConfig.GetUniqueName(HAppConfig.ProjectsDir(), info.ScreenName, ".rv3", 0);
                        if (screen_node.CMD.ContainsKey("filename") && File.Exists(screen_node.CMD["filename"].ToString()) &&
                            info.ScreenName != Path.GetFileNameWithoutExtension(screen_node.CMD["filename"].ToString()))
                        {

                            filename = HAppConfig.GetUniqueName(Path.GetDirectoryName(screen_node.CMD["filename"].ToString()), info.ScreenName, ".rv3", 0);
                            File.Move(screen_node.CMD["filename"].ToString(), filename);

                        }
                        screen_node.CMD["filename"] = filename;
                    }

                }
            }
        }
        /// <summary>
        /// 设置控制器处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewControllerHandler(object sender, ScreenSettingArgs e)
        {
            // Creates a controller from the plugin in e, appends it as a new root and applies e
            // through SetScreenInfo. A new root starts with empty text, so a non-empty ScreenName
            // makes SetScreenInfo assign a filename.
            Controller screen_node = PluginManager.Instance.Create(e.Controller.Type) as Controller;
            if (screen_node == null)
                return;
            TreeNode tree_node = new TreeNode();
            this.Nodes.Add(tree_node);
            Zenrotro.Data.Node.SetTreenodeAttribute(tree_node, screen_node);
            SetScreenInfo(tree_node, e);
            //标记为新文件
            screen_node.CMD["is_new_file"] = true;
            // is_new_file stays until SaveFile writes the file. If the user declines saving at
            // exit, Delete is called on this controller's nodes through NotifyNodeDelete.
            screen_node.Filename = e.ScreenName;
            // an untouched new screen is not asked about
            screen_node.AttributeIsChanged = false;
            this.SelectedNode = tree_node;
            
        }
        /// <summary>
        /// Closes the selected controller when any are open, which may prompt to save; callers
        /// check Nodes.Count afterwards to see whether the tree is now empty.
        /// </summary>
        private bool AddNewScreenNode()
        {
            if (Nodes.Count > 0)
                ON_Close(null, null);
            return true;
        }
        /// <summary>
        /// Creates the default controller only when the tree is empty after closing. It uses the
        /// first controller plugin, a free file name in the projects directory and full color. The
        /// screen size comes from the settings or, when a card is connected, from the card's
        /// real-time parameters.
        /// </summary>
        public void NewController_Click(object sender, EventArgs e)
        {
            if (!AddNewScreenNode())
                return;
            if (Nodes.Count > 0)
                return;
            List<NodePlugin> plugins = PluginManager.Instance.GetControllerPlugin();
            if (plugins.Count > 0)
            {
                string filename = GetNewScreenFileName(LanguageManager.Instance.Tr("TreeView", "Screen"));
                Size size = new Size(HAppConfig.Instance.GetSetting2Int("ScreenWidth"), HAppConfig.Instance.GetSetting2Int("ScreenHeight"));
                if (Communications.Instance.CardConnected)
                {
                    size = new Size(Communications.GetRealTimePara(EN_RealTimeParameters.ScreenWidth), Communications.GetRealTimePara(EN_RealTimeParameters.ScreenHeight));
                }
                ScreenSettingArgs args = new ScreenSettingArgs(plugins[0], size, ColorType.FullColor, filename);
                NewControllerHandler(null, args);
            }
            else
            {
                MsgBox.Show(LanguageManager.Instance.Tr("TreeView", "The lack of system files!"), LanguageManager.Instance.Tr("TreeView", "Warning"));
            }
        }
        #endregion
        #region 显示窗口
        /// <summary>
        /// The frame that the ShowWindow mouse handlers move and resize. It is set by selection and
        /// by clicks in ShowWindow, and cleared when its node is deleted.
        /// </summary>
        public Zenrotro.Data.Frame SelectFrame
        {
            get
            {
                return selectFrame_;
            }
        }
        /// <summary>
        /// Left button only; records the press in client and screen coordinates. If direction_
        /// already holds an edge from hovering, the press keeps that resize direction and skips
        /// frame lookup.
        /// </summary>
        private void MouseDownEventHandle(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            mouseClickDown_ = true;
            clickPoint_ = e.Location;
            gClickPoint_ = Control.MousePosition;
            if (direction_ != Direction.Unknow)
                return;
            ShowWindow.Instance.Cursor = Cursors.Default;
            if (mouseClickDown_)
            {
                //设置模式
                if (PlayManager.Instance.Status != PlayStatus.PLAY_MODEL_STOP || ctrlDownFlag)
                {
                    Rectangle r = Screen.GetWorkingArea(this);
                    desktopSize_ = new Size(r.Width, r.Height);
                }
                //预览模式
                else
                {
                    //重置
                    if (selectFrame_ == null || !selectFrame_.Rectangle.Contains(e.Location))
                    {
                        // A press outside the current frame looks for a frame under the pointer;
                        // if none is found, the previous frame stays selected.
                        Frame tmp_lf = FindSelectFrame(e.Location);
                        if (tmp_lf != null)
                            selectFrame_ = tmp_lf;
                    }

                    if (selectFrame_ != null)
                    {
                        // Outside the frame the direction becomes Default, which
                        // MouseMoveEventHandle turns into a window drag. Inside, ChangeCursor
                        // classifies the point, and Unknow then means a move shown with the
                        // SizeAll cursor.
                        if (!selectFrame_.Rectangle.Contains(e.Location))
                            direction_ = Direction.Default;
                        else
                            ChangeCursor(e.Location);
                        switch (direction_)
                        {
                            case Direction.Unknow:
                                ShowWindow.Instance.Cursor = Cursors.SizeAll;
                                break;
                            case Direction.Default:
                                ShowWindow.Instance.Cursor = Cursors.Default;
                                break;
                        }

                        // The scene's AvailableRectangle bounds every move and resize of this
                        // frame.
                        windowSize_ = Node.GetSceneNode(selectFrame_.tree_node_).AvailableRectangle;
                    }
                    else
                    {
                        Rectangle r = Screen.GetWorkingArea(this);
                        desktopSize_ = new Size(r.Width, r.Height);
                    }
                }
            }
        }
        /// <summary>
        /// Ends any frame or window drag; the chosen direction stays for the next press.
        /// </summary>
        private void MouseUpEventHandle(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            mouseClickDown_ = false;
        }
        /// <summary>
        /// Clears both flags when ShowWindow loses activation, since releasing the mouse or Ctrl
        /// over another window would not reach these handlers.
        /// </summary>
        private void ShowWindowDeactivate(object sender, EventArgs e)
        {
            mouseClickDown_ = false;
            ctrlDownFlag = false;
            
        }
        /// <summary>
        /// While playing or with Ctrl held, a pressed drag moves ShowWindow. Otherwise hovering
        /// updates the cursor and edge, and a pressed drag moves or resizes the selected frame, or
        /// moves the window when no frame applies.
        /// </summary>
        private void MouseMoveEventHandle(object sender, MouseEventArgs e)
        {
            //设置模式
            if (PlayManager.Instance.Status != PlayStatus.PLAY_MODEL_STOP || ctrlDownFlag)
            {
                ShowWindow.Instance.Cursor = Cursors.Default;
                if (!mouseClickDown_)
                    return;
                Rectangle r = Screen.GetWorkingArea(this);
                desktopSize_ = new Size(r.Width, r.Height);
                ChangeShowWindowLocation(Control.MousePosition);
            }//预览模式
            else
            {
                bool select_frame_is_contains = false;
                if (selectFrame_ != null)
                {
                    select_frame_is_contains = selectFrame_.Rectangle.Contains(e.Location);
                    if (!mouseClickDown_)
                        ChangeCursor(e.Location);

                }
                if (!mouseClickDown_)
                    return;
                // && binds tighter than ||. The window is dragged when there is no frame, when the
                // press was outside it with the default cursor, or when the frame already fills
                // the scene's available rectangle and would be moved.
                if (selectFrame_ == null || !select_frame_is_contains &&
                      ShowWindow.Instance.Cursor == Cursors.Default ||
                      selectFrame_.Rectangle == Node.GetSceneNode(selectFrame_.tree_node_).AvailableRectangle && direction_ == Direction.Unknow)
                {
                    Rectangle r = Screen.GetWorkingArea(this);
                    desktopSize_ = new Size(r.Width, r.Height);
                    ChangeShowWindowLocation(Control.MousePosition);
                    return;
                }
                if (selectFrame_ != null)
                {
                    windowSize_ = Node.GetSceneNode(selectFrame_.tree_node_).AvailableRectangle;
                    // Unknow means the press was inside the frame body, so the frame moves; any
                    // edge value resizes it.
                    if (direction_ == Direction.Unknow)
                    {
                        ChangeAreaLocation(e.Location);
                    }
                    else
                    {
                        ChangeAreaSize(e.Location);
                    }
                }
            }
        }
        /// <summary>
        /// 计算调整的偏移量
        /// </summary>
        /// <param name="vector">偏移量</param>
        /// <param name="rect">需要调整的矩形</param>
        /// <param name="super">环境大小的矩形</param>
        /// <returns></returns>
        private Point ComputeOrigin(Point vector, Rectangle rect, Size super)
        {
            int l = rect.Left + vector.X;
            int r = rect.Right + vector.X;
            int t = rect.Top + vector.Y;
            int b = rect.Bottom + vector.Y;
            Point ret = new Point(0, 0);
            if (l < 0)
                ret.X = rect.Left;
            if (t < 0)
                ret.Y = rect.Top;
            if (r > super.Width)
                ret.X = super.Width - rect.Right - 1;
            if (b > super.Height)
                ret.Y = super.Height - rect.Bottom - 1;
            ret.X += vector.X;
            ret.Y += vector.Y;


            return ret;
        }
        private Point ComputeOrigin2(Point vector, Rectangle rect, Size super)
        {
            int l = rect.Left + vector.X;
            int r = rect.Right + vector.X;
            int t = rect.Top + vector.Y;
            int b = rect.Bottom + vector.Y;
            Point ret = new Point(0, 0);
            if (l < 0)
                ret.X = rect.Left;
            if (t < 0)
                ret.Y = rect.Top;
            if (r > super.Width)
                ret.X = super.Width - rect.Right;
            if (b > super.Height)
                ret.Y = super.Height - rect.Bottom;
            ret.X += vector.X;
            ret.Y += vector.Y;


            return ret;
        }
        /// <summary>
        /// 计算偏移量
        /// </summary>
        /// <param name="clickPoint"></param>
        /// <param name="movePoint"></param>
        /// <returns></returns>
        private Point ComputeVector(Point clickPoint, Point movePoint)
        {
            // Clamps the pointer to 0 through windowSize_'s width and height, returns the step
            // from the last position and stores the clamped point, so repeated moves add up. From
            // (50,40) to (57,38) the step is (7,-2).
            if (movePoint.X > windowSize_.Width)
                movePoint.X = windowSize_.Width;
            else if (movePoint.X < 0)
                movePoint.X = 0;
            if (movePoint.Y > windowSize_.Height)
                movePoint.Y = windowSize_.Height;
            else if (movePoint.Y < 0)
                movePoint.Y = 0;
            Point vector = new Point(movePoint.X - clickPoint.X, movePoint.Y - clickPoint.Y);
            clickPoint_ = movePoint;
            return vector;
        }
        /// <summary>
        /// For resizing: clamps the pointer so the dragged edge stays between the opposite edge
        /// plus MinSize and the border of windowSize_. It then returns the step and stores the
        /// clamped point, as ComputeVector does.
        /// </summary>
        private Point ComputeVector2(Point clickPoint, Point movePoint)
        {
            //水平方向
            switch (direction_)
            {
                case Direction.RIGHT:
                case Direction.RIGHT_TOP:
                case Direction.RIGHT_BOTTOM:
                    // Right edge: with X = 100 and MinSize.Width = 20, a pointer at 110 is raised
                    // to 120, so the width cannot fall below 20.
                    if (movePoint.X < selectFrame_.X + selectFrame_.MinSize.Width)
                        movePoint.X = selectFrame_.X + selectFrame_.MinSize.Width;
                    else if (movePoint.X > windowSize_.Width + windowSize_.X)
                        movePoint.X = windowSize_.Width + windowSize_.X;
                    break;
                case Direction.LEFT:
                case Direction.LEFT_TOP:
                case Direction.LEFT_BOTTOM:
                    // Left edge: the pointer stays at or right of windowSize_.X and at least
                    // MinSize.Width left of the frame's right side.
                    if (movePoint.X < windowSize_.X)
                        movePoint.X = windowSize_.X;
                    else if (movePoint.X > selectFrame_.Rectangle.Right - selectFrame_.MinSize.Width)
                    {
                        Rectangle rect = selectFrame_.Rectangle;
                        movePoint.X = rect.Right - selectFrame_.MinSize.Width;
                    }
                    break;
            }
            //垂直方向
            switch (direction_)
            {
                case Direction.TOP:
                case Direction.LEFT_TOP:
                case Direction.RIGHT_TOP:
                    // Top edge: the same rule vertically, between windowSize_.Y and the frame's
                    // Bottom minus MinSize.Height.
                    if (movePoint.Y < windowSize_.Y)
                        movePoint.Y = windowSize_.Y;
                    else if (movePoint.Y > selectFrame_.Rectangle.Bottom - selectFrame_.MinSize.Height)
                        movePoint.Y = selectFrame_.Rectangle.Bottom - selectFrame_.MinSize.Height;
                    break;
                case Direction.BOTTOM:
                case Direction.LEFT_BOTTOM:
                case Direction.RIGHT_BOTTOM:
                    // Bottom edge: the pointer is kept no higher than the frame's Y and no lower
                    // than the bottom of windowSize_.
                    if (movePoint.Y < selectFrame_.Y)
                        movePoint.Y = selectFrame_.Y;
                    else if (movePoint.Y > windowSize_.Y + windowSize_.Height)
                        movePoint.Y = windowSize_.Y + windowSize_.Height;
                    break;
            }
            Point vector = new Point(movePoint.X - clickPoint.X, movePoint.Y - clickPoint.Y);
            clickPoint_ = movePoint;
            return vector;
        }
        //查找选中的区域
        private Frame FindSelectFrame(Point clickPoint)
        {
            // Finds the frame under the point among the children of the selected scene. It selects
            // that frame in the tree unless the selection is already one of the frame's direct
            // children.
            Frame area = null;
            TreeNode root_tree_node = Node.GetSceneTreeNode(SelectedNode);
            if (root_tree_node != null)
            {
                // Later children are tested first, so where frames overlap the one listed last
                // wins.
                for (int i = root_tree_node.Nodes.Count - 1; i >= 0; i--)
                {
                    TreeNode node = root_tree_node.Nodes[i];
                    Frame tmp = node.Tag as Frame;
                    if (tmp != null)
                    {
                        if (tmp.Rectangle.Contains(clickPoint))
                        {
                            if (!node.Nodes.Contains(SelectedNode))
                                this.SelectedNode = node;
                            area = tmp;
                            break;
                        }
                    }
                }
            }
            return area;
        }
        //改变鼠标
        private void ChangeCursor(Point location)
        {
            // Converts to frame-relative coordinates and resets direction_ to Unknow before
            // classifying.
            int lx = location.X - selectFrame_.X;
            int ly = location.Y - selectFrame_.Y;
            direction_ = Direction.Unknow;
            // Edge band of 6 pixels: a point at most 6 from a side counts as being on that edge.
            int f = 6;
            if (lx < 0 || ly < 0 || lx > selectFrame_.Width || ly > selectFrame_.Height)
            {
                ShowWindow.Instance.Cursor = Cursors.Default;
                return;
            }
            // Strictly inside the band means a move, shown with the default cursor until the
            // button is pressed.
            if (lx > f && lx < selectFrame_.Width - f && ly > f && ly < selectFrame_.Height - f)
            {
                ShowWindow.Instance.Cursor = Cursors.Default;
                return;
            }

            // Example: frame at (100,50) sized 200x100, pointer at (103,148). lx = 3 gives LEFT
            // (1) and ly = 98, at least 94, gives BOTTOM (8), so direction_ becomes 9,
            // LEFT_BOTTOM, and the cursor is SizeNESW.
            int tmp1 = 0;
            if (lx <= f)
                tmp1 = (int)Direction.LEFT;
            else if (lx >= selectFrame_.Width - f)
                tmp1 = (int)Direction.RIGHT;
            else
                tmp1 = (int)Direction.Unknow;

            if (ly <= f)
                tmp1 |= (int)Direction.TOP;
            else if (ly >= selectFrame_.Height - f)
                tmp1 |= (int)Direction.BOTTOM;
            else
                tmp1 |= (int)Direction.Unknow;
            direction_ = (Direction)tmp1;
            switch (direction_)
            {
                case Direction.LEFT:
                case Direction.RIGHT:
                    {
                        ShowWindow.Instance.Cursor = Cursors.SizeWE;
                        break;
                    }
                case Direction.TOP:
                case Direction.BOTTOM:
                    {
                        ShowWindow.Instance.Cursor = Cursors.SizeNS;
                        break;
                    }
                case Direction.LEFT_TOP:
                case Direction.RIGHT_BOTTOM:
                    {
                        ShowWindow.Instance.Cursor = Cursors.SizeNWSE;
                        break;
                    }
                case Direction.LEFT_BOTTOM:
                case Direction.RIGHT_TOP:
                    {
                        ShowWindow.Instance.Cursor = Cursors.SizeNESW;
                        break;
                    }
            }
        }
        //改变ShowWindow位置
        private void ChangeShowWindowLocation(Point e)
        {
            // Skips when the pointer has not moved or the LockShowWindow setting is on.
            if (gClickPoint_ == e||HAppConfig.Instance.GetSetting2Bool("LockShowWindow"))
                return;
            // Moves the window by the screen-space step since the last point. From (500,300) to
            // (510,295) with the window at (200,100), the window goes to (210,95), and the new
            // point becomes the reference.
            vector_.X = e.X - gClickPoint_.X;
            vector_.Y = e.Y - gClickPoint_.Y;
            vector_.X += ShowWindow.Instance.Location.X;
            vector_.Y += ShowWindow.Instance.Location.Y;
            ShowWindow.Instance.Location = vector_;
            gClickPoint_ = e;
        }

        //改变区域位置
        private void ChangeAreaLocation(Point e)
        {
            if (selectFrame_ == null)
                return;
            // Shifts the frame by the clamped step and then keeps it inside windowSize_.
            Point vector = ComputeVector(clickPoint_, e);
            var rect = selectFrame_.Rectangle;
            rect.X += vector.X;
            rect.Y += vector.Y;
            if (rect.X < windowSize_.X)
                rect.X = windowSize_.X;
            if (rect.Y < windowSize_.Y)
                rect.Y = windowSize_.Y;
            if (rect.X + rect.Width > windowSize_.X + windowSize_.Width)
                rect.X = windowSize_.X + windowSize_.Width - rect.Width;
            if (rect.Y + rect.Height > windowSize_.Y + windowSize_.Height)
                rect.Y = windowSize_.Y + windowSize_.Height - rect.Height;

            // Repeating the left and top clamps lets them win when the frame is larger than the
            // area. With area X 0, area width 100 and frame width 120, the right clamp gives X =
            // -20 and this resets it to 0.
            if (rect.X < windowSize_.X)
                rect.X = windowSize_.X;
            if (rect.Y < windowSize_.Y)
                rect.Y = windowSize_.Y;
            selectFrame_.Rectangle = rect;
        }
        //改变区域大小
        private void ChangeAreaSize(Point e)
        {
            if (selectFrame_ == null)
                return;
            Point vector = ComputeVector2(clickPoint_, e);
            var rect = selectFrame_.Rectangle;
            //水平方向
            switch (direction_)
            {
                case Direction.Unknow:
                    {
                        return;
                    }
                case Direction.RIGHT:
                case Direction.RIGHT_TOP:
                case Direction.RIGHT_BOTTOM:
                    {
                        // Right edges change only the width, limited to MinSize.Width and to the
                        // right border of windowSize_.
                        rect.Width += vector.X;
                        if (rect.Width < selectFrame_.MinSize.Width)
                            rect.Width = selectFrame_.MinSize.Width;
                        else if (rect.X + rect.Width > windowSize_.Width + windowSize_.X)
                            rect.Width = windowSize_.Width + windowSize_.X - rect.X;
                        break;
                    }
                case Direction.LEFT:
                case Direction.LEFT_TOP:
                case Direction.LEFT_BOTTOM:
                    {
                        // Left edges move X and width together so the right side stays put.
                        // Example: X 50, width 100, area X 0, press at 53, pointer clamped to 0,
                        // step -53: width 153 and X -3. The overshoot of 3 is taken back, leaving
                        // X 0 and width 150, still ending at 150.
                        rect.Width -= vector.X;
                        rect.X += vector.X;
                        if (rect.X < windowSize_.X)
                        {
                            rect.Width += rect.X - windowSize_.X;
                            rect.X = windowSize_.X;
                        }
                        else if (rect.Width < selectFrame_.MinSize.Width)
                        {
                            rect.Width = selectFrame_.MinSize.Width;
                            Rectangle r = selectFrame_.Rectangle;
                            rect.X = r.Right - rect.Width;
                        }
                        break;
                    }
            }
            //垂直方向
            switch (direction_)
            {
                case Direction.TOP:
                case Direction.LEFT_TOP:
                case Direction.RIGHT_TOP:
                    {
                        // Top edges mirror the left-edge rule vertically and keep the bottom side
                        // fixed.
                        rect.Y += vector.Y;
                        rect.Height -= vector.Y;
                        if (rect.Y < windowSize_.Y)
                        {
                            rect.Height += rect.Y - windowSize_.Y;
                            rect.Y = windowSize_.Y;
                        }
                        else if (rect.Height < selectFrame_.MinSize.Height)
                        {
                            rect.Height = selectFrame_.MinSize.Height;
                            rect.Y = selectFrame_.Rectangle.Bottom - selectFrame_.MinSize.Height;
                        }
                        break;
                    }
                case Direction.BOTTOM:
                case Direction.LEFT_BOTTOM:
                case Direction.RIGHT_BOTTOM:
                    {
                        // Bottom edges change only the height, limited to MinSize.Height and to
                        // the bottom of windowSize_.
                        rect.Height += vector.Y;
                        if (rect.Height < selectFrame_.MinSize.Height)
                            rect.Height = selectFrame_.MinSize.Height;
                        else if (rect.Height + rect.Y > windowSize_.Y + windowSize_.Height)
                            rect.Height = windowSize_.Y + windowSize_.Height - rect.Y;
                        break;
                    }
            }
            selectFrame_.Rectangle = rect;
        }
        //快捷键
        private void KeyDownUp(object sender, Message e)
        {
            // Tracks the Ctrl key from the WM_KEYDOWN and WM_KEYUP messages that ShowWindow passes
            // on. While the flag is set, dragging on ShowWindow moves the window instead of a
            // frame.
            const int WM_KEYDOWN = 0x0100;
            const int WM_KEYUP = 0x0101;
            if (e.Msg == WM_KEYUP)
            {
                if ((int)e.WParam == (int)Keys.ControlKey)
                {
                    ctrlDownFlag = false;
                }
            }
            else if (e.Msg == WM_KEYDOWN)
            {
                if ((int)e.WParam == (int)Keys.ControlKey)
                {
                    ctrlDownFlag = true;
                }
            }
        }
        #endregion
        #region 区域节点选择
        /// <summary>
        /// Keeps selectFrame_ in step with the tree: a frame selects itself, an area selects its
        /// enclosing frame, and controllers and scenes select none. The bounds are reloaded from
        /// the scene, and any press in progress is dropped.
        /// </summary>
        private void SelectTreeNode(object sender, TreeViewEventArgs e)
        {
            if (this.SelectedNode == null)
                return;
            selectFrame_ = null;
            Node node = SelectedNode.Tag as Node;
            if (node != null)
            {
                if (node.Category == Category.Controller)
                {
                    selectFrame_ = null;
                }
                else if (Category.Scene == node.Category)
                {
                    selectFrame_ = null;
                }
                else if (Category.Frame == node.Category)
                {
                    selectFrame_ = node as Frame;
                }
                else if (Category.Area == node.Category)
                {
                    TreeNode tmp = Node.GetFrameTreeNode(node.tree_node_);
                    if (tmp != null)
                    {
                        selectFrame_ = tmp.Tag as Frame;
                    }
                }
            }
            if (selectFrame_ != null)
            {
                windowSize_ = Node.GetSceneNode(((Node)selectFrame_).tree_node_).AvailableRectangle;
            }
            this.Cursor = Cursors.Default;
            mouseClickDown_ = false;
            // With no frame the edge is reset, so the next ShowWindow press goes through frame
            // lookup again instead of returning early.
            if (selectFrame_ == null)
            {
                ShowWindow.Instance.Cursor = Cursors.Default;
                direction_ = Direction.Unknow;
            }
        }
        #endregion
        #region 鼠标事件
        /// <summary>
        /// Selects the node under the pointer for any button. Clicking blank space clears the
        /// selection, the state in which ON_ShowMenu offers New Controller.
        /// </summary>
        public void ON_MouseClick(object sender, MouseEventArgs e)
        {
            SelectedNode = GetNodeAt(e.Location);
        }
        #endregion

        /// <summary>
        /// On WM_QUERYENDSESSION the exit routine runs before normal processing, with no event
        /// args, so Cancel cannot be set from this path.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_QUERYENDSESSION = 0x0011;
            if(WM_QUERYENDSESSION == m.Msg)
            {
                RvMain_FormClosing(null, null);
            }
            base.WndProc(ref m);
        }
        #region 程序退出操作
        /// <summary>
        /// Exit routine: asks per controller whether to save changes, then records all open file
        /// paths for Init. Cancel at any prompt stops the exit and leaves the stored list
        /// untouched.
        /// </summary>
        public void RvMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Nodes.Count == 0)
                return;
            // AskedExit is set for RvMain and ShowWindow leaves topmost so the prompts can appear
            // over it; both are restored on Cancel.
            RvMain.Instance.AskedExit = true;
            ShowWindow.Instance.TopMost = false;
            string lastoppenfilelist = string.Empty;
            foreach (TreeNode node in Nodes)
            {
                Controller screen_node = Node.GetScreenNode(node);
                // TreeNeedSave(node) checks this controller's whole subtree.
                if (TreeNeedSave(node))
                {
                    DialogResult dlg_result = HAppConfig.Instance.QuerySave(LanguageManager.Instance.Tr("TreeView", "Program file [") + node.Text + LanguageManager.Instance.Tr("TreeView", "] changed, save it ?"), RvMain.Instance);
                    if (DialogResult.Yes == dlg_result)
                    {
                        // The nodes are told they close as saved before the file is written.
                        NotifyNodeCloes(node, true);
                        SaveFile(node);
                    }
                    else if (DialogResult.No == dlg_result)
                    {
                        // Delete is called on the nodes of a declined controller that is still
                        // marked is_new_file; any other declined file is just closed and left as
                        // it is on disk.
                        NotifyNodeCloes(node, false);
                        if (screen_node != null && screen_node.CMD.ContainsKey("is_new_file"))
                            NotifyNodeDelete(node);
                    }
                    else
                    {
                        if (DialogResult.Cancel == dlg_result)
                        {
                            if (e != null)
                            {
                                e.Cancel = true;
                            }
                            ShowWindow.Instance.TopMost = HAppConfig.Instance.GetSetting2Bool("Topmost");
                            RvMain.Instance.AskedExit = false;
                            return;
                        }
                    }
                }
                if (screen_node != null)
                {
                    if (screen_node.CMD.ContainsKey("filename"))
                    {
                        // Paths are prefixed with '|', so two files give '|a.rv3|b.rv3', and Init
                        // skips the leading blank entry.
                        lastoppenfilelist = lastoppenfilelist + "|" + screen_node.CMD["filename"].ToString();
                    }
                }
            }
            // Reached only when every prompt was answered without Cancel.
            HAppConfig.Instance.SetSetting("lats_file_list", lastoppenfilelist);
        }
        #endregion
    }
}
