/*
 * Starts the application on an STA thread, turning on visual styles and GDI text rendering before
 * FormMain's message loop runs until it closes.
 */
using System;
using System.Windows.Forms;

namespace FileRenamerSpecific
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
