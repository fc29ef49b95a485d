using System;
using System.IO;
using Xunit;

// Forms, the static GDMApp/GDMSettings state and the process environment are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelviTix.GeoDataModeler.Tests
{
    /// <summary>
    /// Points the user's application data (projects and settings) at a temp folder for the whole run,
    /// and makes temp folders for geodatabases and workbooks.
    /// </summary>
    internal static class TestEnvironment
    {
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "gdm-tests-" + Guid.NewGuid().ToString("N"));

        static TestEnvironment()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
