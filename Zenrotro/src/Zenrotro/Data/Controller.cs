/*
 * Represents a screen controller node whose position and size are kept as "x", "y", "w" and "h"
 * attributes on the underlying node. Subclasses supply MaxAcreage and MaxSize. The size setters
 * combine these with MinSize to clamp and even out the requested dimensions, store them, and then
 * raise SizeChanged. Scene objects reach a controller through the tree and forward QueryLimit to
 * it. The Filename setter can move the file on disk and keeps Name and the tree node text in step
 * with the stored file name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;


namespace Zenrotro.Data
{
    public abstract class Controller : Node, IController
    {
        public ColorType ControllerColorType;
        
        #region screen property
        /// <summary>
        /// Area budget in pixels; each size setter divides it by one dimension to get the upper
        /// bound for the other.
        /// </summary>
        public abstract int MaxAcreage
        {
            get;
        }
        /// <summary>
        /// Hard per-dimension cap, applied after the area-derived bound.
        /// </summary>
        public abstract Size MaxSize
        {
            get;
        }
        public override Category Category
        {
            get { return Zenrotro.Data.Category.Controller; }
        }
        /// <summary>
        /// The Width and Height getters use a literal floor of 8, independent of this value.
        /// </summary>
        public virtual Size MinSize
        {
            get
            {
                return new Size(8, 8);
            }
        }
        /// <summary>
        /// Setting a Point writes X and then Y through their setters, so it makes two separate
        /// attribute writes.
        /// </summary>
        public Point Point
        {
            get
            {
                return new Point(X, Y);
            }
            set
            {
                X = value.X;
                Y = value.Y;
            }
        }
        public Size Size
        {
            get
            {
                return new Size(Width, Height);
            }
            set
            {
                // Captured before any attribute is written, so the event reports the size as it
                // was before the change.
                Size oldSize = Size;

                // Width is limited by the area budget divided by the requested height; e.g.
                // MaxAcreage 65536 and height 64 allow at most 1024, further capped by MaxSize. A
                // height below the minimum is counted as the minimum here.
                int maxWidth = MaxAcreage / Math.Max(value.Height, MinSize.Height);
                if (maxWidth > MaxSize.Width)
                {
                    maxWidth = this.MaxSize.Width;
                }

                if (value.Width < MinSize.Width)
                {
                    value.Width = MinSize.Width;
                }

                if (value.Width > maxWidth)
                {
                    value.Width = maxWidth;
                }
                // Sizes are kept even by rounding down; e.g. 255 becomes 254.
                if (value.Width % 2 != 0)
                {
                    value.Width = value.Width - (value.Width % 2);
                }
                SetAttribute("w", value.Width);

                // Height is limited using the width just stored, so width is settled before
                // height.
                int maxHeight = MaxAcreage / value.Width;
                if (maxHeight > MaxSize.Height)
                {
                    maxHeight = this.MaxSize.Height;
                }

                if (value.Height < MinSize.Height)
                {
                    value.Height = MinSize.Height;
                }

                if (value.Height > maxHeight)
                {
                    value.Height = maxHeight;
                }
                if (value.Height % 2 != 0)
                {
                    value.Height = value.Height - (value.Height % 2);
                }
                SetAttribute("h", value.Height);

                if (SizeChanged != null)
                {
                    // The event carries the clamped size, not the one requested.
                    SizeChanged(this, new SizeChangedEventArgs(oldSize, value));
                }
            }
        }
        public virtual Image Icon
        {
            get { return null; }
        }
        public virtual int X
        {
            get
            {
                // A missing "x" is created as 0, so even reading X can add an attribute.
                if (!Attributes.Contains("x"))
                {
                    Attributes["x"] = 0;
                }
                // The value is parsed from its string form, so stored text that is not numeric
                // throws here.
                return int.Parse(Attributes["x"].ToString());

            }
            set { SetAttribute("x", value); }
        }
        public virtual int Y
        {
            get
            {
                if (!Attributes.Contains("y"))
                {
                    Attributes["y"] = 0;
                }
                return int.Parse(Attributes["y"].ToString());
            }
            set { SetAttribute("y", value); }
        }
        public virtual int Width
        {
            get
            {
                // A missing or too small stored width is replaced by 8 and written back, so
                // reading can change the attributes.
                if (!Attributes.Contains("w") || int.Parse(Attributes["w"].ToString()) < 8)
                {
                    Attributes["w"] = 8;
                }
                return int.Parse(Attributes["w"].ToString());
            }
            set
            {
                Size oldSize = Size;
                // The limit uses the current height, so setting width then height can give a
                // different result than the reverse order.
                int maxWidth = MaxAcreage / Height;

                // For example, MaxAcreage 65536 with Height 128 gives 512; a request of 601
                // becomes 512, and 511 is rounded down to 510.
                maxWidth = maxWidth > MaxSize.Width ? MaxSize.Width : maxWidth;
                value = value < MinSize.Width ? MinSize.Width : value;
                value = value > maxWidth ? maxWidth : value;
                if (value % 2 != 0)
                {
                    value = value - (value % 2);
                }
                SetAttribute("w", value);

                // reference to resize or select
                if (SizeChanged != null)
                {
                    // The new size is read back through the getters, so it reflects the stored
                    // values after clamping.
                    SizeChanged(this, new SizeChangedEventArgs(oldSize, Size));
                }
            }
        }
        public virtual int Height
        {
            get
            {
                if (!Attributes.Contains("h") || int.Parse(Attributes["h"].ToString()) < 8)
                {
                    Attributes["h"] = 8;
                }
                return int.Parse(Attributes["h"].ToString());
            }
            set
            {
                Size oldSize = Size;
                // Width comes from its getter, which never returns less than 8, so this division
                // cannot be by zero; the same holds for Height in the Width setter.
                int maxHeight = MaxAcreage / Width;

                maxHeight = maxHeight > MaxSize.Height ? MaxSize.Height : maxHeight;
                value = value < MinSize.Height ? MinSize.Height : value;
                value = value > maxHeight ? maxHeight : value;
                if (value % 2 != 0)
                {
                    value = value - (value % 2);
                }
                SetAttribute("h", value);

                // reference to resize or select
                if (SizeChanged != null)
                {
                    SizeChanged(this, new SizeChangedEventArgs(oldSize, Size));
                }
            }
        }
        #endregion

        #region event processing

        public event SizeChangedEventHandler SizeChanged;
        /// <summary>
        /// The base returns null for every type and option; Scene.QueryLimit forwards its calls
        /// here.
        /// </summary>
        public virtual object QueryLimit(string type,string option)
        {
            return null;
        }

        
        #endregion
        #region config project settings
        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public string Description()
        {
            return String.Empty;
        }
        #endregion config screen settings

        public string Filename
        {
            get
            {
                // Unlike the other properties, the file name is read through GetCMD2String and not
                // from Attributes.
                return this.GetCMD2String("filename");
            }
            set
            {
                // The rename is skipped when the new name passes the check, so only values failing
                // IsFileNameValid reach the move.
                if (HAppConfig.IsFileNameValid(value))
                {
                    return;
                }
                // file move first
                if (File.Exists(this.Filename))
                {
                    // Moves from the currently stored path to the new value; if no file exists
                    // there, only the stored name changes.
                    File.Move(Filename,value);
                }
                // Name is then derived from Filename as it is read back after this call, not from
                // value directly.
                SendCMD("filename", value);
                // Name changing
                Name = Path.GetFileNameWithoutExtension(Filename);  
                // Keeps the visible tree label the same as Name.
                this.tree_node_.Text = Name;
            }
        }
        public string LastNetCardName
        {
            // Kept under the "last_netcard" attribute key.
            get { return GetAttribute2String("last_netcard"); }
            set { SetAttribute("last_netcard", value); }
        }
    }
}
