using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

// The program keeps its settings, log and code sets in statics (Registry835, Log835, Dictionaries835),
// so test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    /// <summary>Declared here because net48 lacks it; the compiler runs the marked method when the test assembly loads.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Tests
{
    /// <summary>
    /// Gives each test run a registry of its own. Mono keeps HKEY_CURRENT_USER under
    /// $HOME/.mono/registry and reads HOME once at start-up, so setting HOME inside the test process
    /// comes too late (MONO_REGISTRY_PATH moves only HKEY_LOCAL_MACHINE). Before any test touches
    /// the registry, this points Mono's user store at the folder Registry under the test output,
    /// emptied at the start of each run. On .NET Framework (Windows) it changes nothing.
    /// </summary>
    public static class FreshRegistry
    {
        public static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Registry");

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Use()
        {
            FieldInfo userStore = typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler")
                ?.GetField("user_store", BindingFlags.Static | BindingFlags.NonPublic);
            if (userStore == null) return;
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            userStore.SetValue(null, Folder);
        }
    }
}
