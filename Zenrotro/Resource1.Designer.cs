namespace Zenrotro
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
                    resourceMan = new global::System.Resources.ResourceManager("Zenrotro.Resource1", typeof(Resource1).Assembly);
                }
                return resourceMan;
            }
        }

        private static global::System.Drawing.Bitmap Get(string name)
        {
            return (global::System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }

        internal static global::System.Drawing.Bitmap black { get { return Get("black"); } }
        internal static global::System.Drawing.Bitmap red { get { return Get("red"); } }
        internal static global::System.Drawing.Bitmap green { get { return Get("green"); } }
        internal static global::System.Drawing.Bitmap blue { get { return Get("blue"); } }
        internal static global::System.Drawing.Bitmap _1 { get { return Get("_1"); } }
    }
}
