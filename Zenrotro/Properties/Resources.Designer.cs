namespace Zenrotro.Properties
{
    /// <summary>
    /// 图片资源 (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Zenrotro.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        private static global::System.Drawing.Bitmap Get(string name)
        {
            return (global::System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }

        internal static global::System.Drawing.Bitmap publicity { get { return Get("publicity"); } }
        internal static global::System.Drawing.Bitmap play { get { return Get("play"); } }
        internal static global::System.Drawing.Bitmap pause { get { return Get("pause"); } }
        internal static global::System.Drawing.Bitmap stop { get { return Get("stop"); } }
        internal static global::System.Drawing.Bitmap screen_new { get { return Get("screen_new"); } }
        internal static global::System.Drawing.Bitmap open { get { return Get("open"); } }
        internal static global::System.Drawing.Bitmap save { get { return Get("save"); } }
        internal static global::System.Drawing.Bitmap saveas { get { return Get("saveas"); } }
        internal static global::System.Drawing.Bitmap exit { get { return Get("exit"); } }
        internal static global::System.Drawing.Bitmap close { get { return Get("close"); } }
        internal static global::System.Drawing.Bitmap screen_setting { get { return Get("screen_setting"); } }
        internal static global::System.Drawing.Bitmap system_setting { get { return Get("system_setting"); } }
        internal static global::System.Drawing.Bitmap delete { get { return Get("delete"); } }
        internal static global::System.Drawing.Bitmap copy { get { return Get("copy"); } }
        internal static global::System.Drawing.Bitmap paste { get { return Get("paste"); } }
        internal static global::System.Drawing.Bitmap up { get { return Get("up"); } }
        internal static global::System.Drawing.Bitmap down { get { return Get("down"); } }
        internal static global::System.Drawing.Bitmap send { get { return Get("send"); } }
        internal static global::System.Drawing.Bitmap color { get { return Get("color"); } }
        internal static global::System.Drawing.Bitmap HeightEqual { get { return Get("HeightEqual"); } }
        internal static global::System.Drawing.Bitmap HeightNotEqual { get { return Get("HeightNotEqual"); } }
        internal static global::System.Drawing.Bitmap WidthEqual { get { return Get("WidthEqual"); } }
        internal static global::System.Drawing.Bitmap WidthNotEqual { get { return Get("WidthNotEqual"); } }
        internal static global::System.Drawing.Bitmap TL2R { get { return Get("TL2R"); } }
        internal static global::System.Drawing.Bitmap TR2D { get { return Get("TR2D"); } }
        internal static global::System.Drawing.Bitmap TR2L { get { return Get("TR2L"); } }
        internal static global::System.Drawing.Bitmap TL2D { get { return Get("TL2D"); } }
        internal static global::System.Drawing.Bitmap RD2U { get { return Get("RD2U"); } }
        internal static global::System.Drawing.Bitmap BR2L { get { return Get("BR2L"); } }
        internal static global::System.Drawing.Bitmap BL2R { get { return Get("BL2R"); } }
        internal static global::System.Drawing.Bitmap LB2U { get { return Get("LB2U"); } }
    }
}
