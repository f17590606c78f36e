// Stand-in for the maker's HIPAAUtilities.RegistryUtil: a program's settings, each name kept in its section under HKEY_CURRENT_USER\Software\<program>.
using System;
using System.Collections.Generic;

namespace HIPAAUtilities
{
    /// <summary>
    /// Base of a program's settings class. The program's key is Software\ plus the first part of
    /// the subclass's namespace; AddItem puts a name in a section (a subkey). A name that was not
    /// added is kept in the program's key itself.
    /// </summary>
    public class RegistryUtil : RegistryWrapper
    {
        /// <summary>The program's settings object, set by the subclass.</summary>
        protected static RegistryUtil _childInstance;

        private readonly Dictionary<string, string> _sections = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> _defaults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        protected RegistryUtil() : base(null)
        {
        }

        public static RegistryUtil GetRegistryWrapper() => _childInstance;

        /// <summary>Each registered name with its section, in the order they were added.</summary>
        public IEnumerable<KeyValuePair<string, string>> RegisteredItems => _sections;

        private string ProgramKey => @"Software\" + GetType().Namespace.Split('.')[0];

        protected override string KeyOf(string name) =>
            _sections.TryGetValue(name, out string section) ? ProgramKey + "\\" + section : ProgramKey;

        protected override string DefaultOf(string name) => _defaults.TryGetValue(name, out string value) ? value : null;

        /// <summary>Registers a setting: its name, its section and the value read while none is stored.</summary>
        protected void AddItem(string name, string section, object defaultValue)
        {
            _sections[name] = section;
            if (defaultValue != null) _defaults[name] = defaultValue.ToString();
        }

        /// <summary>The database connection settings every program shares, in the "Database Server" section.</summary>
        protected void CommonDatabaseKeys()
        {
            foreach (string name in new[] { "DatabaseType", "Server", "Port", "Database", "Username", "Password", "DirectConnection", "Tested" })
                AddItem(name, "Database Server", null);
        }
    }
}
