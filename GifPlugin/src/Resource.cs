namespace GifPlugin
{
    /// <summary>
    /// 图片资源 (Resource.resx): the plug-in icon "GIF", read through new ResourceManager(typeof(Resource)).
    /// </summary>
    internal class Resource
    {
    }
}
