namespace ClockPlugin
{
    /// <summary>
    /// 图片资源 (Resource1.resx).
    /// </summary>
    internal class Resource1
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ClockPlugin.Resource1", typeof(Resource1).Assembly);
                }
                return resourceMan;
            }
        }

        private static global::System.Drawing.Bitmap Get(string name)
        {
            return (global::System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }

        internal static global::System.Drawing.Bitmap picbutton1 { get { return Get("picbutton1"); } }
        internal static global::System.Drawing.Bitmap picbutton2 { get { return Get("picbutton2"); } }
        internal static global::System.Drawing.Bitmap picbutton3 { get { return Get("picbutton3"); } }
        internal static global::System.Drawing.Bitmap picbutton4 { get { return Get("picbutton4"); } }
        internal static global::System.Drawing.Bitmap picbutton5 { get { return Get("picbutton5"); } }
        internal static global::System.Drawing.Bitmap picbutton6 { get { return Get("picbutton6"); } }
        internal static global::System.Drawing.Bitmap picbutton7 { get { return Get("picbutton7"); } }
        internal static global::System.Drawing.Bitmap picbutton8 { get { return Get("picbutton8"); } }
        internal static global::System.Drawing.Bitmap picbutton9 { get { return Get("picbutton9"); } }
        internal static global::System.Drawing.Bitmap picbutton10 { get { return Get("picbutton10"); } }
        internal static global::System.Drawing.Bitmap picbutton11 { get { return Get("picbutton11"); } }
        internal static global::System.Drawing.Bitmap picbutton12 { get { return Get("picbutton12"); } }
        internal static global::System.Drawing.Bitmap Bacpicbutton1 { get { return Get("Bacpicbutton1"); } }
        internal static global::System.Drawing.Bitmap Bacpicbutton2 { get { return Get("Bacpicbutton2"); } }
        internal static global::System.Drawing.Bitmap Bacpicbutton3 { get { return Get("Bacpicbutton3"); } }
        internal static global::System.Drawing.Bitmap Bacpicbutton4 { get { return Get("Bacpicbutton4"); } }
        internal static global::System.Drawing.Bitmap Bacpicbutton6 { get { return Get("Bacpicbutton6"); } }
        internal static global::System.Drawing.Bitmap Bacpicbutton7 { get { return Get("Bacpicbutton7"); } }
        internal static global::System.Drawing.Bitmap Bacpicbutton10 { get { return Get("Bacpicbutton10"); } }
        internal static global::System.Drawing.Bitmap Bacpicbutton11 { get { return Get("Bacpicbutton11"); } }
        internal static global::System.Drawing.Bitmap Bacpicbutton12 { get { return Get("Bacpicbutton12"); } }
        internal static global::System.Drawing.Bitmap hour { get { return Get("hour"); } }
        internal static global::System.Drawing.Bitmap minute { get { return Get("minute"); } }
        internal static global::System.Drawing.Bitmap second { get { return Get("second"); } }
        internal static global::System.Drawing.Bitmap center { get { return Get("center"); } }
        internal static global::System.Drawing.Bitmap trad_highlights { get { return Get("trad_highlights"); } }
    }
}
