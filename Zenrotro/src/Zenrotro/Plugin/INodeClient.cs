/*
 * Exposes a Form client, with Init taking a Node and a separate Finish call.
 */
using Zenrotro.Data;
using System.Windows.Forms;

namespace Zenrotro.Plugin
{
    public interface INodeClient
    {
        Form Client { get; }
        void Init(Node node);
        void Finish();
    }
}
