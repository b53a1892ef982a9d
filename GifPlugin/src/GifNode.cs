using System.Drawing;
using Zenrotro;
using Zenrotro.Data;

namespace GifPlugin
{
    /// <summary>
    /// GIF区域: the file and its size, and the display/clear/hold effects of its picture session.
    /// Everything is kept in the node's attributes; times are in ms.
    /// </summary>
    public class GifNode : Area
    {
        private GifRender gifRender_;

        public override string Type
        {
            get { return "Gif"; }
        }

        public string FileName
        {
            get { return GetAttribute2String("FilePath"); }
            set { SetAttribute("FilePath", value); }
        }

        public int PictureWidth
        {
            get { return GetAttribute2Int("PictureWidth"); }
            set { SetAttribute("PictureWidth", value); }
        }

        public int PictureHeight
        {
            get { return GetAttribute2Int("PictureHeight"); }
            set { SetAttribute("PictureHeight", value); }
        }

        public int DispEffectIndex
        {
            get { return GetAttribute2Int("DispEffectIndex"); }
            set { SetAttribute("DispEffectIndex", value); }
        }

        public int ClearEffectIndex
        {
            get { return GetAttribute2Int("ClearEffectIndex"); }
            set { SetAttribute("ClearEffectIndex", value); }
        }

        public int DispIntervalIndex
        {
            get { return GetAttribute2Int("DispIntervalIndex"); }
            set { SetAttribute("DispIntervalIndex", value); }
        }

        public int ClearIntervalIndex
        {
            get { return GetAttribute2Int("ClearIntervalIndex"); }
            set { SetAttribute("ClearIntervalIndex", value); }
        }

        /// <summary>
        /// 停顿时间 (ms)
        /// </summary>
        public int RemainDelay
        {
            get { return GetAttribute2Int("RemainDelay"); }
            set { SetAttribute("RemainDelay", value); }
        }

        /// <summary>
        /// Set while the node is selected in GifClient: its render then ignores the output window's messages.
        /// </summary>
        public bool PreviewModule { get; set; }

        public GifRender GifRender_GR
        {
            get { return gifRender_; }
            set { gifRender_ = value; }
        }

        /// <summary>
        /// Indexed by EffectProcess: display, clear and hold, worked out from the attributes and the
        /// frame's content size each time.
        /// </summary>
        public D3DRenderer.Effect[] Effects
        {
            get
            {
                Frame frame = GetFramNode();
                Size size = frame == null ? Size.Empty : frame.ContentSize;
                D3DRenderer.Effect[] effects = new D3DRenderer.Effect[3];
                effects[0].type = (D3DRenderer.EffectType)DispEffectIndex;
                effects[0].times = D3DRenderer.GeteffectDuration(size, effects[0].type, DispIntervalIndex);
                effects[1].type = (D3DRenderer.EffectType)ClearEffectIndex;
                effects[1].times = D3DRenderer.GeteffectDuration(size, effects[1].type, ClearIntervalIndex);
                effects[2].times = RemainDelay;
                return effects;
            }
        }

        /// <summary>
        /// 特效初始化: a new area shows and clears at random, at speed "1", and holds 5 s.
        /// </summary>
        public void InitEffects()
        {
            DispEffectIndex = (int)D3DRenderer.EffectType.RANDOM;
            ClearEffectIndex = (int)D3DRenderer.EffectType.RANDOM;
            DispIntervalIndex = 4;
            ClearIntervalIndex = 4;
            RemainDelay = 5000;
        }

        public override Node Clone()
        {
            GifNode node = new GifNode();
            base.Copy(node);
            return node;
        }

        /// <summary>
        /// 持续时间, in 0.1 s: display + hold + clear.
        /// </summary>
        public override int Duration()
        {
            D3DRenderer.Effect[] effects = Effects;
            return (effects[0].times + effects[1].times + effects[2].times) / 100;
        }
    }
}
