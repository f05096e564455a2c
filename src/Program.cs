/*
 * Starts the Description form on an STA thread, taking an optional folder for its save dialog.
 */
using System;
using System.Windows.Forms;

namespace DescriptionInterface
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0) {
                // Forward slashes become backslashes, matching Windows path separators.
                Description.chemin = args[0].Replace("/", @"\");
            } 
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Description());
        }
    }
}
