// Stand-in for the maker's HIPAAUtilities.RegistryWrapper: string settings in a key under HKEY_CURRENT_USER (Mono keeps it under ~/.mono/registry).
using DynamicArrayNamespace;
using Microsoft.Win32;

namespace HIPAAUtilities
{
    /// <summary>
    /// Named string values under HKEY_CURRENT_USER\KeyPath. A value that was never written reads as
    /// null through the indexer and as "" through RegistryValue.
    /// </summary>
    public class RegistryWrapper
    {
        private static RegistryWrapper _altInstance;

        protected readonly string KeyPath;

        public RegistryWrapper(string keyPath)
        {
            KeyPath = keyPath;
        }

        /// <summary>The settings shared by the suite's programs (the code-set table and its fields).</summary>
        public static RegistryWrapper GetAltRegistryWrapper() => _altInstance ?? (_altInstance = new RegistryWrapper(@"Software\HIPAAUtilities"));

        /// <summary>The key that holds the value of this name.</summary>
        protected virtual string KeyOf(string name) => KeyPath;

        /// <summary>The value read when nothing is stored under this name.</summary>
        protected virtual string DefaultOf(string name) => null;

        /// <summary>Get: the stored text or null. Set: stores the text; null removes the value.</summary>
        public string this[string name]
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyOf(name)))
                    return key?.GetValue(name)?.ToString() ?? DefaultOf(name);
            }
            set
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyOf(name)))
                {
                    if (value == null) key.DeleteValue(name, false);
                    else key.SetValue(name, value);
                }
            }
        }

        public string RegistryValue(string name) => this[name] ?? "";

        public bool Exists(string name) => this[name] != null;

        public bool IsNullOrEmpty(string name) => string.IsNullOrEmpty(this[name]);

        /// <summary>True for a stored "True" (any case) or "1"; false otherwise, also when missing.</summary>
        public bool BooleanValue(string name)
        {
            string value = RegistryValue(name).Trim();
            return value == "1" || bool.TryParse(value, out bool b) && b;
        }

        /// <summary>Like BooleanValue, but true when nothing is stored.</summary>
        public bool BooleanValueWithDefaultTrue(string name) => !Exists(name) || BooleanValue(name);

        /// <summary>The stored multi-value text as a record; an empty record when missing.</summary>
        public DynamicArray GetFieldInArray(string name) => new DynamicArray(RegistryValue(name));

        /// <summary>Stores a record (its marked text) or any other value as text.</summary>
        public void SetFieldInArray(string name, object value) =>
            this[name] = value is DynamicArray array ? array.StringValue : value?.ToString();
    }
}
