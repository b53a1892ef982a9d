/*
 * Declares a handler delegate and an empty EventArgs subclass for area render completion events.
 */
namespace Zenrotro.Plugin
{
    public delegate void AreaRenderFinishEventHandler(object sender, AreaRenderFinishEventArgs e);
}
namespace Zenrotro.Plugin
{
    public class AreaRenderFinishEventArgs : System.EventArgs
    {
    }
}
