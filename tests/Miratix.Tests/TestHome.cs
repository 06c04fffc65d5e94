using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Miratix.Tests
{
    // The database path is fixed at first use from HOME (SpecialFolder.Personal is HOME/Documents),
    // so every test in this process shares one temporary home, as the host runner's data folder.
    static class TestHome
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "miratix-tests-" + Environment.ProcessId);

        [ModuleInitializer]
        internal static void Init()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "Documents"));
            Environment.SetEnvironmentVariable("HOME", Folder);
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
        }
    }
}
