/*
 * Builds the application's folder paths under the fixed application name, in the user's roaming
 * application-data folder and in Program Files, and checks the license state through APGLManager.
 */
using System;
using System.IO;

namespace PasswordGenerator.Classes
{
    public static class AppData
    {
        public const string cAppName = "Advanced Password Generator";

        public static string GetAppDataDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), cAppName);
        }
        public static string GetProgramDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), cAppName);
        }
        public static string GetTemplateDirectory()
        {
            return Path.Combine(GetProgramDirectory(), "Templates");
        }
        public static string GetAppDataPath(string fileName)
        {
            string dir = GetAppDataDirectory();
            return Path.Combine(dir, fileName);
        }

        /// <summary>
        /// Each call creates a new APGLManager and parses again, so nothing is cached; the answer
        /// is whatever Valid holds after ParseFileContent runs on the application-data directory.
        /// </summary>
        public static bool GetIsValidAppStatus()
        {
            var manager = new APGLManager();
            manager.ParseFileContent(GetAppDataDirectory());
            return manager.Valid;
        }
    }
}
