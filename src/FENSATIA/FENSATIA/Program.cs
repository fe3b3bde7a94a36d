/*
 * Starts the program and runs the Import form until it closes.
 */
using System;
using System.Windows.Forms;

namespace FENSATIA
{
    static class Program
    {
        /// <summary>
        /// Windows Forms and its dialogs need a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new Import());
        }
    }
}
