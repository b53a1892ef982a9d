/*
 * Declares the delegate signature for handlers of rectangle-change events.
 */
namespace Zenrotro.Data
{
    public delegate void RectangleChangedEventHandler(object sender, RectangleChangedEventArgs e);
}
