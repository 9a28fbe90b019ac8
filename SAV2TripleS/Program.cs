using System;
using System.Windows.Forms;

namespace SAV2TripleS
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            try
            {
                // Form2 opens only when the first argument equals this fixed token and a second
                // argument, the file path, follows. A missing argument, a wrong token, or the
                // token alone all end in Form1.
                string str = args[0];// if this throws an exception, the user manually opened the program
                
                if (!str.Equals("Q@45%øøÅ"))
                    throw new IndexOutOfRangeException();
                
                string arg1 = args[1];
                Application.Run(new Form2(arg1));
            }
            catch (IndexOutOfRangeException)
            {
                Application.Run(new Form1());
            }
            catch (Exception)
            {
            }
        }
    }
}
