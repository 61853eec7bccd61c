using emLibDotNet;
using System;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace EmForm
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool mutex;
            Mutex instanceMutex = new Mutex(true, @"JALTETORDentalCamUtil", out mutex);

            // False means another process already owns the named mutex.
            if (!mutex)
            {
                MessageBox.Show("Application is already running.");
                return;
            }

            Logger.SetLogger(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "LogFile.txt");
            Logger.Log(string.Empty);
            Logger.Log(string.Empty);
            Logger.Log(string.Empty);
            Logger.Log("------------------------ Starting Program ---------------------");

            AppDomain.CurrentDomain.UnhandledException += currentDomain_UnhandledException;
            Application.ApplicationExit += Application_ApplicationExit;
            Application.ThreadException += Application_ThreadException;

            if (!File.Exists("emxunit.dll"))
            {
                try
                {
                    // The relative names resolve against the current working directory. Any copy
                    // failure is swallowed and startup continues.
                    File.Copy("emxunit.dll.bkup", "emxunit.dll");
                }
                catch (Exception)
                {
                }
            }

            // Both calls must run before any window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new JALTETORDentalCamUtil());

            // Keeps the mutex reachable until the window closes; otherwise it could be collected
            // early, releasing ownership and letting a second instance start.
            GC.KeepAlive(instanceMutex);
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.Log(" >>> Application_ThreadException");
            Logger.Log(e.Exception.ToString());
        }

        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            UsbNotification.UnregisterUsbDeviceNotification();
            Logger.Log("------------------------ Exit Program ---------------------");
        }

        static void currentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Logger.Log(" >>> Application_ThreadException");

            // Ends the process with exit code 0 after logging.
            Environment.Exit(0);
        }
    }
}
