/*
 * Drives a native device through three cdecl exports of etLibW.dll: Initialize releases any
 * earlier session and then initializes it, and IsButtonPressed polls the device for a reading.
 * Setting ReadStop makes polling return 0 without calling the device. Every step writes through
 * Logger, so Logger.SetLogger must be called before either method runs.
 */
namespace EmForm
{
    using System;
    using System.Runtime.InteropServices;

    public class EM2585
    {
        public static bool Initialized = false;
        public EM2585()
        {
        }

        [DllImport(@"etLibW.dll", EntryPoint = "etLib2_InitW", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool etLib2_InitW();

        [DllImport(@"etLibW.dll", EntryPoint = "etLib2_ReleaseW", CallingConvention = CallingConvention.Cdecl)]
        public static extern void etLib2_ReleaseW();

        [DllImport(@"etLibW.dll", EntryPoint = "etLib2_ReadW", CallingConvention = CallingConvention.Cdecl)]
        public static extern int etLib2_ReadW();

        private void GetVideoDeviceName()
        {
        }

        public static int IsButtonPressed()
        {
            Logger.Log("        ^ReadW Start^  ");

            // While ReadStop is set, the native read is skipped and 0 is returned, so a caller
            // cannot tell a stopped read from a native read of 0.
            if (ReadStop)
            {
                return 0;
            }

            int returned = etLib2_ReadW();

            Logger.Log("        ^ReadW End^  ");

            return returned;
        }

        public static void Initialize()
        {
            Logger.Log("        ^Device Initialize ^  ");
            // Release runs before init on every call, so repeated calls to Initialize start from a
            // released state.
            etLib2_ReleaseW(); Logger.Log("        ^Device Pre-Released  ^  ");

            try
            {
                Logger.Log("        ^Started InitW^  ");
                // A false return or an exception from the native call, such as a missing DLL, is
                // only logged and the method returns, so the caller gets no result.
                if (!etLib2_InitW())
                {
                    Logger.Log("        ^Device failed ^  ");

                    return;
                }
                Logger.Log("        ^Finished InitW^  ");

            }
            catch (Exception ex)
            {
                Logger.Log("        ^Ex InitW^  " + ex.ToString());

                return;
            }

            Logger.Log("        ^Device success ^  ");

        }

        public static bool ReadStop
        {
            get;
            set;
        }
    }

}
