/*
 * Starts the camera library, registers the window for USB plug and unplug messages and starts the
 * button-polling timer, which the designer sets to 100 ms. On load, the check box is set from the
 * current autostart state, and a desktop shortcut is made if none exists. Each timer tick that
 * reads a press sends one Space keystroke. WndProc pauses button reads while the device is
 * unplugged and starts the camera again when it returns. Ticking or unticking the box turns start
 * at logon on or off.
 */
using emLibDotNet;
using IWshRuntimeLibrary;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EmForm
{
    public partial class JALTETORDentalCamUtil : Form
    {
        /// <summary>
        /// The program's own name, as the single-instance mutex spells it: the Run value's and the shortcut's name.
        /// </summary>
        private const string AppName = "JALTETORDentalCamUtil";
        private const byte VK_SPACE = 0x20;
        private const uint KEYEVENTF_KEYUP = 0x0002;

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        public JALTETORDentalCamUtil()
        {
            InitializeComponent();
        }

        private void JALTETORDentalCamUtil_Load(object sender, EventArgs e)
        {
            EM2585.Initialize();
            UsbNotification.RegisterUsbDeviceNotification(Handle);

            buttonTimer.Start();

            // The box ticks only when Util reports autostart for this executable path. Setting it
            // to true raises CheckedChanged, which writes the same Run value again.
            startWithWindowsCheckBox.Checked = Util.IsAutoStartEnabled(AppName, Application.ExecutablePath);
            CreateDesktopShortcut();
        }

        private void startWithWindowsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (startWithWindowsCheckBox.Checked)
            {
                Util.SetAutoStart(AppName, Application.ExecutablePath);
            }
            else if (Util.IsAutoStartEnabled(AppName, Application.ExecutablePath))
            {
                Util.UnSetAutoStart(AppName);
            }
        }

        /// <summary>
        /// Runs only once per shortcut path: an existing file of that name is kept whatever its
        /// content.
        /// </summary>
        private static void CreateDesktopShortcut()
        {
            string shortcutPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), AppName + ".lnk");
            if (File.Exists(shortcutPath))
            {
                return;
            }

            WshShell shell = new WshShell();
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(shortcutPath);
            shortcut.Description = "JALTETOR Dental Cam Util";
            shortcut.IconLocation = Application.ExecutablePath;
            shortcut.TargetPath = Application.ExecutablePath;
            shortcut.Save();
        }

        /// <summary>
        /// A press of the camera's capture button (a read of 1) sends Space, the capture key, to the active program.
        /// </summary>
        private void buttonTimer_Tick(object sender, EventArgs e)
        {
            if (EM2585.IsButtonPressed() == 1)
            {
                // Key down and then key up, with scan code 0, so one press yields exactly one
                // Space.
                keybd_event(VK_SPACE, 0, 0, UIntPtr.Zero);
                keybd_event(VK_SPACE, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == UsbNotification.WM_DEVICECHANGE)
            {
                // WParam carries the device event type; any other event type falls through
                // unhandled.
                switch (m.WParam.ToInt32())
                {
                    case UsbNotification.DBT_DEVICEREMOVECOMPLETE:
                        EM2585.ReadStop = true;
                        break;
                    case UsbNotification.DBT_DEVICEARRIVAL:
                        // Initialize runs before ReadStop is cleared, so reads resume only after
                        // the camera is set up again.
                        EM2585.Initialize();
                        EM2585.ReadStop = false;
                        break;
                }
            }

            // Every message, device ones included, still reaches the form's default handling.
            base.WndProc(ref m);
        }
    }
}
