/*
 * Abstract base for area nodes: it reports Category.Area, sets size limits of 8 to 9999 per side,
 * and stores its opacity as the alpha node attribute. An area's owning frame is the Tag of its
 * tree node's parent. The frame's Duration adds up the values its areas return from Duration,
 * which is 0 unless a subclass overrides it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Zenrotro.Data
{
    /// <summary>
    /// 区域
    /// </summary>
    public abstract class Area : Node
    {
        #region 基本属性

        public override Category Category
        {
            get { return Category.Area; }
        }

        public virtual Size MaxSize
        {
            get { return new Size(9999, 9999); }
        }

        public virtual Size MinSize
        {
            get { return new System.Drawing.Size(8, 8); }
        }

		/// <summary>
		/// 获取或设置透明度
		/// </summary>
		public virtual int Alpha 
		{
            get
            {
                // A missing alpha attribute is stored as 255 on first read, so reading can add the
                // attribute; the stored value is parsed back as an int.
                if (!this.Attributes.Contains("alpha")) this.SetAttribute("alpha", 255);
                return int.Parse( this.Attributes["alpha"].ToString() );
            }
            set
            {
				// Reading old first may itself create the default 255; the event then reports the
				// value re-read after the write.
				int old = this.Alpha;
                this.SetAttribute("alpha", value);

				if( AlphaChanged != null )
					AlphaChanged(this, new AlphaChangedEventArgs(old, this.Alpha) );
            }
		}

		/// <summary>
		/// 透明度改变
		/// </summary>
		public event AlphaChangedEventHandler AlphaChanged;

        #endregion

        #region 布局组件属性接口

        /// <summary>
        /// 節目布局改变事件
        /// </summary>
        public event RectangleChangedEventHandler RectangleChanged;
        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        public Area()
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

        /// <summary>
        /// 持续时间
        /// </summary>
        /// <returns></returns>
        public virtual int Duration()
        {
            return 0 ;
        }

        /// <summary>
        /// 获取节目节点
        /// </summary>
        /// <returns></returns>
        public Frame GetFramNode()
        {
            // Returns null when the area has no tree node, that node has no parent, or the
            // parent's Tag is not a Frame.
            if (this.tree_node_ != null)
            {
                TreeNode node = this.tree_node_.Parent;
                if (node != null)
                {
                    return node.Tag as Frame;
                }
            }
            return null;
        }
        /// <summary>
        /// Frame calls this on each child area when its border height changes; the base does
        /// nothing.
        /// </summary>
        public virtual void FramHeightChange()
        { 
        
        }
    }
}
