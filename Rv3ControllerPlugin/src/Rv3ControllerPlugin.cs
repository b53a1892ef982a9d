using System.Drawing;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace Rv3ControllerPlugin
{
    /// <summary>
    /// 屏幕插件: the controller that File > New creates; Type is the key written into .rv3 files.
    /// </summary>
    public class Rv3ControllerPlugin : NodePlugin
    {
        public override string Type
        {
            get { return "Rv3"; }
        }

        public override Category Category
        {
            get { return Category.Controller; }
        }

        public override string Text
        {
            get { return LanguageManager.Instance.Tr("Rv3ControllerPlugin", "Rv3 Controller"); }
        }

        public override Image Icon
        {
            get { return Resource.icon; }
        }

        public override INodeClient NodeClient
        {
            get { return Rv3ControllerClient.Instance; }
        }

        public override Node Create()
        {
            return new Rv3Controller();
        }
    }

    /// <summary>
    /// 屏幕节点: its size is limited by what one card can drive.
    /// </summary>
    class Rv3Controller : Controller
    {
        public override string Type
        {
            get { return "Rv3"; }
        }

        public override int MaxAcreage
        {
            get { return MaxSize.Width * MaxSize.Height; }
        }

        public override Size MaxSize
        {
            get { return HAppConfig.MaxCardSize(); }
        }

        public override Node Clone()
        {
            Rv3Controller node = new Rv3Controller();
            Copy(node);
            return node;
        }
    }
}
