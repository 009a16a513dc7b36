/*
 * Starts the program and runs MainForm's message loop until that form closes.
 */
using System;
using System.Windows.Forms;

namespace SmileBook
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for the clipboard, drag-and-drop and
        /// common dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
