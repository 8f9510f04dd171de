using System;
using System.Windows.Forms;
using System.Threading;
using DMSoft;

namespace IMGManager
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
            Application.SetCompatibleTextRenderingDefault(false);
            Mutex Guardian;
            bool ownsGuardian = false;
            try
            {
                // Opening succeeds only if another instance created the mutex, which means the
                // tool is already running.
                Guardian = Mutex.OpenExisting("IMG MANAGER");
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                Guardian = null;
            }
            // Owns the mutex for the whole run, so later launches see it and stop. A launch that
            // created it just after another one's check does not own it, and stops as well.
            if (Guardian == null)
                Guardian = new Mutex(true, "IMG MANAGER", out ownsGuardian);

            if (ownsGuardian)
            {
                SkinCrafter.Init();
                Application.Run(new Main());
                SkinCrafter.Terminate();
                // Keeps the mutex reachable until the window closes, so collection cannot release
                // it early.
                GC.KeepAlive(Guardian);
                Guardian.ReleaseMutex();
            }
            else
            {
                // Closes this process's handle to the other instance's mutex.
                Guardian.Close();
                MessageBox.Show("IMG Manager is already running.");
                Application.Exit();
            }

        }
    }
}
