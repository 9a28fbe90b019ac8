/*
 * Starts the Windows Forms application, opening Form2 on the path in the second argument when the
 * first argument matches a fixed key, and Form1 otherwise.
 */
using System;
using System.Windows.Forms;

namespace EXLS2TripleS
{
    static class Program
    {
        /// <summary>
        /// Punkt wejścia głównego dla aplikacji.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                string auth = args[0];
                // A wrong key throws the same exception as a missing argument, so both fall
                // through to Form1. Any other exception ends the program silently.
                if (!auth.Equals("<LAUNCH_KEY>"))
                    throw new IndexOutOfRangeException();
                string path = args[1];
                Application.Run(new Form2(path));
            }
            catch (IndexOutOfRangeException)
            {
                Application.Run(new Form1());
            }
            catch (Exception) { }
        }
    }
}
