using System;
using System.IO;
using System.Reflection;
using Xunit;

// Tests change the working folder (as.db lives there), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalteNor.Tests
{
    /// <summary>Runs a test in a new empty working folder (the program keeps as.db in the working folder).</summary>
    public sealed class TempWorkDir : IDisposable
    {
        private readonly string old = Directory.GetCurrentDirectory();
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "zn-" + Guid.NewGuid().ToString("N"));

        public TempWorkDir()
        {
            Directory.CreateDirectory(Path);
            Directory.SetCurrentDirectory(Path);
            // The program fixes the data base's path once per process; point it at this folder, as a start here would.
            typeof(DatabaseHandler).GetField("dbFile", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Path + "\\as.db");
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(old);
            try { Directory.Delete(Path, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
