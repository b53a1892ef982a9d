/*
 * Displays the selected scene of a node tree in a borderless window that hosts a Direct3D
 * renderer. SelectTreeNodeChang finds the screen, scene and frame ancestors of a selected tree
 * node. It resizes the window when the screen changes, rebuilds the renderers through AddScene and
 * AddFrame when the scene changes, and then starts or focuses frame renderers. Renderers come from
 * PluginManager and are kept in two Hashtables keyed by tree node: one for the current scene and
 * one for a global scene. WndProc turns a custom render notification into scene rebuilds or
 * per-frame finish reports, and raises SceneRenderFinishEventHandler once no frame of the scene is
 * left unfinished. The right-click menu drives playback and moves or resizes the selected frame
 * inside its scene.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Timers;

using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace Zenrotro
{
    /// <summary>
    /// 内容显示窗口
    /// </summary>
    public class ShowWindow : Form
    {
        /// <summary>
        /// Takes no arguments; AreaPlayFinish raises it when the last unfinished frame renderer of
        /// the current scene reports that it is finished.
        /// </summary>
        public delegate void SceneRenderFinishEvent();
        /// <summary>
        /// Holds the combined subscribers and is null while nobody is subscribed, which is why
        /// AreaPlayFinish checks it before invoking.
        /// </summary>
        private SceneRenderFinishEvent sceneRenderFinishEventHandler_;
        /// <summary>
        /// The add and remove accessors change the delegate while holding a lock on the form, so
        /// subscribing from several threads cannot lose an update; invocation reads the field
        /// without that lock.
        /// </summary>
        public event SceneRenderFinishEvent SceneRenderFinishEventHandler
        {
            add
            {
                lock (this)
                {
                    sceneRenderFinishEventHandler_ += value;
                }
            }
            remove
            {
                lock (this)
                {
                    sceneRenderFinishEventHandler_ -= value;
                }
            }
        }


        /// <summary>
        /// Created on first access to Instance and then reused; the private constructor makes
        /// Instance the only way to obtain the window.
        /// </summary>
        private static ShowWindow instance_ = null;
        /// <summary>
        /// Set as the form's ContextMenuStrip; its Opening handler recalculates which items are
        /// enabled each time the menu opens.
        /// </summary>
        private ContextMenuStrip RightClickMenu;
        
        private IContainer components;
        /// <summary>
        /// Public so other code can reach these items; within this class only their caption, icon
        /// and Enabled state are set.
        /// </summary>
        public ToolStripMenuItem play;
        public ToolStripMenuItem pause;
        public ToolStripMenuItem stop;
        /// <summary>
        /// Every item in this submenu shares ChangeFramPos, which tells them apart by comparing the
        /// sender reference with these fields.
        /// </summary>
        ToolStripMenuItem windowPosition;
        ToolStripMenuItem middleposition;
        ToolStripMenuItem horizontallyMiddleposition;
        ToolStripMenuItem verticalCenterposition;
        ToolStripMenuItem toLeftposition;
        ToolStripMenuItem toRightposition;
        ToolStripMenuItem toTopposition;
        ToolStripMenuItem toBootposition;
        /// <summary>
        /// Every item in this submenu shares ChangeFramSize; the parent item is also hooked to it,
        /// but it matches no branch there, so the frame stays unchanged.
        /// </summary>
        ToolStripMenuItem windowSize;
        ToolStripMenuItem fullScreenSize;
        ToolStripMenuItem horizontallyFullScreenSize;
        ToolStripMenuItem horizontally12Size;
        ToolStripMenuItem horizontally13Size;
        ToolStripMenuItem horizontally14Size;
        ToolStripMenuItem verticallyFullScreenSize;
        ToolStripMenuItem vertically12Size;
        ToolStripMenuItem vertically13Size;
        ToolStripMenuItem vertically14Size;
        private ToolStripMenuItem PlayPrevious;
        private ToolStripMenuItem PlayNext;
        private ToolStripSeparator toolStripMenuItem1;

        /// <summary>
        /// Set to true as soon as InitD3D begins creating the renderer, and set back to false only
        /// when that creation throws.
        /// </summary>
        private bool is_inited_d3d_ = false;
        /// <summary>
        /// While true, power broadcasts and the device-restored notification leave the scene alone;
        /// SetEnterScreenTest(false) then replays the last selection.
        /// </summary>
        private bool enterScreenTest_ = false;
        public static ShowWindow Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new ShowWindow();
                }
                return instance_;
            }
        }


        /// <summary>
        /// Frame renderers of the current scene that have not yet finished. AddScene rebuilds it,
        /// SelectTreeNodeChang and AreaPlayFinish remove entries, and PlayFinish reports whether it
        /// is empty.
        /// </summary>
        private List<IFrameRender> unfinish_render_list_ = new List<IFrameRender>();
        /// <summary>
        /// Maps each tree node of the current scene to its renderer: the scene node to an
        /// IAreaRender and each frame node to an IFrameRender. The Hashtable indexer returns null
        /// for a missing key, so lookups cast with "as" give null instead of throwing.
        /// </summary>
        private Hashtable render_list_ = new Hashtable();
        /// <summary>
        /// Same layout as render_list_, but for the scene set by AddGlobalScene; its frame
        /// renderers get layers numbered from 1000.
        /// </summary>
        private Hashtable global_render_list_ = new Hashtable();

        /// <summary>
        /// 无边框的窗口
        /// </summary>
        private ShowWindow()
        {
            // Builds the menu and hooks Load, which shrinks the form and then initialises
            // Direct3D.
            InitializeComponent();

            // Reads "Topmost" once at construction, so a later change to that setting does not
            // affect this window.
            TopMost = HAppConfig.Instance.GetSetting2Bool("Topmost");
            // Setting Location here also runs ShowWindow_LocationChanged, which leaves the origin
            // unchanged.
            Location = new Point(0, 0);

            // 订阅 界面翻译事件
            LanguageManager.Instance.Translated += OnTranslated;
        }

        /// <summary>
        /// Reloads each menu item caption from the "ShowWindow" section whenever the language
        /// changes. The keys are matched as written here, including their spacing.
        /// </summary>
        private void OnTranslated(object sender, TranslateEventArgs e)
        {
            play.Text = LanguageManager.Instance.Tr("ShowWindow", "Play");
            pause.Text = LanguageManager.Instance.Tr("ShowWindow", "Pause");
            stop.Text = LanguageManager.Instance.Tr("ShowWindow", "Stop");

            windowPosition.Text = LanguageManager.Instance.Tr("ShowWindow", "Window Position");
            middleposition.Text = LanguageManager.Instance.Tr("ShowWindow", "Middle");
            horizontallyMiddleposition.Text = LanguageManager.Instance.Tr("ShowWindow", "Horizontally Middle");
            verticalCenterposition.Text = LanguageManager.Instance.Tr("ShowWindow", "Vertically Middle");
            toLeftposition.Text = LanguageManager.Instance.Tr("ShowWindow", "To Left");
            toRightposition.Text = LanguageManager.Instance.Tr("ShowWindow", "To Right");
            toTopposition.Text = LanguageManager.Instance.Tr("ShowWindow", "To Top");
            toBootposition.Text = LanguageManager.Instance.Tr("ShowWindow", "To Bootom");


            windowSize.Text = LanguageManager.Instance.Tr("ShowWindow", "Window Size");
            fullScreenSize.Text = LanguageManager.Instance.Tr("ShowWindow", "Full Screen");
            horizontallyFullScreenSize.Text = LanguageManager.Instance.Tr("ShowWindow", "Horizontally Full Screen");
            horizontally12Size.Text = LanguageManager.Instance.Tr("ShowWindow", "Horizontally 1/2");
            horizontally13Size.Text = LanguageManager.Instance.Tr("ShowWindow", "Horizontally 1/3");
            horizontally14Size.Text = LanguageManager.Instance.Tr("ShowWindow", "Horizontally 1/4");
            verticallyFullScreenSize.Text = LanguageManager.Instance.Tr("ShowWindow", "Vertically Full Screen");
            vertically12Size.Text = LanguageManager.Instance.Tr("ShowWindow", "Vertically1/2");
            vertically13Size.Text = LanguageManager.Instance.Tr("ShowWindow", "Vertically1/3");
            vertically14Size.Text = LanguageManager.Instance.Tr("ShowWindow", "Vertically1/4");


            PlayNext.Text = LanguageManager.Instance.Tr("ShowWindow", "Play Next");
            PlayPrevious.Text = LanguageManager.Instance.Tr("ShowWindow", "Play Previous");
        }
        /// <summary>
        /// Reads the setting on every access, so a change to "LockShowWindow" takes effect at once
        /// without any cached copy.
        /// </summary>
        public bool LockShowWindow
        {
            get
            {
                return HAppConfig.Instance.GetSetting2Bool("LockShowWindow");
            }
        }

        /// <summary>
        /// Stops only the frame renderers found under the direct children of the current scene
        /// node; the scene's own area renderer and global renderers keep running, and nothing is
        /// removed from the lists. scene_tree_node_ must be set because its child nodes are
        /// enumerated.
        /// </summary>
        public void StopRender()
        {
            foreach (TreeNode scene_node in scene_tree_node_.Nodes)
            {
                IFrameRender render = render_list_[scene_node] as IFrameRender;
                if (render != null)
                {
                    render.Stop();
                }
            }
        }

        /// <summary>
        /// Pauses frame renderers in both the scene list and the global list; the scene area
        /// renderers fail the IFrameRender cast and are skipped.
        /// </summary>
        public void PauseRender()
        {
            foreach (DictionaryEntry de in render_list_)
            {
                IFrameRender render = de.Value as IFrameRender;
                if (render != null)
                {
                    render.Pause();
                }
            }

            foreach (DictionaryEntry de in global_render_list_)
            {
                IFrameRender render = de.Value as IFrameRender;
                if (render != null)
                {
                    render.Pause();
                }
            }
        }

        /// <summary>
        /// Entering test mode clears the scene. Leaving it replays select_tree_node_, so the
        /// display returns to what was selected before the test.
        /// </summary>
        public void SetEnterScreenTest(bool enter_screen_test)
        {
            enterScreenTest_ = enter_screen_test;
            if (enter_screen_test == true)
            {
                RemoveScene();
            }
            else
            {
                SelectTreeNodeChang(select_tree_node_);
            }
        }
        /// <summary>
        /// The node is saved before RemoveScene sets scene_tree_node_ to null. Because the field is
        /// null afterwards, SelectTreeNodeChang sees a scene change and rebuilds and starts every
        /// frame.
        /// </summary>
        public void RestartRender()
        {
            TreeNode nd = scene_tree_node_;
            RemoveScene();
            SelectTreeNodeChang(nd);
        }

        /// <summary>
        /// 修改桌面显示的大小
        /// </summary>
        /// <param name="size"></param>
        public void ScreenSizeChang(Size size)
        {
            // The window is resized before the scene is removed and the renderer is updated, so
            // UpdateWindowSize gets the new size.
            SetBounds(this.Left, this.Top, size.Width, size.Height);
            // The scene is dropped because its renderers were laid out for the previous size.
            RemoveScene();
            // Passes the new size to the renderer so its output matches the resized window.
            D3DRenderer.UpdateWindowSize((uint)size.Width, (uint)size.Height);

            // Sends the size to the connected card only when its stored width or height differs.
            // For example, a 1920x1080 size sent to a card already at 1920x1080 triggers no set or
            // save.
            if (Communications.Instance.CardConnected)
            {
                if (Communications.GetRealTimePara(EN_RealTimeParameters.ScreenWidth) != size.Width
                    || Communications.GetRealTimePara(EN_RealTimeParameters.ScreenHeight) != size.Height)
                {
                    Communications.SetRealTimePara(EN_RealTimeParameters.ScreenWidth, (uint)size.Width);
                    Communications.SetRealTimePara(EN_RealTimeParameters.ScreenHeight, (uint)size.Height);
                    Communications.SaveRealTimePara();
                }
            }
        }

        /// <summary>
        /// 初始化D3D
        /// </summary>
        void InitD3D()
        {
            
            // The flag is set before the renderer is created; it is cleared again if creation
            // throws, so a later call can retry.
            if (!is_inited_d3d_)
            {
                is_inited_d3d_ = true;
            }
            else
            {
                return;
            }
            try
            {
                // A false result means the Direct3D renderer could not be created, so a warning is
                // shown and the application is asked to exit.
                if (!D3DRenderer.CreateRenderer())
                {
                    MsgBox.Show(LanguageManager.Instance.Tr("ShowWindow", "Create Renderer Fail !!!Make sure that the system has been installed DirectX9."), LanguageManager.Instance.Tr("ShowWindow", "Warning"));
                    // Application.Exit does not stop the rest of this method, so it returns
                    // straight after a failure. Exceptions are reported by the catch below.
                    Application.Exit();
                    return;
                }

                // On the Load path these hold the size that ShowWindow_Load has just set on the
                // form.
                int width = Width;
                int height = Height;

                // Passes the window handle so the renderer draws into this form, together with the
                // configured refresh rate.
                if (!D3DRenderer.InitRenderer(Handle, width, height, HAppConfig.Instance.RefreshRate()))
                {
                    MsgBox.Show(LanguageManager.Instance.Tr("ShowWindow", "Init Renderer Fail!!!"), LanguageManager.Instance.Tr("ShowWindow", "Warning"));
                    Application.Exit();
                    return;
                }

                // Reached only after creation and initialisation have both succeeded.
                D3DRenderer.StartRenderer();
            }
            catch (Exception ex)
            {
                // Clearing the flag lets a later call to InitD3D try again.
                is_inited_d3d_ = false;
                MsgBox.Show(ex.Message, LanguageManager.Instance.Tr("ShowWindow", "Warning"));
            }
        }

        /// <summary>
        /// Makes two passes: the first removes area renderers and the second removes frame
        /// renderers, and only then is the table cleared. An entry is handled by each pass whose
        /// interface it implements.
        /// </summary>
        public void RemoveGlobalScene()
        {
            Console.WriteLine("remove node");
            foreach (DictionaryEntry de in global_render_list_)
            {
                IAreaRender s = de.Value as IAreaRender;
                if (s != null)
                {
                    s.Remove();
                }
            }
            foreach (DictionaryEntry de in global_render_list_)
            {
                IFrameRender f = de.Value as IFrameRender;
                if (f != null)
                {
                    f.Remove();
                }
            }
            global_render_list_.Clear();
        }

        /// <summary>
        /// Always clears the previous global scene first, so at most one global scene is active. It
        /// then resolves the scene ancestor of the given node and stops with an empty global list
        /// if there is none or if the plugin returns no area renderer.
        /// </summary>
        public void AddGlobalScene(System.Windows.Forms.TreeNode scene_node)
        {
            RemoveGlobalScene();

            TreeNode scene = Node.GetSceneTreeNode(scene_node);
            if (scene == null)
            {
                return;
            }
            Console.WriteLine("Add Global Scene Node{0}", scene.Text);
            IAreaRender scene_render = PluginManager.Instance.GetAreaRender(scene.Tag as Node) as IAreaRender;
            if (scene_render != null)
            {
                // Hashtable.Add throws on a duplicate key, but the table was cleared just above,
                // so the scene key is new.
                global_render_list_.Add(scene, scene_render);
            }
            else
            {
                return;
            }
            // Frame children get consecutive layers in tree order and start at once. For example,
            // three frames get layers 1000, 1001 and 1002, and children that are not frames use up
            // no number.
            int layer = 1000;
            foreach (TreeNode tree_node in scene.Nodes)
            {
                Node n = tree_node.Tag as Node;
                if (n != null && Category.Frame == n.Category)
                {
                    IFrameRender render = PluginManager.Instance.GetFrameRender(tree_node);
                    if (render != null)
                    {
                        global_render_list_.Add(tree_node, render);
                        render.Layer = layer++;
                        render.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the current scene with the scene that contains the given node. Frame renderers
        /// are created here but not started; SelectTreeNodeChang starts them afterwards.
        /// </summary>
        public void AddScene(System.Windows.Forms.TreeNode scene_node)
        {
            if (scene_tree_node_ != null)
            {
                RemoveScene();
            }
            // Passing a frame or area node selects the whole scene above it; a null result leaves
            // no scene selected.
            scene_tree_node_ = Node.GetSceneTreeNode(scene_node);
            if (scene_tree_node_ == null)
            {
                return;
            }

            Console.WriteLine("Add Scene Node{0}", scene_tree_node_.Text);
            IAreaRender scene_render = PluginManager.Instance.GetAreaRender(scene_tree_node_.Tag as Node) as IAreaRender;
            if (scene_render != null)
            {
                render_list_.Add(scene_tree_node_, scene_render);
            }
            else
            {
                // Without an area renderer the method returns with scene_tree_node_ set but with
                // no renderers registered.
                return;
            }

            foreach (TreeNode frame_node in scene_tree_node_.Nodes)
            {
                AddFrame(frame_node);
            }

            // Rebuilt from scratch from the frame renderers just added; the scene's area renderer
            // fails the cast and is not counted.
            unfinish_render_list_.Clear();
           
            foreach (DictionaryEntry de in render_list_)
            {
                IFrameRender frame = de.Value as IFrameRender;
                if (frame != null && !frame.IsFinish)
                {
                    unfinish_render_list_.Add(frame);
                }
            }
        }

        /// <summary>
        /// Gives the frames layers 2, 3, 4 and so on in the current tree order, and creates and
        /// starts a renderer for any frame node that has none yet. For example, with frames A, B
        /// and C, inserting D first gives D=2, A=3, B=4, C=5. scene_tree_node_ must be set.
        /// </summary>
        public void UpdateLayer()
        {

            int layer = 2;
            foreach (TreeNode frame_node in scene_tree_node_.Nodes)
            {
                IFrameRender frame =  render_list_[frame_node] as IFrameRender;
                // A null lookup means the frame was added to the tree after AddScene, so it is
                // registered and started here.
                if (frame == null)
                {
                    frame = AddFrame(frame_node);
                    if (frame != null)
                    {
                        frame.Start();
                    }
                }
                if (frame != null)
                {
                    // Only children with a renderer use up a layer number.
                    frame.Layer = layer++;
                }
            }
        }

        /// <summary>
        /// Registers a renderer only for a node whose Tag is a Node of category Frame. Because
        /// Hashtable.Add throws if the key already exists, callers add each frame once per scene:
        /// AddScene after clearing, and UpdateLayer only when the lookup returned null.
        /// </summary>
        public IFrameRender AddFrame(TreeNode frame_node)
        {
            Console.WriteLine("Add Frame Node {0}", frame_node.Text);

            Node n = frame_node.Tag as Node;
            if (n != null && Category.Frame == n.Category)
            {
                IFrameRender   frame_render = PluginManager.Instance.GetFrameRender(frame_node) as IFrameRender;

                if (frame_render != null)
                {
                    render_list_.Add(frame_node, frame_render);
                }
                // Returns null when the plugin returns no renderer, and in that case nothing is
                // registered.
                return frame_render;
            }
            Console.WriteLine("AddArea Error!");
            return null;
        }

        /// <summary>
        /// Stops the frame that owns the area and reports it finished, but leaves the renderer
        /// registered in render_list_.
        /// </summary>
        public void RemoveArea(TreeNode area_node)
        {
            TreeNode frame_node = Node.GetFrameTreeNode(area_node);
            if (frame_node != null)
            {
                IFrameRender render = render_list_[frame_node] as IFrameRender;
                if (render != null)
                {
                    render.Stop();
                    // -1 stands in for the picture index that a render notification would supply.
                    render.RenderFinish(-1);
                }
            }
        }

        /// <summary>
        /// 移除场景
        /// </summary>
        public void RemoveScene()
        {
            // Tears down only the current scene: both kinds of renderer are removed in two passes,
            // then the tables and scene_tree_node_ are cleared. The global scene,
            // select_tree_node_ and frame_tree_node_ are left as they are.
            Console.WriteLine("remove node");
            foreach (DictionaryEntry de in render_list_)
            {
                IAreaRender s = de.Value as IAreaRender;
                if (s != null)
                {
                    s.Remove();
                }
            }
            foreach (DictionaryEntry de in render_list_)
            {
                IFrameRender f = de.Value as IFrameRender;
                if (f != null)
                {
                    f.Remove();
                }
            }
            render_list_.Clear();
            unfinish_render_list_.Clear();
            scene_tree_node_ = null;

            //垃圾回收 保证列表里的图片视频什么的被释放
            System.GC.Collect();

            // Drops any area focus, since the focused renderer has just been removed.
            D3DRenderer.CancelAreaSessionHasFocus();
        }

        /// <summary>
        /// Receives each raw window message that reaches WndProc.
        /// </summary>
        public delegate void ShowWindowEventHandler(Object sender, System.Windows.Forms.Message e);
        private ShowWindowEventHandler showWindowHandler_;
        /// <summary>
        /// Uses the same locking as SceneRenderFinishEventHandler.
        /// </summary>
        public event ShowWindowEventHandler ShowWindowHandler
        {
            add
            {
                lock (this)
                {
                    showWindowHandler_ += value;
                }
            }
            remove
            {
                lock (this)
                {
                    showWindowHandler_ -= value;
                }
            }
        }

        /// <summary>
        /// The node that was selected when a power broadcast switched the display to the screen
        /// node; the device-restored notification selects it again and then clears it.
        /// </summary>
        TreeNode deviceLostNode_;
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {

            // Subscribers see every message before this method acts on it, including the messages
            // handled below.
            if (showWindowHandler_ != null)
            {

                showWindowHandler_(this, m);
            }

            // 0x0218 is the Windows WM_POWERBROADCAST message. Outside test mode, any power event
            // moves the selection up to the screen node and remembers the previous node, unless
            // the screen node is already selected.
            int WM_POWERBROADCAST = 0x0218;
            if (m.Msg == WM_POWERBROADCAST && enterScreenTest_ == false)
            {
                Console.WriteLine("\n\n\nm.Msg == WM_POWERBROADCAST\n\n\n\n");
                TreeNode screen = Node.GetScreenTreeNode(select_tree_node_);
                if (screen == null)
                {
                    // Here screen is null, so this writes an empty line.
                    Console.WriteLine(screen);
                }
                else if (select_tree_node_ != screen)
                {
                    deviceLostNode_ = select_tree_node_;
                    select_tree_node_ = screen;
                    // Keeps the tree view's selection in line with what the window shows.
                    RvMain.Instance.NodeView.SelectedNode = screen;
                    SelectTreeNodeChang(screen);
                }
            }

            // 0x0500 is WM_USER + 0x100. wParam 0 with lParam 0 clears the scene and resizes the
            // renderer; wParam 0 with lParam 1 rebuilds the scene and restores deviceLostNode_.
            // Any other pair is a frame render id and a picture index; for example, wParam 7 with
            // lParam 3 calls AreaPlayFinish(7, 3).
            int WM_RENDER_NOTIFY = 0x0500;
            if (m.Msg == WM_RENDER_NOTIFY)
            {
                if ((int)m.WParam == 0 && (int)m.LParam == 0)
                {
                    RemoveScene();
                    // Width and Height are the form's current size.
                    D3DRenderer.UpdateWindowSize((uint)Width, (uint)Height);
                }
                else if ((int)m.WParam == 0 && 1 == (int)m.LParam)
                {
                    if (enterScreenTest_ == false)
                    {
                        RemoveScene();
                        if (deviceLostNode_ != null)
                        {
                            // Restores the node selected before the power event, so the scene
                            // shown before the device loss comes back.
                            select_tree_node_ = deviceLostNode_;
                            deviceLostNode_ = null;
                            RvMain.Instance.NodeView.SelectedNode = select_tree_node_;
                        }
                        SelectTreeNodeChang(select_tree_node_);
                    }
                }
                else
                {
                    AreaPlayFinish((uint)(int)m.WParam, (int)m.LParam);
                }
            }

            // The base handler runs for every message, including the custom ones handled above.
            base.WndProc(ref m);
            return;
        }

        /// <summary>
        /// True when no frame renderer of the current scene is still unfinished, which includes the
        /// moment right after RemoveScene.
        /// </summary>
        public bool PlayFinish()
        {
            return unfinish_render_list_.Count == 0;
        }

        /// <summary>
        /// Searches the scene list for the renderer with the given id. The first match is told
        /// about the finish and the method returns; if that frame is now finished it leaves the
        /// unfinished list, and an empty list raises the scene-finished event. Global frames are
        /// searched only when no scene frame matches, and each matching global frame is notified
        /// without any completion tracking.
        /// </summary>
        private void AreaPlayFinish(UInt32 frame_id, int picture_index)
        {
            foreach (DictionaryEntry de in render_list_)
            {
                IFrameRender frame = de.Value as IFrameRender;
                if (frame != null && frame.RenderId == frame_id)
                {
                    frame.RenderFinish(picture_index);
                    if (frame.IsFinish)
                    {
                        unfinish_render_list_.Remove(frame);
                        if (unfinish_render_list_.Count == 0)
                        {
                            if (sceneRenderFinishEventHandler_ != null)
                            {
                                sceneRenderFinishEventHandler_();
                            }
                        }
                    }
                    return;
                }
            }
            foreach (DictionaryEntry de in global_render_list_)
            {
                IFrameRender frame = de.Value as IFrameRender;
                if (frame != null && frame.RenderId == frame_id)
                {
                    frame.RenderFinish(picture_index);
                }
            }
        }

        /// <summary>
        /// Stops and removes the renderer, then drops its key; Hashtable.Remove does nothing when
        /// the key is missing.
        /// </summary>
        private void RemoveFrame(TreeNode frame_node)
        {
            IFrameRender render = render_list_[frame_node] as IFrameRender;
            if (render != null)
            {
                render.Stop();
                render.Remove();
            }
            render_list_.Remove(frame_node);
        }

        /// <summary>
        /// 移除节点
        /// </summary>
        /// <param name="tree_node"></param>
        public void RemoveNode(TreeNode tree_node)
        {
            // Dispatches on the category of the node's Tag. A frame is removed outright, while an
            // area only stops its frame.
            if (tree_node != null)
            {
                Node n = tree_node.Tag as Node;
                if (n != null)
                {
                    if (Category.Scene == n.Category)
                    {
                        if (n.Equals(scene_tree_node_))
                        {
                            RemoveScene();
                        }
                    }
                    else if (Category.Frame == n.Category)
                    {
                        RemoveFrame(tree_node);
                    }
                    else if (Category.Area == n.Category)
                    {
                        RemoveArea(tree_node);
                    }
                }
            }
        }

        /// <summary>
        /// 选中frame_node 
        /// </summary>
        /// <param name="tree_node"></param>
        public void SetFocusFrame(TreeNode tree_node)
        {
            // Resolves the frame ancestor, so an area node focuses its frame; it does nothing if
            // that frame has no renderer.
            TreeNode frame_node = Node.GetFrameTreeNode(tree_node);
            if (frame_node != null)
            {
                IFrameRender frame = render_list_[frame_node] as IFrameRender;
                if (frame != null)
                {
                    Console.WriteLine("SetFocusArea {0}", frame_node.Text);
                    D3DRenderer.SetAreaSessionHasFocus(frame.RenderId);
                }
            }
        }

        /// <summary>
        /// The last node passed to SelectTreeNodeChang; WndProc and SetEnterScreenTest replay it.
        /// </summary>
        TreeNode select_tree_node_;
        /// <summary>
        /// The screen, scene and frame fields cache the ancestors of the last selection, so
        /// SelectTreeNodeChang can tell what changed.
        /// </summary>
        TreeNode screen_tree_node_;
        TreeNode scene_tree_node_;
        TreeNode frame_tree_node_;
        bool is_power_off_ = false;

        /// <summary>
        /// 改变当前显示的节点
        /// </summary>
        /// <param name="tree_node"></param>
        public void SelectTreeNodeChang(TreeNode tree_node)
        {
            // Stored first, so a later replay sees this node even if a branch below returns early.
            select_tree_node_ = tree_node;
            bool is_new_scene = false;
            TreeNode screen = Node.GetScreenTreeNode(tree_node);
            TreeNode scene = Node.GetSceneTreeNode(tree_node);
            TreeNode frame = Node.GetFrameTreeNode(tree_node);

            // A new screen resizes the window to its Controller size. ScreenSizeChang also removes
            // the scene, which makes scene_tree_node_ null, so any non-null scene is rebuilt
            // below; a null Controller skips both steps.
            if (screen != screen_tree_node_)
            {
                screen_tree_node_ = screen;
                Controller c = Node.GetScreenNode(tree_node);
                if (c != null)
                {
                    ScreenSizeChang(c.Size);
                }
            }

            // A scene change rebuilds the renderers and starts every frame. A frame that is
            // already finished right after Start is removed from the unfinished list so it does
            // not hold back the scene-finished event.
            if (scene != scene_tree_node_)
            {
                //先要清空当前frame
                frame_tree_node_ = null;


                AddScene(tree_node);
                is_new_scene = true;
                foreach (DictionaryEntry de in render_list_)
                {
                    IFrameRender f = de.Value as IFrameRender;
                    if (f != null)
                    {
                        f.Start();
                        if (f.IsFinish)
                        {
                            unfinish_render_list_.Remove(f);
                        }
                    }
                }
            }
           

            // Focus follows the frame ancestor of the selection; with no frame, area focus is
            // cancelled.
            if (frame != null)
            {
                SetFocusFrame(frame);
            }
            else
            {
                D3DRenderer.CancelAreaSessionHasFocus();
            }

            if (tree_node != null)
            {
                Node n = tree_node.Tag as Node;
                if (n != null)
                {
                    // Selecting a Controller node clears the scene entirely and skips the branches
                    // below.
                    if (n.Category == Category.Controller)
                    {

                        RemoveScene();
                        return;
                    }
                    // For a scene node, the previously selected frame is restarted; right after a
                    // scene change frame_tree_node_ is null, so nothing is restarted.
                    if (Category.Scene == n.Category)
                    {
                        if (frame_tree_node_ != null)
                        {
                            IFrameRender frame_render = render_list_[frame_tree_node_] as IFrameRender;
                            if (frame_render != null)
                            {
                                frame_render.Start();
                            }
                        }
                    }
                    else if (Category.Frame == n.Category)
                    {
                        // In a new scene the frame was already started above, so it is restarted
                        // only when the scene is unchanged.
                        if (is_new_scene != true)
                        {
                            if (frame != null)
                            {
                                if (render_list_.Contains(frame))
                                {
                                    IFrameRender frame_render = render_list_[frame] as IFrameRender;
                                    if (frame_render != null)
                                    {
                                        frame_render.Start();
                                    }
                                }
                            }
                        }
                        // A previously selected frame that differs from the new one is restarted,
                        // and then the new frame becomes the remembered one.
                        if (frame_tree_node_ != null)
                        {
                            if (frame != frame_tree_node_)
                            {
                                IFrameRender frame_render = render_list_[frame_tree_node_] as IFrameRender;
                                if (frame_render != null)
                                {
                                    frame_render.Start();
                                }
                            }
                        }
                        frame_tree_node_ = frame;
                        
                    }
                    else if (Category.Area == n.Category)
                    {
                        if (frame != null)
                        {
                            if (render_list_.Contains(frame))
                            {

                                IFrameRender frame_render = render_list_[frame] as IFrameRender;
                                if (frame_render != null)
                                {
                                    // Passes the area's position among its siblings; for example,
                                    // the third area under a frame gives index 2.
                                    int index = tree_node.Parent.Nodes.IndexOf(tree_node);
                                    frame_render.Previous(index);
                                }
                            }
                        }
                        // Restarts the previously selected frame if the area belongs to a
                        // different frame.
                        if (frame_tree_node_ != null)
                        {
                            if (frame != frame_tree_node_)
                            {
                                IFrameRender frame_render = render_list_[frame_tree_node_] as IFrameRender;
                                if (frame_render != null)
                                {
                                    frame_render.Start();
                                }
                            }
                        }
                        frame_tree_node_ = frame;
                    }
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Adds playback items, Previous/Next, a separator and the position and size submenus to
        /// the context menu. The form is borderless with a black background and a maximum size of
        /// 4096x4096, and its Load, SizeChanged, KeyUp, FormClosing and LocationChanged events are
        /// hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowWindow));
            this.RightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.play = new System.Windows.Forms.ToolStripMenuItem();
            this.pause = new System.Windows.Forms.ToolStripMenuItem();
            this.stop = new System.Windows.Forms.ToolStripMenuItem();
            this.PlayPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.PlayNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.windowPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.middleposition = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontallyMiddleposition = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalCenterposition = new System.Windows.Forms.ToolStripMenuItem();
            this.toLeftposition = new System.Windows.Forms.ToolStripMenuItem();
            this.toRightposition = new System.Windows.Forms.ToolStripMenuItem();
            this.toTopposition = new System.Windows.Forms.ToolStripMenuItem();
            this.toBootposition = new System.Windows.Forms.ToolStripMenuItem();
            this.windowSize = new System.Windows.Forms.ToolStripMenuItem();
            this.fullScreenSize = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontallyFullScreenSize = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontally12Size = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontally13Size = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontally14Size = new System.Windows.Forms.ToolStripMenuItem();
            this.verticallyFullScreenSize = new System.Windows.Forms.ToolStripMenuItem();
            this.vertically12Size = new System.Windows.Forms.ToolStripMenuItem();
            this.vertically13Size = new System.Windows.Forms.ToolStripMenuItem();
            this.vertically14Size = new System.Windows.Forms.ToolStripMenuItem();
            this.RightClickMenu.SuspendLayout();
            this.SuspendLayout();

            // 
            // RightClickMenu
            // 
            this.RightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.play,this.pause,this.stop,
            this.PlayPrevious,this.PlayNext,this.toolStripMenuItem1,
            this.windowPosition,
            this.windowSize});
            this.RightClickMenu.Name = "RightClickMenu";
            this.RightClickMenu.Size = new System.Drawing.Size(197, 178);
            this.RightClickMenu.Opening += new System.ComponentModel.CancelEventHandler(this.RightClickMenu_Opening);
            
            //play
            this.play.Image = global::Zenrotro.Properties.Resources.play;
            this.play.Name = "play";
            this.play.Size = new System.Drawing.Size(196, 24);
            this.play.Text = "Play";
            //
            // pause
            // 
            this.pause.Image = global::Zenrotro.Properties.Resources.pause;
            this.pause.Name = "pause";
            this.pause.Size = new System.Drawing.Size(196, 24);
            this.pause.Text = "Pause";
            // 
            // stop
            // 
            this.stop.Image = global::Zenrotro.Properties.Resources.stop;
            this.stop.Name = "stop";
            this.stop.Size = new System.Drawing.Size(196, 24);
            this.stop.Text = "Stop";
            //
            //playPrevious
            // 
            this.PlayPrevious.Name = "PlayPrevious";
            this.PlayPrevious.Size = new System.Drawing.Size(196, 24);
            this.PlayPrevious.Text = "Play Previous";
            this.PlayPrevious.Click += new System.EventHandler(this.PlayPrevious_Click);
            

            // PlayNext
            // 
            this.PlayNext.Name = "PlayNext";
            this.PlayNext.Size = new System.Drawing.Size(196, 24);
            this.PlayNext.Text = "Play Next";
            this.PlayNext.Click += new System.EventHandler(this.PlayNext_Click);
            
            //toolStripMenuItem1
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(193, 6);
            // 
            // windowPosition
            // 
            this.windowPosition.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.middleposition,
            this.horizontallyMiddleposition,
            this.verticalCenterposition,
            this.toLeftposition,
            this.toRightposition,
            this.toTopposition,
            this.toBootposition});
            this.windowPosition.Name = "windowPosition";
            this.windowPosition.Size = new System.Drawing.Size(196, 24);
            this.windowPosition.Text = "Window Position";
            // 
            // middleposition
            // 
            this.middleposition.Name = "middleposition";
            this.middleposition.Size = new System.Drawing.Size(213, 24);
            this.middleposition.Text = "Middle";
            this.middleposition.Click += new System.EventHandler(this.ChangeFramPos);
            // 
            // horizontallyMiddleposition
            // 
            this.horizontallyMiddleposition.Name = "horizontallyMiddleposition";
            this.horizontallyMiddleposition.Size = new System.Drawing.Size(213, 24);
            this.horizontallyMiddleposition.Text = "Horizontally Middle";
            this.horizontallyMiddleposition.Click += new System.EventHandler(this.ChangeFramPos);
            // 
            // verticalCenterposition
            // 
            this.verticalCenterposition.Name = "verticalCenterposition";
            this.verticalCenterposition.Size = new System.Drawing.Size(213, 24);
            this.verticalCenterposition.Text = "Vertically Middle";
            this.verticalCenterposition.Click += new System.EventHandler(this.ChangeFramPos);
            // 
            // toLeftposition
            // 
            this.toLeftposition.Name = "toLeftposition";
            this.toLeftposition.Size = new System.Drawing.Size(213, 24);
            this.toLeftposition.Text = "To Left";
            this.toLeftposition.Click += new System.EventHandler(this.ChangeFramPos);
            // 
            // toRightposition
            // 
            this.toRightposition.Name = "toRightposition";
            this.toRightposition.Size = new System.Drawing.Size(213, 24);
            this.toRightposition.Text = "To Right";
            this.toRightposition.Click += new System.EventHandler(this.ChangeFramPos);
            // 
            // toTopposition
            // 
            this.toTopposition.Name = "toTopposition";
            this.toTopposition.Size = new System.Drawing.Size(213, 24);
            this.toTopposition.Text = "To Top";
            this.toTopposition.Click += new System.EventHandler(this.ChangeFramPos);
            // 
            // toBootposition
            // 
            this.toBootposition.Name = "toBootposition";
            this.toBootposition.Size = new System.Drawing.Size(213, 24);
            this.toBootposition.Text = "To Bootom";
            this.toBootposition.Click += new System.EventHandler(this.ChangeFramPos);
            // 
            // windowSize
            // 
            this.windowSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fullScreenSize,
            this.horizontallyFullScreenSize,
            this.horizontally12Size,
            this.horizontally13Size,
            this.horizontally14Size,
            this.verticallyFullScreenSize,
            this.vertically12Size,
            this.vertically13Size,
            this.vertically14Size});
            this.windowSize.Name = "windowSize";
            this.windowSize.Size = new System.Drawing.Size(196, 24);
            this.windowSize.Text = "Window Size";
            this.windowSize.Click += new System.EventHandler(this.ChangeFramSize);
            // 
            // fullScreenSize
            // 
            this.fullScreenSize.Name = "fullScreenSize";
            this.fullScreenSize.Size = new System.Drawing.Size(244, 24);
            this.fullScreenSize.Text = "Full Screen";
            this.fullScreenSize.Click += new System.EventHandler(this.ChangeFramSize);
            // 
            // horizontallyFullScreenSize
            // 
            this.horizontallyFullScreenSize.Name = "horizontallyFullScreenSize";
            this.horizontallyFullScreenSize.Size = new System.Drawing.Size(244, 24);
            this.horizontallyFullScreenSize.Text = "Horizontally Full Screen";
            this.horizontallyFullScreenSize.Click += new System.EventHandler(this.ChangeFramSize);
            // 
            // horizontally12Size
            // 
            this.horizontally12Size.Name = "horizontally12Size";
            this.horizontally12Size.Size = new System.Drawing.Size(244, 24);
            this.horizontally12Size.Text = "Horizontally 1/2";
            this.horizontally12Size.Click += new System.EventHandler(this.ChangeFramSize);
            // 
            // horizontally13Size
            // 
            this.horizontally13Size.Name = "horizontally13Size";
            this.horizontally13Size.Size = new System.Drawing.Size(244, 24);
            this.horizontally13Size.Text = "Horizontally 1/3";
            this.horizontally13Size.Click += new System.EventHandler(this.ChangeFramSize);
            // 
            // horizontally14Size
            // 
            this.horizontally14Size.Name = "horizontally14Size";
            this.horizontally14Size.Size = new System.Drawing.Size(244, 24);
            this.horizontally14Size.Text = "Horizontally 1/4";
            this.horizontally14Size.Click += new System.EventHandler(this.ChangeFramSize);
            // 
            // verticallyFullScreenSize
            // 
            this.verticallyFullScreenSize.Name = "verticallyFullScreenSize";
            this.verticallyFullScreenSize.Size = new System.Drawing.Size(244, 24);
            this.verticallyFullScreenSize.Text = "Vertically Full Screen";
            this.verticallyFullScreenSize.Click += new System.EventHandler(this.ChangeFramSize);
            // 
            // vertically12Size
            // 
            this.vertically12Size.Name = "vertically12Size";
            this.vertically12Size.Size = new System.Drawing.Size(244, 24);
            this.vertically12Size.Text = "Vertically 1/2";
            this.vertically12Size.Click += new System.EventHandler(this.ChangeFramSize);
            // 
            // vertically13Size
            // 
            this.vertically13Size.Name = "vertically13Size";
            this.vertically13Size.Size = new System.Drawing.Size(244, 24);
            this.vertically13Size.Text = "Vertically 1/3";
            this.vertically13Size.Click += new System.EventHandler(this.ChangeFramSize);
            // 
            // vertically14Size
            // 
            this.vertically14Size.Name = "vertically14Size";
            this.vertically14Size.Size = new System.Drawing.Size(244, 24);
            this.vertically14Size.Text = "Vertically 1/4";
            this.vertically14Size.Click += new System.EventHandler(this.ChangeFramSize);
            // 
            // ShowWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(256, 256);
            this.ContextMenuStrip = this.RightClickMenu;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(4096, 4096);
            this.Name = "ShowWindow";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ShowWindow";
            this.Load += new System.EventHandler(this.ShowWindow_Load);
            this.SizeChanged +=this.ShowWindow_SizeChanged;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ShowWindow_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShowWindow_FormClosing);
            this.LocationChanged += new System.EventHandler(this.ShowWindow_LocationChanged);
            this.RightClickMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The switch has only a default branch, so releasing a key causes no action.
        /// </summary>
        private void ShowWindow_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {              
                default:
                    break;  
            }
        }

        private void ShowWindow_Load(object sender, EventArgs e)
        {
            // The form is shrunk to 0x0 before Direct3D starts; ScreenSizeChang sets the real size
            // later, once a screen is selected.
            Size = new Size(0, 0);
            InitD3D();

        }
        //阻止屏幕完全跑到屏幕外面遮挡住主界面导致无法退出图智
        private void ShowWindow_LocationChanged(object sender, EventArgs e)
        { 
           // Snaps the window back when it lies entirely off the left or top edge. For example, X
           // = -300 with Width 200 gives a right edge at -100, so X becomes 0; setting Location
           // runs this handler again, and then the checks are false.
           if(Location.X+this.Width<0)
               Location = new Point(0, Location.Y);
           if (Location.Y + this.Height < 0)
               Location = new Point(Location.X, 0);
        }

        //阻止屏幕最大化跑到屏幕外面遮挡住主界面导致无法退出图智
        private void ShowWindow_SizeChanged(Object sender, EventArgs e)
        {
            // Same check as on a move, because a size change can also leave the window entirely
            // off screen.
            if (Location.X + this.Width < 0)
                Location = new Point(0, Location.Y);
            if (Location.Y + this.Height < 0)
                Location = new Point(Location.X, 0);
        }

        private void RightClickMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Play needs a stopped or paused state plus an area node; Pause needs playing; Stop,
            // Previous and Next need playing or paused; moving or resizing a frame needs a stopped
            // state and a selected frame.
            PlayStatus play_status = PlayManager.Instance.Status;

            play.Enabled = (play_status == PlayStatus.PLAY_MODEL_STOP || play_status == PlayStatus.PLAY_MODEL_PAUSE) && RvMain.Instance.NodeView.HadAreaNode();
            pause.Enabled = play_status == PlayStatus.PLAY_MODEL_PLAYING;
            stop.Enabled = play_status == PlayStatus.PLAY_MODEL_PLAYING || play_status == PlayStatus.PLAY_MODEL_PAUSE;
            PlayPrevious.Enabled = play_status == PlayStatus.PLAY_MODEL_PLAYING || play_status == PlayStatus.PLAY_MODEL_PAUSE;
            PlayNext.Enabled = play_status == PlayStatus.PLAY_MODEL_PLAYING || play_status == PlayStatus.PLAY_MODEL_PAUSE;
            Frame frame = RvMain.Instance.NodeView.SelectFrame;
            windowPosition.Enabled = play_status == PlayStatus.PLAY_MODEL_STOP && frame != null;
            windowSize.Enabled = play_status == PlayStatus.PLAY_MODEL_STOP && frame != null;

        }

        /// <summary>
        /// 改变窗口位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeFramPos(object sender, EventArgs e)
        {
            // Works on the frame selected in the tree view and does nothing when there is none or
            // when it has no scene.
            Frame curSelectFrame = RvMain.Instance.NodeView.SelectFrame;
            if (curSelectFrame == null)
            {
                return;
            }

            Scene scene_node = Node.GetSceneNode(((Node)curSelectFrame).tree_node_);
            if (scene_node == null)
            {
                return;
            }
            // Frame coordinates are offset by FrameHeight, so the usable area runs from L to L +
            // W, where L is FrameHeight and W is the available width or height.
            Size screens_size = scene_node.AvailableRectangle.Size;
            int screenBorderLimit = scene_node.FrameHeight;
            if (sender == middleposition)
            {
                // Centres as (W - w + 2L) / 2. For example, W=1000, w=200 and L=10 give X = 410,
                // leaving 400 on each side of the usable area.
                curSelectFrame.X = (screens_size.Width - curSelectFrame.Width + screenBorderLimit * 2) / 2;
                curSelectFrame.Y = (screens_size.Height - curSelectFrame.Height + screenBorderLimit * 2) / 2;
            }
            else if (sender == horizontallyMiddleposition)
            {
                curSelectFrame.X = (screens_size.Width - curSelectFrame.Width + screenBorderLimit * 2) / 2;
            }
            else if (sender == verticalCenterposition)
            {
                curSelectFrame.Y = (screens_size.Height - curSelectFrame.Height + screenBorderLimit * 2) / 2;
            }
            else if (sender == toLeftposition)
            {
                curSelectFrame.X = screenBorderLimit;
            }
            else if (sender == toRightposition)
            {
                // Puts the right edge at L + W; for example, W=1000, w=200 and L=10 give X = 810,
                // with the edge at 1010.
                curSelectFrame.X = screens_size.Width - curSelectFrame.Width + screenBorderLimit;
            }
            else if (sender == toTopposition)
            {
                curSelectFrame.Y = screenBorderLimit;
            }
            else if (sender == toBootposition)
            {
                // Same as To Right, applied to the vertical axis.
                curSelectFrame.Y = screens_size.Height - curSelectFrame.Height + screenBorderLimit;
            }

        }

        /// <summary>
        /// 改变窗口大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeFramSize(object sender, EventArgs e)
        {
            // Works on the frame selected in the tree view. Fractions use integer division, so a
            // width of 1000 split in thirds gives 333.
            Frame curSelectFrame = RvMain.Instance.NodeView.SelectFrame;
            if (curSelectFrame == null)
            {
                return;
            }
            Scene scene_node = Node.GetSceneNode(((Node)curSelectFrame).tree_node_);
            if (scene_node == null)
            {
                return;
            }
            int screenBorderLimit = scene_node.FrameHeight;
            Size screens_size = scene_node.AvailableRectangle.Size;
            if (sender == fullScreenSize)
            {
                curSelectFrame.X = screenBorderLimit;
                curSelectFrame.Y = screenBorderLimit;
                // Full screen places the frame at the top-left of the usable area and sets it to
                // the whole available size.
                curSelectFrame.Size = screens_size;

            }
            else if (sender == horizontallyFullScreenSize)
            {
                curSelectFrame.X = screenBorderLimit;
                curSelectFrame.Width = screens_size.Width;
            }
            else if (sender == horizontally12Size)
            {
                int width = screens_size.Width / 2;
                // If the narrower frame would pass W, it is shifted left. For example, W=1000,
                // X=600 and L=10 give a width of 500, and since 1100 > 1000, X becomes 510 and the
                // right edge lands at 1010.
                if (curSelectFrame.X + width > screens_size.Width)
                {
                    curSelectFrame.X = screens_size.Width - width + screenBorderLimit;
                }
                curSelectFrame.Width = width;
            }
            else if (sender == horizontally13Size)
            {
                int width = screens_size.Width / 3;
                if (curSelectFrame.X + width > screens_size.Width)
                {
                    curSelectFrame.X = screens_size.Width - width + screenBorderLimit;
                }
                curSelectFrame.Width = width;
            }
            else if (sender == horizontally14Size)
            {
                int width = screens_size.Width / 4;
                if (curSelectFrame.X + width > screens_size.Width)
                {
                    curSelectFrame.X = screens_size.Width - width + screenBorderLimit;
                }
                curSelectFrame.Width = width;
            }
            else if (sender == verticallyFullScreenSize)
            {
                curSelectFrame.Y = screenBorderLimit;
                curSelectFrame.Height = screens_size.Height;
            }
            else if (sender == vertically12Size)
            {
                int height = screens_size.Height / 2;
                // The vertical sizes apply the same shift on Y using the available height.
                if (curSelectFrame.Y + height > screens_size.Height)
                {
                    curSelectFrame.Y = screens_size.Height - height + screenBorderLimit;
                }
                curSelectFrame.Height = height;
            }
            else if (sender == vertically13Size)
            {
                int height = screens_size.Height / 3;
                if (curSelectFrame.Y + height > screens_size.Height)
                {
                    curSelectFrame.Y = screens_size.Height - height + screenBorderLimit;
                }
                curSelectFrame.Height = height;
            }
            else if (sender == vertically14Size)
            {
                int height = screens_size.Height / 4;
                if (curSelectFrame.Y + height > screens_size.Height)
                {
                    curSelectFrame.Y = screens_size.Height - height + screenBorderLimit;
                }
                curSelectFrame.Height = height;
            }

        }

        /// <summary>
        /// 播放前一个节目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlayPrevious_Click(object sender, EventArgs e)
        {
            // Playback order is left to PlayManager.
            PlayManager.Instance.PlayPrevious();
        }

        /// <summary>
        /// 播放后一个节目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlayNext_Click(object sender, EventArgs e)
        {
            // Playback order is left to PlayManager.
            PlayManager.Instance.PlayNext();
        }


        /// <summary>
        /// 关闭显示窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user is cancelled, so this singleton window is never disposed by the
            // user. Code that needs to shut it down has to hide it or end the application.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only user-initiated closes are cancelled; other close reasons, such as an
                // application exit or a system shutdown, still close the form.
                e.Cancel = true;
            }
        }

        [DllImport("User32.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int w, int h, bool Repaint);


    }
}
