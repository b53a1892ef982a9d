namespace CalculateTimePlugin
{
    /// <summary>
    /// 图片资源 (Resource1.resx), read through ResourceManager(typeof(Resource1)).
    /// </summary>
    class Resource1
    {
    }
}
