/*
 * Abstract Node subclass for a scene that reads its layout and playback settings from string-keyed
 * attributes and from nearby nodes in the tree. Size and QueryLimit go to the screen controller
 * found through GetScreenNode. AvailableRectangle works on the scene found through GetSceneNode
 * and shrinks it by a frame border when one is enabled. Duration is taken from the child Frame
 * objects stored in the Tag of tree_node_'s child TreeNodes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;




namespace Zenrotro.Data
{
    public abstract class Scene : Node
    {
        public enum EN_PlayMode { EN_LoopTime, EN_FixedTime }

        #region properties overriding
        public Size Size
        {
            get { Controller control = GetScreenNode(tree_node_);
                if (control != null)
                {
                    return control.Size;
                }
                // If no screen controller is found, a 9999 by 9999 size is returned rather than
                // failing.
                return new Size( 9999,  9999);
            }
        }

        public int FrameHeight
        {
            get
            {
                // The frame height counts only when the "frameSymbel" attribute equals 1; any
                // other value gives 0.
                if (GetAttribute2Int("frameSymbel") == 1)
                {
                    return GetAttribute2Int("frameImageHeight");
                }
                else
                {
                    return 0;
                }
            }
        }
        public Rectangle AvailableRectangle
        {
            get
            {
                // If no scene is found from tree_node_, the result is a 128 by 128 rectangle at
                // the origin.
                int x = 0;
                int y = 0;
                int width = 128;
                int height = 128;
                Scene scene = GetSceneNode(tree_node_);
                if (scene != null)
                {
                    width = scene.Size.Width;
                    height = scene.Size.Height;
                    if (scene.GetAttribute2Int("frameSymbel") == 1)
                    {
                        int frameImageHeight = scene.GetAttribute2Int("frameImageHeight");
                        // The border is taken off every side. For example, a 200 by 100 scene with
                        // frameImageHeight 8 gives the rectangle (8, 8, 184, 84).
                        x = frameImageHeight;
                        y = frameImageHeight;
                        width = scene.Size.Width - frameImageHeight * 2;
                        height = scene.Size.Height - frameImageHeight * 2;
                    }
                }
                return new Rectangle(x, y, width, height);
            }
        }
        public EN_PlayMode PlayMode
        {
            get
            {
                // Only the exact string "loop_time" selects loop mode; every other value,
                // including an empty one, means fixed time.
                if (GetAttribute2String("play_mode") == "loop_time")
                {
                    return EN_PlayMode.EN_LoopTime;
                }
                else
                {
                    return EN_PlayMode.EN_FixedTime;
                }
            }
        }
        public int PlayeTime
        {

            get
            {
                // 1 stays the result when "fixed_time" cannot be parsed, because the exception is
                // caught and dropped.
                int total = 1;
                if (PlayMode == EN_PlayMode.EN_FixedTime)
                {
                    try
                    {
                        DateTime t = DateTime.Parse(GetAttribute2String("fixed_time"));
                        // Only the time-of-day parts are used, and the date is discarded. For
                        // example, "01:02:03" gives 3600 + 120 + 3 = 3723 seconds.
                        total = t.Hour * 60 * 60 + t.Minute * 60 + t.Second;
                    }
                    catch (Exception e1)
                    {
                    }
                }
                else
                {
                    // In loop mode the "loop_time" attribute is returned as it is, with no parsing
                    // into hours and minutes.
                    total = GetAttribute2Int("loop_time");
                }
                return total;
            }
        }
        #endregion

         #region events
        public event SizeChangedEventHandler SizeChanged;
        public object QueryLimit(string type,string option)
        {
            // Returns null when there is no controller, so callers must handle a missing limit.
            Controller controller = GetScreenNode(tree_node_) as Controller;
            if(controller != null)
            {
                return controller.QueryLimit(type,option);
            }
            return null;
        }

        protected virtual void OnControllerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Passes the controller's event arguments on unchanged, but with this scene as the
            // sender.
            if (SizeChanged != null)
            {
                SizeChanged(this, e);
            }
        }
        #endregion

        public override Category Category
        {
            get { return Zenrotro.Data.Category.Scene; }
        }

        #region self-study
        // frame list
        public List<Frame> GetFrameList()
        {
            // Only direct children whose Tag is a Frame are collected, in tree order. The list is
            // empty when tree_node_ is null.
            List<Frame> result = new List<Frame>();
            if (tree_node_ != null)
            {
                foreach (TreeNode node in tree_node_.Nodes)
                {
                    Frame f = node.Tag as Frame;
                    if (f != null)
                        result.Add(f);
                }
            }
            return result;
        }
        
        public virtual int Duration()
        {
            // The result is the longest frame duration, not the sum: frames of 5 and 12 give 12.
            // With no frames the result is 0.
            int value = 0;
            
            // frame list
            List<Frame> frame_list = GetFrameList();
            foreach (Frame f in frame_list)
            {
                if (f != null)
                {
                    value = Math.Max(f.Duration(), value);
                }
            }
            return value;
        }
        
        // scene as a global scene
        public bool GlobalScene
        {
            // Stored as the "GlobalScene" attribute, so the flag persists with the node's other
            // attributes.
            set
            {
                SetAttribute("GlobalScene",value);
            }
            get
            {
                return GetAttribute2Bool("GlobalScene");
            }
        }
        #endregion
    }
}
