/*
 * Entry point that shows the frmDialupMonitor form and ends the program when that form is closed.
 */
using System;
using System.Windows.Forms;

namespace GUI
{
    public class StartClass
    {
        public StartClass()
        {
        }
        [System.STAThreadAttribute()]
        private static void Main()
        {
            AdoAction.frmDialupMonitor fx;
            fx = new AdoAction.frmDialupMonitor();
            // ShowDialog runs its own modal message loop and blocks until the form closes, so no
            // Application.Run call is needed.
            fx.ShowDialog();
            fx = null;
        }
    }


}
