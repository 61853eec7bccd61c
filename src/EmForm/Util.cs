/*
 * Manages one named value under the current user's Run key, whose values Windows starts at logon:
 * it adds or overwrites the value, checks it, or removes it.
 */
namespace EmForm
{
    using Microsoft.Win32;

    public class Util
    {
        private const string RUN_LOCATION = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public static void SetAutoStart(string keyName, string assemblyLocation)
        {
            // CreateSubKey opens the key for writing, creating it first if it is missing.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RUN_LOCATION))
            {
                key.SetValue(keyName, assemblyLocation);
            }
        }

        public static bool IsAutoStartEnabled(string keyName, string assemblyLocation)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RUN_LOCATION))
            {
                if (key == null)
                {
                    return false;
                }
                // The stored value must match assemblyLocation exactly and case-sensitively, so a
                // different path or casing counts as not enabled.
                string value = (string)key.GetValue(keyName);
                if (value == null)
                {
                    return false;
                }
                else
                {
                    return value == assemblyLocation;
                }
            }
        }

        public static void UnSetAutoStart(string keyName)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RUN_LOCATION))
            {
                // DeleteValue throws ArgumentException when no value named keyName exists.
                key.DeleteValue(keyName);
            }
        }

    }
}
