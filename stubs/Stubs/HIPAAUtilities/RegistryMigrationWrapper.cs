// Stand-in for the maker's HIPAAUtilities.RegistryMigrationWrapper: moves a program's settings from the machine's top-level key to the user's.
using System.Windows.Forms;
using Microsoft.Win32;

namespace HIPAAUtilities
{
    public static class RegistryMigrationWrapper
    {
        /// <summary>
        /// Settings kept under HKEY_LOCAL_MACHINE\Software\&lt;program&gt; are copied to
        /// HKEY_CURRENT_USER, where RegistryUtil reads them, when the user has none there yet.
        /// </summary>
        public static void CheckIfRegistryUsingTopLevel()
        {
            string path = @"Software\" + Application.ProductName;
            using (RegistryKey machine = Registry.LocalMachine.OpenSubKey(path))
            using (RegistryKey user = Registry.CurrentUser.OpenSubKey(path))
            {
                if (machine == null || user != null)
                    return;
                using (RegistryKey target = Registry.CurrentUser.CreateSubKey(path))
                    Copy(machine, target);
            }
        }

        private static void Copy(RegistryKey from, RegistryKey to)
        {
            foreach (string name in from.GetValueNames())
                to.SetValue(name, from.GetValue(name), from.GetValueKind(name));
            foreach (string name in from.GetSubKeyNames())
            {
                using (RegistryKey source = from.OpenSubKey(name))
                using (RegistryKey target = to.CreateSubKey(name))
                    Copy(source, target);
            }
        }
    }
}
