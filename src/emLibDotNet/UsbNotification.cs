/*
 * Asks Windows to send a window WM_DEVICECHANGE messages for devices of the USB device interface
 * class. Registering builds a filter structure, copies it into unmanaged memory, passes it to
 * RegisterDeviceNotification and then frees it. The handle that comes back is kept in a static
 * field, and unregistering uses that handle. A second registration overwrites it, so only the
 * latest registration can be undone.
 */
namespace emLibDotNet
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Registers a window for the USB device-interface notifications that Windows sends as WM_DEVICECHANGE.
    /// </summary>
    public static class UsbNotification
    {
        public const int WM_DEVICECHANGE = 0x0219;
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        private const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        private static readonly Guid GUID_DEVINTERFACE_USB_DEVICE = new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED");
        private static IntPtr notificationHandle;

        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            /// <summary>
            /// Placeholder for the variable-length device name; Marshal.SizeOf counts it, so
            /// dbcc_size covers the whole structure.
            /// </summary>
            public short dbcc_name;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr RegisterDeviceNotification(IntPtr recipient, IntPtr notificationFilter, int flags);

        [DllImport("user32.dll")]
        private static extern bool UnregisterDeviceNotification(IntPtr handle);

        public static void RegisterUsbDeviceNotification(IntPtr windowHandle)
        {
            DEV_BROADCAST_DEVICEINTERFACE filter = new DEV_BROADCAST_DEVICEINTERFACE
            {
                dbcc_size = Marshal.SizeOf(typeof(DEV_BROADCAST_DEVICEINTERFACE)),
                dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE,
                dbcc_classguid = GUID_DEVINTERFACE_USB_DEVICE
            };

            IntPtr buffer = Marshal.AllocHGlobal(filter.dbcc_size);
            Marshal.StructureToPtr(filter, buffer, false);
            // Flags 0 means the recipient is a window handle, so notices arrive as window
            // messages.
            notificationHandle = RegisterDeviceNotification(windowHandle, buffer, 0);
            // Freed once the call returns; later unregistering needs only the returned handle, not
            // this buffer.
            Marshal.FreeHGlobal(buffer);
        }

        public static void UnregisterUsbDeviceNotification()
        {
            UnregisterDeviceNotification(notificationHandle);
        }
    }
}
