/*
 * Turns on visual styles and GDI text rendering, then runs the main search form's message loop on
 * the STA thread until the form closes.
 */
using System;
using System.Windows.Forms;

namespace CM3D2ろだ一括検索
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
