/*
 * A photo area node with default clear, display and hold settings. Its duration is one picture's
 * clear effect plus its display effect plus its hold time, sized by the frame's content, times the
 * number of photos in the list.
 */
using System;
using System.Drawing;
using Zenrotro.Data;
using Zenrotro.Translation;
using Zenrotro;

namespace PhotoPlugin
{
    class PhotoNode:Area
    {
        public override string Type
        {
            get
            {
                return "Photo";
            }
        }

        /// <summary>
        /// These attribute defaults are the values Duration reads; Clone starts from them before
        /// base.Copy runs.
        /// </summary>
        public PhotoNode()
            : base()
        {
            this.Name = LanguageManager.Instance.Tr("PhotoPlugin","Picture");
            this.SetAttribute("clear_effects", 25);
            this.SetAttribute("clear_interval", 4);
            this.SetAttribute("disp_effects", 25);
            this.SetAttribute("disp_interval", 4);
            this.SetAttribute("hold_interval", 50);
        }

        public override Node Clone()
        {
            PhotoNode node = new PhotoNode();
            base.Copy(node);
            return node;
        }

        public override int Duration()
        {
            // Stays 0 when no frame node is found.
            int duration = 0;
            Size size;
            Frame frame = this.GetFramNode();
            if (frame != null)
            {
                size = frame.ContentSize;
                // Each effect duration is integer-divided by 100. For example, 400 and 400 with a
                // hold of 50 give 4+4+50=58, and three photos give 174.
                duration = D3DRenderer.GeteffectDuration(size,
                    (D3DRenderer.EffectType)GetAttribute2Int("clear_effects"),
                    GetAttribute2Int("clear_interval"))/100;
                duration += D3DRenderer.GeteffectDuration(size,
                    (D3DRenderer.EffectType)GetAttribute2Int("disp_effects"),
                    GetAttribute2Int("disp_interval"))/100;
                duration += GetAttribute2Int("hold_interval");
                // that is one picture's time: every picture of the list plays it
                duration *= Lists.ContainsKey("photo_list") ? Lists["photo_list"].Count : 1;
            }
            return duration;
        }

        /// <summary>
        /// Empty override, so a frame height change does nothing here.
        /// </summary>
        public override void FramHeightChange()
        {
        }
    }
}
