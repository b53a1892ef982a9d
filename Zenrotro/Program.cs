using System;
using System.Windows.Forms;

namespace Zenrotro
{
    static class Program
    {
        /// <summary>
        /// 程序入口: the main window is the RvMain singleton that the other windows refer to.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(RvMain.Instance);
        }
    }
}
