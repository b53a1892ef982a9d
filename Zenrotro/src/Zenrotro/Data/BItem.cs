/*
 * Declares the handler signature for alpha-change events.
 */
using System.Xml.Serialization;

namespace Zenrotro.Data
{
    public delegate void AlphaChangedEventHandler(object sender, AlphaChangedEventArgs e);
} 
