/*
 * Runs the Windows Forms app as a single instance: a named system mutex is tried without waiting,
 * only the process that gets it shows the Main form, and any later launch just warns and exits.
 */
using System;
using System.Windows.Forms;



namespace TaldaRia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            using (System.Threading.Mutex mutex = new System.Threading.Mutex(false, "singleton.example SingletonApp"))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // A zero timeout makes this a non-blocking check; a second copy fails at once
                // instead of waiting for the first to close.
                if (mutex.WaitOne(TimeSpan.Zero))
                {
                    Application.Run(new Main());
                    mutex.ReleaseMutex();
                }
                else
                {
                    MessageBox.Show("Application is already running.", "Blue Bird", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
    }
}
