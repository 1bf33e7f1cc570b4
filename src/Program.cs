/*
 * Starts the sales-return form as the main window, on the single-threaded apartment thread that
 * WinForms needs.
 */
using System;
namespace OEUPDTSRT_IXDEFEN
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new OEUpdtSRT());
        }
    }
}
