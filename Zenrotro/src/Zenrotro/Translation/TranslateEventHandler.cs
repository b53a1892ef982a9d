/*
 * Declares the delegate signature for handlers of translation events that receive
 * TranslateEventArgs.
 */
using System.Windows.Forms;

namespace Zenrotro.Translation
{
    public delegate void TranslateEventHandler(object sender, TranslateEventArgs e);
}
