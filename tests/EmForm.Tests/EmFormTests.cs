/*
 * Checks the form and camera library end to end, mostly by driving them through files in the
 * working directory. Writing etLibW.button makes a press readable, and etLibW.unplugged makes
 * initialisation fail. Sent keys show up in keys.log. The constructor points the Logger at
 * TestLog.txt. Dispose clears ReadStop, removes the Run value and deletes every such file.
 * Parallel runs are off because tests share the static ReadStop flag, the Run key, the desktop
 * shortcut and these files.
 */
using emLibDotNet;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EmForm.Tests
{
    public class EmFormTests : IDisposable
    {
        private const string AppName = "JALTETORDentalCamUtil";
        private const string RunLocation = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private readonly string logPath = Path.GetFullPath("TestLog.txt");
        private readonly string shortcutPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), AppName + ".lnk");

        public EmFormTests()
        {
            Logger.SetLogger(logPath);
        }

        public void Dispose()
        {
            EM2585.ReadStop = false;
            // CreateSubKey opens the key, or creates it if it is absent, and false stops
            // DeleteValue from throwing on a missing value.
            Registry.CurrentUser.CreateSubKey(RunLocation).DeleteValue(AppName, false);
            foreach (string file in new[] { logPath, shortcutPath, "keys.log", "etLibW.button", "etLibW.unplugged" })
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The program runs as its own process from a temp working folder while LogFile.txt and
        /// emxunit.dll are read beside the executable. This shows both are found by the
        /// executable's folder, not the working directory.
        /// </summary>
        [Fact]
        public void StartRestoresEmxunitFromItsBackupAndStartsTheCamera()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "EmFormStart")).FullName;
            string exe = typeof(JALTETORDentalCamUtil).Assembly.Location;
            string exeFolder = Path.GetDirectoryName(exe);
            string log = Path.Combine(exeFolder, "LogFile.txt");
            File.WriteAllText(Path.Combine(exeFolder, "emxunit.dll.bkup"), "backup");

            try
            {
                using (Process program = Process.Start(new ProcessStartInfo(exe) { WorkingDirectory = folder, UseShellExecute = false }))
                {
                    // WaitFor returns silently after ten seconds, so a timeout surfaces as the
                    // asserts below failing.
                    WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("^Device success ^"));
                    program.Kill();
                }
                Assert.Contains("Starting Program", File.ReadAllText(log));
                Assert.Equal("backup", File.ReadAllText(Path.Combine(exeFolder, "emxunit.dll")));
            }
            finally
            {
                Directory.Delete(folder, true);
                File.Delete(log);
                File.Delete(Path.Combine(exeFolder, "emxunit.dll"));
                File.Delete(Path.Combine(exeFolder, "emxunit.dll.bkup"));
            }
        }

        [Fact]
        public void PressReadByTheWindowTimerSendsSpaceDownAndUp()
        {
            // Show raises Load, which starts the timer; ticks only run while WaitFor pumps
            // messages.
            using (var window = new JALTETORDentalCamUtil())
            {
                window.Show();
                File.WriteAllText("etLibW.button", "1");

                WaitFor(() => File.Exists("keys.log"));
                // 32 is VK_SPACE (0x20).
                Assert.Equal(new[] { "32 down", "32 up" }, File.ReadAllLines("keys.log"));
            }
        }

        [Fact]
        public void ReadStopReturnsZeroAndLeavesThePressUnread()
        {
            File.WriteAllText("etLibW.button", "1");

            // While ReadStop is set, the read returns 0 and the file stays, so the press is kept
            // for later. Once it is cleared, the read returns 1 and deletes the file, so each
            // press is read once.
            EM2585.ReadStop = true;
            Assert.Equal(0, EM2585.IsButtonPressed());
            Assert.True(File.Exists("etLibW.button"));

            EM2585.ReadStop = false;
            Assert.Equal(1, EM2585.IsButtonPressed());
            Assert.False(File.Exists("etLibW.button"));
        }

        [Fact]
        public void UnplugAndPlugMessagesStopReadsAndStartTheCameraAgain()
        {
            // No device is plugged in: MessageWindow feeds WndProc a WM_DEVICECHANGE it builds
            // itself.
            using (var window = new MessageWindow())
            {
                window.Send(UsbNotification.DBT_DEVICEREMOVECOMPLETE);
                Assert.True(EM2585.ReadStop);

                window.Send(UsbNotification.DBT_DEVICEARRIVAL);
                Assert.False(EM2585.ReadStop);
                Assert.Contains("^Device success ^", File.ReadAllText(logPath));
            }
        }

        [Fact]
        public void InitializeWithNoCameraLogsDeviceFailed()
        {
            // The file's presence alone makes Initialize fail.
            File.WriteAllText("etLibW.unplugged", string.Empty);

            EM2585.Initialize();

            string log = File.ReadAllText(logPath);
            Assert.Contains("^Device failed ^", log);
            Assert.DoesNotContain("^Device success ^", log);
        }

        [Fact]
        public void LoggerAppendsUntilTheLogReachesThreeMegabytes()
        {
            // 3 × 1024 × 1024 − 1 = 3,145,727 bytes. The first Log appends and takes the file past
            // 3,145,728. The second Log finds it over the limit and starts afresh, so only one
            // line ending in a tab and "second" remains.
            File.WriteAllText(logPath, new string('x', 3 * 1024 * 1024 - 1));

            Logger.Log("first");
            Assert.True(new FileInfo(logPath).Length > 3 * 1024 * 1024);

            Logger.Log("second");
            string[] lines = File.ReadAllLines(logPath);
            Assert.Single(lines);
            Assert.EndsWith("\tsecond", lines[0]);
        }

        [Fact]
        public void TickingAndUntickingTheBoxTurnsStartAtLogonOnAndOff()
        {
            using (var window = new JALTETORDentalCamUtil())
            {
                window.Show();
                CheckBox startWithWindows = window.Controls.OfType<CheckBox>().Single();
                // Unticked because Dispose removes any Run value left by an earlier test.
                Assert.False(startWithWindows.Checked);

                startWithWindows.Checked = true;
                Assert.True(Util.IsAutoStartEnabled(AppName, Application.ExecutablePath));

                startWithWindows.Checked = false;
                Assert.False(Util.IsAutoStartEnabled(AppName, Application.ExecutablePath));
            }
        }

        [Fact]
        public void RunValueOfAnotherPathLeavesTheBoxUntickedOnLoad()
        {
            // A Run value for exe path + ".other" does not count as autostart for this exe.
            Util.SetAutoStart(AppName, Application.ExecutablePath + ".other");

            using (var window = new JALTETORDentalCamUtil())
            {
                window.Show();
                Assert.False(window.Controls.OfType<CheckBox>().Single().Checked);
            }
        }

        [Fact]
        public void LoadMakesTheDesktopShortcutOnceWithTheExeAsTarget()
        {
            // Deleting first makes the first window create the shortcut. The second window then
            // finds "kept" and leaves it alone.
            File.Delete(shortcutPath);
            using (var window = new JALTETORDentalCamUtil())
            {
                window.Show();
            }
            // The saved shortcut's first line holds its target path.
            Assert.Equal(Application.ExecutablePath, File.ReadAllLines(shortcutPath)[0]);

            File.WriteAllText(shortcutPath, "kept");
            using (var window = new JALTETORDentalCamUtil())
            {
                window.Show();
            }
            Assert.Equal("kept", File.ReadAllText(shortcutPath));
        }

        /// <summary>
        /// Polls every 10 ms for up to ten seconds, pumping the message loop so timers and window
        /// messages run between checks.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The subclass exists only to reach the protected WndProc.
        /// </summary>
        private class MessageWindow : JALTETORDentalCamUtil
        {
            public void Send(int deviceEvent)
            {
                // The event type goes in WParam, where WndProc's switch reads it; LParam is unused
                // there.
                Message message = Message.Create(Handle, UsbNotification.WM_DEVICECHANGE, (IntPtr)deviceEvent, IntPtr.Zero);
                WndProc(ref message);
            }
        }
    }
}
