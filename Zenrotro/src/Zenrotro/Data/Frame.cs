/*
 * Defines event-argument types for rectangle, alpha and size changes, and the abstract base for
 * frame nodes whose position and size live as x, y, w and h node attributes. Every geometry setter
 * clamps its input so the frame stays no smaller than MinSize and inside MaxSize, inset on all
 * four sides by the scene's frame height. Each setter then raises RectangleChanged with the before
 * and after rectangles. The frame's child tree nodes that carry Area tags are its areas:
 * GetAreaList collects them, Duration sums their durations, and a change of FramHeight notifies
 * each of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Zenrotro.Data
{
	/// <summary>
	/// 矩形
	/// </summary>
	public class RectangleChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Rectangle is a value type, so handlers get fixed snapshots of the region before and
		/// after the change.
		/// </summary>
		public readonly Rectangle OldRegion;
		public readonly Rectangle NewRegion;

		public RectangleChangedEventArgs(Rectangle oldRegion, Rectangle newRegion)
		{
			OldRegion = oldRegion;
			NewRegion = newRegion;
		}
	}

	public class AlphaChangedEventArgs : EventArgs
	{
		/// <summary>
		/// The Alpha setters fill these by reading through the Alpha getter, so the old value is
		/// 255 when no alpha attribute existed yet.
		/// </summary>
		public readonly int OldAlpha;
		public readonly int NewAlpha;

		public AlphaChangedEventArgs(int oldAlpha, int newAlpha)
		{
			OldAlpha = oldAlpha;
			NewAlpha = newAlpha;
		}
	}

	/// <summary>
	/// Holds the size before and after a change.
	/// </summary>
	public class SizeChangedEventArgs : EventArgs
	{
		public readonly Size OldSize;
		public readonly Size NewSize;

		public SizeChangedEventArgs(Size oldSize, Size newSize)
		{
			OldSize = oldSize;
			NewSize = newSize;
		}
	}

    /// <summary>
    /// 节目
    /// </summary>
    public abstract class Frame : Node, IRectangleEdit
    {
        public override Category Category
        {
            get { return Category.Frame; }
        }

        /// <summary>
        /// Upper bound used by every clamp below: the Size of the controller that GetScreenNode
        /// finds from this node's tree node, or 9999 by 9999 when none is found.
        /// </summary>
        public virtual Size MaxSize
        {
            get
            {
                Controller controller = GetScreenNode(this.tree_node_);

                if (controller != null)
                {
                    return controller.Size;
                }
                return new System.Drawing.Size(9999, 9999);
            }
        }

        // 用于计算屏幕宽度加框的大小
        public virtual int SceneFrameHeight
        {
            // Taken from the FrameHeight of the Scene that GetSceneNode finds, or 0 without one;
            // the setters use it as a margin on all four sides, so the frame must stay at least
            // this far from the MaxSize edges.
            get
            {
                Scene scene = GetSceneNode(this.tree_node_);
                if (scene != null)
                {
                    return scene.FrameHeight;
                }
                return 0;
            }
        }

        /// <summary>
        /// Floor for Width and Height in every setter below.
        /// </summary>
        public virtual Size MinSize
        {
            get { return new System.Drawing.Size(24, 24); }
        }

        #region 布局设置

        public Rectangle Rectangle
        {
            get
            {
                return new Rectangle(this.X, this.Y, this.Width, this.Height);
            }
            set
            {
				// The old rectangle is read before any attribute is written so RectangleChanged
				// can report the region as it was.
				Rectangle old = this.Rectangle;
                // Clamping runs in a fixed order. First come the left and top margins, then the
                // minimum size, then shrinking to fit the right and bottom edges. If shrinking
                // went below MinSize, MinSize is restored and the frame slides back from the far
                // edge. Example with SceneFrameHeight 2, MaxSize 128x64, MinSize 24x24:
                // (120,10,30,20) gets height 24, then width 126-120=6, then width 24 and X
                // 126-24=102, giving (102,10,24,24).
                if (value.X < SceneFrameHeight)
                    value.X =SceneFrameHeight;
                if (value.Y < SceneFrameHeight)
                    value.Y = SceneFrameHeight;
                if (value.Width < MinSize.Width)
                    value.Width = MinSize.Width;
                if (value.Height < MinSize.Height)
                    value.Height = MinSize.Height;
                if (value.Width + value.X > MaxSize.Width - SceneFrameHeight)
                {
                    value.Width = MaxSize.Width - SceneFrameHeight - value.X;
                }
                if (value.Height + value.Y > MaxSize.Height - SceneFrameHeight)
                {
                    value.Height = MaxSize.Height - SceneFrameHeight - value.Y;
                }
                if (value.Width < MinSize.Width)
                {
                    value.Width = MinSize.Width;
                    value.X = MaxSize.Width - SceneFrameHeight - value.Width;
                }
                if (value.Height < MinSize.Height)
                {
                    value.Height = MinSize.Height;
                    value.Y = MaxSize.Height - SceneFrameHeight - value.Height;
                }
                // The four attributes are written directly so they change together, without the
                // per-axis clamping and events the single-axis setters would add.
                Attributes["x"] = value.X;
                Attributes["y"] = value.Y;
                Attributes["w"] = value.Width;
                Attributes["h"] = value.Height;

                // The single-axis setters below raise it through SetAttribute.
                AttributeIsChanged = true;

                // The event carries the clamped rectangle, not the one the caller passed in.
                if (RectangleChanged != null)
                    RectangleChanged(this, new RectangleChangedEventArgs(old, value));
            }
        }

        /// <summary>
        /// 左上角x
        /// </summary>
        public virtual int X
        {
            get
            {
                // Each geometry getter stores a default on first read (0 for x and y, 8 for w and
                // h) and parses the stored value back as an int, so reading can add attributes.
                if (!this.Attributes.Contains("x")) this.SetAttribute("x", 0);
                return int.Parse(this.Attributes["x"].ToString());
            }
            set
            {
				Rectangle old = this.Rectangle;
                // The right-edge clamp applies only when moving right; the left margin clamp
                // always applies. Example: width 30, MaxSize width 128, SceneFrameHeight 2, moving
                // to 110 gives 110+30=140 > 126, so X becomes 126-30=96.
                if (value > old.X)
                    value = (value + this.Rectangle.Width) > (this.MaxSize.Width - SceneFrameHeight) ? this.MaxSize.Width - SceneFrameHeight - this.Rectangle.Width : value;
				value = value < SceneFrameHeight ? SceneFrameHeight : value;
                this.SetAttribute("x", value);

                if( RectangleChanged != null )
					RectangleChanged(this, new RectangleChangedEventArgs(old, this.Rectangle) );
            }
        }

		/// <summary>
		/// 透明度	
		/// </summary>
		public virtual int Alpha
		{
			get
			{
				if (!this.Attributes.Contains("alpha")) this.SetAttribute("alpha", 255);
				return int.Parse(this.Attributes["alpha"].ToString());
			}
			set
			{
				// Reading old first may store the default 255; the event reports the value re-read
				// after the write.
				int old = this.Alpha;
				this.SetAttribute("alpha", value);

				if (AlphaChanged != null)
					AlphaChanged(this, new AlphaChangedEventArgs(old, this.Alpha));
			}
		}

		/// <summary>
		/// 透明度改变
		/// </summary>
		public event AlphaChangedEventHandler AlphaChanged;

        /// <summary>
        /// 左上角y
        /// </summary>
        public virtual int Y
        {
            get
            {
                if (!this.Attributes.Contains("y")) this.SetAttribute("y", 0);
                return int.Parse(this.Attributes["y"].ToString());
            }
            set
            {
				Rectangle old = this.Rectangle;
				// Here the margin clamp runs first and the bottom-edge clamp second, the reverse
				// of X, so the bottom limit takes effect when both apply.
				value = value < SceneFrameHeight ? SceneFrameHeight : value;
                if (value > old.Y)
                    value = (value + this.Rectangle.Height) > (this.MaxSize.Height - SceneFrameHeight) ? this.MaxSize.Height - SceneFrameHeight - this.Rectangle.Height : value;
                this.SetAttribute("y", value);

                if( RectangleChanged != null )
					RectangleChanged(this, new RectangleChangedEventArgs(old, this.Rectangle) );
            }
        }

        /// <summary>
        /// 宽
        /// </summary>
        public virtual int Width
        {
            get
            {
                if (!this.Attributes.Contains("w")) this.SetAttribute("w", 8);
                return int.Parse(this.Attributes["w"].ToString());
            }
            set
            {
				Rectangle old = this.Rectangle;
                // The minimum is applied first, then the right-edge limit from the current X.
                // Example: X 100, MaxSize width 128, SceneFrameHeight 2, a value of 40 becomes
                // 126-100=26.
                value = value < MinSize.Width ? MinSize.Width : value;
                value = (value + this.Rectangle.X) > (this.MaxSize.Width - SceneFrameHeight) ? this.MaxSize.Width - SceneFrameHeight - this.Rectangle.X : value;
                // The attribute is written only on a real change, but RectangleChanged is raised
                // either way, possibly with equal old and new rectangles.
                if (value != Width)
                    this.SetAttribute("w", value);

                if( RectangleChanged != null )
					RectangleChanged(this, new RectangleChangedEventArgs(old, this.Rectangle) );
            }
        }

        public virtual int FramHeight
        {
            get
            {
                // The border counts only while frameSymbel is non-zero; otherwise the frame is
                // treated as having a border height of 0.
                int height = this.GetAttribute2Int("frameImageHeight");
                if (this.GetAttribute2Int("frameSymbel") == 0)
                {
                    height = 0;
                }
                return height;
            }
            set 
            {
                // Compares against the raw stored frameImageHeight. The attribute is written even
                // when unchanged, but areas get FramHeightChange only when the value differs.
                int oldValue = this.GetAttribute2Int("frameImageHeight");
                this.SetAttribute("frameImageHeight", value);

                // Only direct child tree nodes whose Tag is an Area are notified.
                foreach (TreeNode node in this.tree_node_.Nodes)
                {
                    Area area = node.Tag as Area;
                    if (area != null && oldValue != value)
                    {
                        area.FramHeightChange();
                    }
                }
            }
        }

        /// <summary>
        /// 高
        /// </summary>
        public virtual int Height
        {
            get
            {
                if (!this.Attributes.Contains("h")) this.SetAttribute("h", 8);
                return int.Parse(this.Attributes["h"].ToString());
            }
            set
            {
				Rectangle old = this.Rectangle;
                // Same order as Width, measured against Y and the bottom limit.
                value = value < MinSize.Height ? MinSize.Height : value;
                value = (value + this.Rectangle.Y) > (this.MaxSize.Height - SceneFrameHeight) ? this.MaxSize.Height - SceneFrameHeight - this.Rectangle.Y : value;
                if (value != Height)
                    this.SetAttribute("h", value);

                if( RectangleChanged != null )
					RectangleChanged(this, new RectangleChangedEventArgs(old, this.Rectangle));
            }
        }

        /// <summary>
        /// 节目大小
        /// </summary>
        public virtual Size Size
        {
            get { return new Size(this.Width, this.Height); }
            // Goes through the Rectangle setter, so a new size gets the full clamping and a single
            // RectangleChanged event.
            set { this.Rectangle = new System.Drawing.Rectangle(this.X, this.Y, value.Width, value.Height); }
        }

        public virtual Size ContentSize
        {
            // The border is subtracted on both sides: a 64x32 frame with FramHeight 4 leaves
            // 56x24.
            get { return new Size(Width - FramHeight * 2, Height - FramHeight*2); }
        }
           
        /// <summary>
        /// 节目布局改变事件
        /// </summary>
        public event RectangleChangedEventHandler RectangleChanged;
        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        public Frame()
        {
        }

        /// <summary>
        /// 屏幕宽高值改变
        /// </summary>
        /// <param name="old_size"></param>
        /// <param name="new_size"></param>
        public virtual void OnScreenSizeChanged(Size old_size, Size new_size)
        {
        }

        public virtual void OnSetFreamScreenSizeChanged(Size old_size,int old_height, int freamHeight,int symbol)
        { 
        
        }

        /// <summary>
        /// 获取区域列表
        /// </summary>
        /// <returns></returns>
        public List<Area> GetAreaList()
        {
            // A new list is built on each call, in tree order; it is empty when the frame has no
            // tree node or no Area children.
            List<Area> areaList = new List<Area>();

            if (this.tree_node_ != null)
            {
                foreach (TreeNode node in this.tree_node_.Nodes)
                {
                    Area area = node.Tag as Area;

                    if (area != null)
                    {
                        areaList.Add(area);
                    }
                }
            }

            return areaList;
        }

        /// <summary>
        /// 节目持续时间
        /// </summary>
        /// <returns></returns>
        public virtual int Duration()
        {
            // With no areas, or only areas that keep the base Area.Duration, the total is 0.
            int totoleNumber = 0;
            List<Area> areaList = this.GetAreaList();
            foreach (Area area in areaList)
            {
                if (area != null)
                {
                    totoleNumber += area.Duration();
                }
            }
            return totoleNumber;
        }
    }
}
