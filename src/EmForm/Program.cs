/*
 * Runs a single-instance Windows Forms app. A named mutex turns away a second copy. Logging then
 * goes to a file beside the executable, and handlers for exceptions and exit are hooked up. A
 * missing emxunit.dll is restored from its backup copy, and the main form runs until closed. On
 * exit, USB device notifications are unregistered, and the mutex stays referenced until Run
 * returns.
 */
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
            bool createdNew;
            // createdNew comes back false when a mutex of this name already exists, which means
            // another instance holds it.
            Mutex instanceMutex = new Mutex(true, @"JALTETORDentalCamUtil", out createdNew);

            if (!createdNew)
            {
                MessageBox.Show("Application is already running.");
                return;
            }

            // The log path comes from the assembly location, so the file sits beside the exe
            // whatever the working directory.
            Logger.SetLogger(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "LogFile.txt");
            // These blank lines and the banner mark where this run starts in the log.
            Logger.Log(string.Empty);
            Logger.Log(string.Empty);
            Logger.Log(string.Empty);
            Logger.Log("------------------------ Starting Program ---------------------");

            // Hooked before the form is built, so failures during startup are also logged.
            AppDomain.CurrentDomain.UnhandledException += currentDomain_UnhandledException;
            Application.ApplicationExit += Application_ApplicationExit;
            // UI-thread exceptions routed here are only logged, so the form keeps running
            // afterwards.
            Application.ThreadException += Application_ThreadException;

            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!File.Exists(Path.Combine(folder, "emxunit.dll")))
            {
                try
                {
                    // The names resolve against the exe's folder, whatever the working directory
                    // (at logon it is not the install folder). Any copy failure is swallowed and
                    // startup continues.
                    File.Copy(Path.Combine(folder, "emxunit.dll.bkup"), Path.Combine(folder, "emxunit.dll"));
                }
                catch (Exception)
                {
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new JALTETORDentalCamUtil());

            // Keeps the mutex reachable while Run blocks, so it cannot be collected and released
            // early, which would let a second instance start.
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
            Logger.Log(" >>> currentDomain_UnhandledException");
            Logger.Log(e.ExceptionObject.ToString());

            // Ends the process with a failure exit code after logging.
            Environment.Exit(1);
        }
    }
}
