/*
 * Program entry point: opens a frmMouseWrite window modally on a single-threaded apartment thread
 * and returns when the user closes it.
 */
using System;
using System.Windows.Forms;

namespace GUI
{
    public class MouseTyperStartClass
    {
        public MouseTyperStartClass()
        {
        }
        [System.STAThreadAttribute()]
        private static void Main()
        {
            AdoAction.frmMouseWrite fx;
            fx = new AdoAction.frmMouseWrite();
            fx.ShowDialog();
            fx = null;
        }
    }


}
