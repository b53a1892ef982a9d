using System;
using System.Windows.Forms;

namespace Zenrotro
{
    static class Program
    {
        /// <summary>
        /// 固件升级工具入口: a program of its own, so no Communications runs beside Form1.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
