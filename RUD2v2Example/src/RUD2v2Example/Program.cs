/*
 * Starts the Windows Forms application on an STA thread with visual styles and GDI+ text rendering
 * by default, and runs Form1 until it closes.
 */
using System;
using System.Windows.Forms;

namespace RUD2v2Example
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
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
