namespace ImportOffice
{
    /// <summary>
    /// 图片资源 (Resource1.resx): the plugin reads "office" through a ResourceManager on this type.
    /// </summary>
    class Resource1
    {
    }
}
