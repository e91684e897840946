/*
 * Keeps a list of profile file paths, newest first, of at most ten files that exist, stored as
 * JSON in the application data folder. Add moves a path to the front and then prunes missing files
 * and the overflow. Load prunes right after reading, so deleted files are not offered, and Save
 * writes the list back. Both file operations retry briefly and show a final failure in a message
 * box instead of throwing.
 */
namespace PasswordGenerator.Classes
{
    #region using Directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using PasswordGenerator.Classes;

    using Newtonsoft.Json;
    #endregion

    [Serializable]
    public class ProfileHistory
    {
        #region Properties

        private const string cFileName = "ProfileHistory.json";
        /// <summary>
        /// Upper bound applied by EnsureValidEntries after missing files are dropped.
        /// </summary>
        private const int cMaxEntries = 10;

        /// <summary>
        /// Index 0 is the most recently added path.
        /// </summary>
        public List<string> List { get; set; }
        #endregion

        #region Constructor
        public ProfileHistory()
        {
            List = new List<string>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Removing first keeps each path once: with [b, a], adding a gives [a, b]. Comparison is
        /// plain string equality, so paths that differ only in case count as different.
        /// </summary>
        public void Add(string fileName)
        {
            List.Remove(fileName);
            List.Insert(0, fileName);
            EnsureValidEntries();
        }

        /// <summary>
        /// Läscht ungültige Dateien und Dateien, die am weitesten hinten stehen und die Anzahl cMaxEntries überschreiten.
        /// </summary>
        public void EnsureValidEntries()
        {
            // Drops missing files before trimming to the cap, so no existing file is trimmed while
            // the list is still padded with missing ones.
            List.RemoveAll(f => !File.Exists(f));

            // Trims from the end, which holds the oldest entries.
            while (List.Count > cMaxEntries)
            {
                List.Remove(List.Last());
            }

        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Lädt eine vorhandene ProfileHistory.json Datei, sonst liefert die Methode eine leere Instanz zurück.
        /// </summary>
        public static ProfileHistory Load()
        {
            // Returned empty when the history file does not exist or every attempt fails.
            ProfileHistory profileHistory = new ProfileHistory();
            string fileName = AppData.GetAppDataPath(cFileName);
            if (File.Exists(fileName))
            {
                // Up to 31 attempts with 30 ms pauses, as in Profile.Load.
                int counter = 0;
                bool loaded = false;
                do
                {
                    try
                    {
                        counter = counter + 1;

                        string json = File.ReadAllText(fileName, Encoding.UTF8);
                        // A JSON null keeps the empty instance.
                        profileHistory = JsonConvert.DeserializeObject<ProfileHistory>(json) ?? profileHistory;
                        // Entries whose files were deleted since the last save are dropped before
                        // the list is used.
                        profileHistory.EnsureValidEntries();
                        loaded = true;
                    }
                    catch (Exception ex)
                    {
                        if (counter <= 30)
                        {
                            System.Threading.Thread.Sleep(30);
                        }
                        else
                        {
                            MessageBox.Show("Fehler beim Laden der Profilhistorie: " + ex.Message);
                            break;
                        }

                    }
                } while (!loaded);

            }
            return profileHistory;
        }
        #endregion

        #region Public and Private Methods
        /// <summary>
        /// Always writes to the fixed history file in the application data folder.
        /// </summary>
        public void Save()
        {
            string file = AppData.GetAppDataPath(cFileName);
            try
            {
                // Serialized once, so every retry writes the same text.
                string s = JsonConvert.SerializeObject(this);
                Directory.CreateDirectory(AppData.GetAppDataDirectory());

                int counter = 0;
                bool saved = false;
                do
                {
                    try
                    {
                        counter++;
                        File.WriteAllText(file, s, Encoding.UTF8);
                        saved = true;
                    }

                    catch (Exception ex)
                    {
                        if (counter <= 30)
                        {
                            System.Threading.Thread.Sleep(30);
                        }
                        else
                        {
                            MessageBox.Show("Fehler beim Speichern der Profilhistorie: " + ex.Message);
                            break;
                        }

                    }
                }
                while (!saved);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Speichern der Profilhistorie: " + ex.Message);
            }

        }
        #endregion
    }
}
