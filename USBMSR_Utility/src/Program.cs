/*
 * Starts the Windows Forms app: enables visual styles and GDI+ text rendering, then runs FormMJR
 * until that window closes.
 */
using System;
using System.Windows.Forms;

namespace USBMSR_Utility
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMJR());
        }
    }
}
