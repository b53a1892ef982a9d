using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Translation;

namespace TabelEdit
{
    /// <summary>
    /// 表格区域: the table lives in the file tabelFilePath (.htb, edited in TabelMainForm); its
    /// page images are listed in TabelImage_list and played with the effects below.
    /// </summary>
    class TabelNode : Area
    {
        public override string Type
        {
            get { return "Table"; }
        }

        public TabelNode()
        {
            Name = LanguageManager.Instance.Tr("TabelPlugin", "Table");
            SetAttribute("tabelFilePath", "");
            SetAttribute("clear_effects", 25);
            SetAttribute("clear_interval", 4);
            SetAttribute("disp_effects", 25);
            SetAttribute("disp_interval", 4);
            SetAttribute("hold_interval", 50);
        }

        public override Node Clone()
        {
            TabelNode node = new TabelNode();
            Copy(node);
            return node;
        }

        /// <summary>
        /// One page's effects and hold time (0.1 s), times the pages last exported.
        /// </summary>
        public override int Duration()
        {
            Frame frame = GetFramNode();
            if (frame == null || !Lists.ContainsKey("TabelImage_list"))
            {
                return 0;
            }
            int page = D3DRenderer.GeteffectDuration(frame.ContentSize, (D3DRenderer.EffectType)GetAttribute2Int("clear_effects"), GetAttribute2Int("clear_interval")) / 100
                + D3DRenderer.GeteffectDuration(frame.ContentSize, (D3DRenderer.EffectType)GetAttribute2Int("disp_effects"), GetAttribute2Int("disp_interval")) / 100
                + GetAttribute2Int("hold_interval");
            return page * Lists["TabelImage_list"].Count;
        }
    }
}
