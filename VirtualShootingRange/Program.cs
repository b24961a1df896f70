/*
 * Entry point that runs the main form and shows any exception escaping the message loop in a
 * message box.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using AlraDor;

namespace VirtualShootingRange
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
