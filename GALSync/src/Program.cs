/*
 * Starts the Windows Forms front end and runs FrmGALsync as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace GALSync
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmGALsync());
        }
    }
}
