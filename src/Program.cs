using System;
using System.Windows.Forms;

namespace DBMeasure
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // The MainForm singleton is the main window, so closing it ends the message loop and
            // the program.
            Application.Run(MainForm.Instance());
        }
    }
}
