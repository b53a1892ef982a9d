/*
 * Declares the delegate signature for handlers of size-change events.
 */
namespace Zenrotro.Data
{
    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

}
