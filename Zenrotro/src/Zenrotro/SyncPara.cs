/*
 * Holds one public unsigned brightness field, which the constructor sets to 1.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using Zenrotro;
using Zenrotro.Data;

namespace Zenrotro
{
    public class SyncPara
    {
        public uint brightness;

        public SyncPara()
        {
            brightness = 1;
        }
    };
}
