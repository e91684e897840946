/*
 * Stores the last profile and output paths as JSON in Settings.json in the application-data
 * directory. Load and Save each try the file access up to 31 times, 30 ms apart, because tryCount
 * is raised before each attempt and the catch gives up only once it passes 30. After that they
 * show the error in a message box instead of throwing.
 */
using System;
using System.IO;
using System.Text;

namespace PasswordGenerator.Classes
{
    [Serializable]
    class Settings
    {
        private const string cFileName = "Settings.json";

        public string LastProfilePath { get; set; }
        public string LastOutputPath { get; set; }

        public static Settings Load()
        {
            Settings s = new Settings();
            string file = AppData.GetAppDataPath(cFileName);

            // A missing file, or reads that keep failing, leave s with its defaults, so callers
            // get an object, never null.
            if (File.Exists(file))
            {
                int tryCount = 0;
                bool success = false;
                do
                {
                    try
                    {
                        tryCount++;
                        var json = File.ReadAllText(file, Encoding.UTF8);
                        // An empty file or one holding only "null" yields a null result, which
                        // keeps the defaults.
                        s = Newtonsoft.Json.JsonConvert.DeserializeObject<Settings>(json) ?? s;
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        if (tryCount > 30)
                        {
                            System.Windows.Forms.MessageBox.Show("Fehler beim Laden der Einstellungen: " + ex.Message);
                            break;
                        }
                        System.Threading.Thread.Sleep(30);
                    }
                }
                while (!success);
            }
            return s;
        }

        public void Save()
        {
            string file = AppData.GetAppDataPath(cFileName);
            // This outer try covers the steps before the loop, serialization and creating the
            // directory, which are not retried.
            try
            {
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(this);
                // Creates the application-data folder if it is absent, so the first save on a
                // fresh profile can write the file.
                Directory.CreateDirectory(AppData.GetAppDataDirectory());
                int tryCount = 0;
                bool success = false;
                do
                {
                    try
                    {
                        tryCount++;
                        File.WriteAllText(file, json, Encoding.UTF8);
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        if (tryCount > 30)
                        {
                            System.Windows.Forms.MessageBox.Show("Fehler beim Speichern der Einstellungen: " + ex.Message);
                            break;
                        }
                        System.Threading.Thread.Sleep(30);
                    }
                }
                while (!success);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Fehler beim Speichern der Einstellungen: " + ex.Message);
            }
        }
    }
}
