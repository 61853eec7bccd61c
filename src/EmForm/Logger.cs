/*
 * Appends timestamped lines to the one file set by SetLogger, deleting that file once it passes
 * the size limit so that the next append starts it again.
 */
namespace EmForm
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public static class Logger
    {
        private static string FilePath { get; set; }
        public static void SetLogger(string Path)
        {
            FilePath = Path;
        }

        public static void Log(string message)
        {
            FileInfo file = new FileInfo(FilePath);
            if (!file.Exists)
            {
                File.CreateText(FilePath).Dispose();
                file = new FileInfo(FilePath);
            }
            // Integer division gives whole megabytes, so 2.9 MB gives 2 and is kept while 3 MB
            // gives 3 and is deleted.
            long size = file.Length / 1024 / 1024;

            if (size > 2)
            {
                file.Delete();
            }
            File.AppendAllText(FilePath, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + ":\t" + message + Environment.NewLine);
        }


    }
}
