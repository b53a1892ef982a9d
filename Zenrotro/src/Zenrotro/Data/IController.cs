/*
 * Exposes a size with a change event, limit queries keyed by type and option, a description and an
 * icon.
 */
using System.Drawing;

namespace Zenrotro.Data
{
    public interface IController
    {
        Size Size { get;}
        event SizeChangedEventHandler SizeChanged;
        object QueryLimit(string type,string option);
        string Description();
        Image Icon { get;}

    }
}
