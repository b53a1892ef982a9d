/*
 * A text area node: its constructor seeds the text, font, colour, effect and timing attributes
 * with defaults, Clone fills a new instance through Copy, and Duration turns those attributes into
 * total play time.
 */
using System.Drawing;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Translation;

namespace TextPlugin
{
    /// <summary>
    /// 文本区域: the text, its font and colour, and the effects each exported page plays with.
    /// </summary>
    class TextNode : Area
    {
        public override string Type
        {
            get { return "Text"; }
        }

        public TextNode()
        {
            Name = LanguageManager.Instance.Tr("TextPlugin", "Text");
            SetAttribute("text", "");
            SetAttribute("font", "宋体");
            SetAttribute("font_size", 12);
            SetAttribute("color", Color.Red.ToArgb());
            // The effect attributes are stored as ints and cast to D3DRenderer.EffectType in
            // Duration.
            SetAttribute("clear_effects", 25);
            SetAttribute("clear_interval", 4);
            SetAttribute("disp_effects", 25);
            SetAttribute("disp_interval", 4);
            SetAttribute("hold_interval", 50);
        }

        public override Node Clone()
        {
            TextNode node = new TextNode();
            Copy(node);
            return node;
        }

        /// <summary>
        /// One page's effect and hold time (0.1 s), times the pages last exported.
        /// </summary>
        public override int Duration()
        {
            Frame frame = GetFramNode();
            if (frame == null)
            {
                // Without a frame there is no content size to time the effects against.
                return 0;
            }
            // Each effect duration is integer-divided by 100 before hold_interval is added: 250
            // and 130 with hold 50 give 2 + 1 + 50 = 53.
            int page = D3DRenderer.GeteffectDuration(frame.ContentSize, (D3DRenderer.EffectType)GetAttribute2Int("clear_effects"), GetAttribute2Int("clear_interval")) / 100
                + D3DRenderer.GeteffectDuration(frame.ContentSize, (D3DRenderer.EffectType)GetAttribute2Int("disp_effects"), GetAttribute2Int("disp_interval")) / 100
                + GetAttribute2Int("hold_interval");
            // Before any export there is no photo_list, so a single page is counted.
            return page * (Lists.ContainsKey("photo_list") ? Lists["photo_list"].Count : 1);
        }
    }
}
