namespace FramePlugin
{
    /// <summary>
    /// 图片资源 (Resource.resx).
    /// </summary>
    internal class Resource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("FramePlugin.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap icon { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon"); } }
    }
}
