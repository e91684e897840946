using System;
using System.IO;

using Xunit;

// The windows share one UI thread and each test its own app-data folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PasswordGenerator.Tests
{
    /// <summary>
    /// Gives each test an empty per-user app-data folder: under Mono that folder follows
    /// XDG_CONFIG_HOME, so nothing an earlier run left there is seen.
    /// </summary>
    public abstract class AppDataTest : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        protected AppDataTest()
        {
            Directory.CreateDirectory(_dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir);
        }

        /// <summary>
        /// A path in the test's own folder, removed with it.
        /// </summary>
        protected string TempFile(string name)
        {
            return Path.Combine(_dir, name);
        }

        public void Dispose()
        {
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }
    }
}
