/*
 * Enables visual styles, then runs FormClient's message loop on an STA thread until the window
 * closes.
 */
using System;
using System.Windows.Forms;

namespace GUICliente
{
    static class Program
    {

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormClient());
        }
    }
}
