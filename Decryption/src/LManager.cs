/*
 * Checks a licence key file in a folder and records the result on an LManager instance.
 * ParseFileContent reads the hex text, tries the version 1.x layout and then the 2.x layout, and
 * sets Valid, LifeTime, Upgradable and the decoded PLInfo. For a 2.x key bought too long before
 * ReleaseDate, it also reads a separate upgrade file. Both file names are decoded from embedded
 * hex with a fixed password. GetDaysUsed keeps a first-use date in the current user's registry and
 * reports the whole days since that date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Text;
using Microsoft.Win32;
using System.Globalization;

namespace Decryption
{
    /// <summary>
    /// Carries the hex text of the last key file read to OnFileRead handlers.
    /// </summary>
    public class StringEventArgs : EventArgs
    {
        public string Key { get; set; }
    }

    /// <summary>
    /// Each id string does two jobs: it is the password a candidate decryption is tried with, and
    /// the prefix that decrypted text must start with.
    /// </summary>
    public class PIdInfo
    {
        //  PIDs in V 1.x
        public string PID_LifeTime = "0";
        public string PID_Standard = "1";
        public string PID_Professional = "2";
        public string PID_Site = "3";
        public string PID_Enterprise = "4";
        //  PIDs in V2.x and higher
        public string PID_Users_5 = "5";
        public string PID_Users_10 = "6";
        public string PID_Users_15 = "7";
        public string PID_Users_20 = "8";
        public string PID_Users_25 = "9";
    }

    /// <summary>
    /// Has no lifetime member, because lifetime ids are only recognised by ParseFileContentV1,
    /// which does not fill a PLInfo.
    /// </summary>
    public enum PIDType
    {
        Standard,
        Professional,
        Site,
        Enterprise,
        Users_5,
        Users_10,
        Users_15,
        Users_20,
        Users_25
    }

    /// <summary>
    /// PurchaseDate at MinValue and Quantity at 0 mean "not decoded"; ParseFileContent tests for
    /// exactly these defaults.
    /// </summary>
    public class PLInfo
    {
        public PIDType LType;
        public DateTime PurchaseDate = DateTime.MinValue;
        public string RegName = "";
        public int Quantity = 0;
    }

    public abstract class LManager
    {
        public bool Valid { get; set; }
        public bool LifeTime { get; set; }
        public bool Upgradable { get; set; }

        /// <summary>
        /// Full ids decode the main key file and Upgrade ids decode the upgrade file; both start
        /// with the same values.
        /// </summary>
        protected PIdInfo FullIdInfo, UpgradeIdInfo;
        public PLInfo FullLInfo { get; set; }
        public PLInfo UpgradeLInfo { get; set; }

        /// <summary>
        /// A 2.x key passes only if its purchase date plus one month reaches this date.
        /// </summary>
        protected DateTime ReleaseDate;
        public EventHandler<StringEventArgs> OnFileRead { get; set; }

        public static string GetFileName()
        {
            return DecodeMessage("D6F50513F12C3544F69A69523EC55C");
        }

        public static string GetUpgradeFileName()
        {
            return DecodeMessage("BCFA6102E0389540CF90C54124CAB8");
        }

        public static string DecodeMessage(string message, string password)
        {
            return Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString(message), password);
        }

        /// <summary>
        /// The private one-argument overload decodes with the fixed password "Version".
        /// </summary>
        private static string DecodeMessage(string message)
        {
            return Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString(message), "Version");
        }

        public LManager()
        {
            Valid = false;
            Upgradable = false;
            LifeTime = false;
            FullIdInfo = new PIdInfo();
            UpgradeIdInfo = new PIdInfo();
            FullLInfo = new PLInfo();
            UpgradeLInfo = new PLInfo();
            // To check, if a given key is valid
            // ReleaseDate can be updated, once the app is released.
            // Set to 3 months in the past, so you will be able to test the app using valid keys, when doing early tests
            ReleaseDate = DateTime.Now.AddMonths(-3);
        }

        /// <summary>
        /// Returns "" when the file is missing or reading it throws, which ParseFileContent treats
        /// as "no key".
        /// </summary>
        private string GetFileContent(string path)
        {
            string strContent = "";
            if (File.Exists(path))
            {
                try
                {
                    strContent = File.ReadAllText(path);
                }
                catch { };
            }
            return strContent;
        }

        public void ParseFileContent(string folderName)
        {
            // Parse license file

            string path = Path.Combine(folderName, GetFileName());
            string hexString = GetFileContent(path);

            // Returning here leaves Valid and the other flags as they were before the call.
            if (String.IsNullOrWhiteSpace(hexString))
            {
                return;
            }

            Valid = false;
            Upgradable = false;

            // Try version 1.x
            ParseFileContentV1(hexString);

            // Not version 1.X => Try subsequent versions
            if (!Valid)
            {
                // V1 rejects text longer than 90 characters and V2 rejects text shorter than 90,
                // so only exactly 90 characters can reach both.
                ParseFileContentV2(FullIdInfo, FullLInfo, hexString);

                // Both fields keep their defaults unless ParseFileContentV2 decoded all four
                // lines, so this detects a fully parsed 2.x key.
                if (FullLInfo.Quantity > 0 && FullLInfo.PurchaseDate > DateTime.MinValue)
                {
                    Upgradable = true;
                    // A purchase three weeks before ReleaseDate passes, because adding a month
                    // lands after it. A purchase two months before fails and falls through to the
                    // upgrade file.
                    if (FullLInfo.PurchaseDate.AddMonths(1) >= ReleaseDate)
                    {
                        Valid = true;

                    }
                    else // try, if upgrade file is valid
                    {
                        path = Path.Combine(folderName, GetUpgradeFileName());
                        hexString = GetFileContent(path);

                        if (String.IsNullOrWhiteSpace(hexString))
                        {
                            // With no upgrade file the method ends with Upgradable true and Valid
                            // false, and OnFileRead is not raised.
                            return;
                        }

                        ParseFileContentV2(UpgradeIdInfo, UpgradeLInfo, hexString);

                        // The upgrade key must be recent enough and also name the same licence
                        // type as the full key.
                        Valid = UpgradeLInfo.PurchaseDate.AddMonths(1) >= ReleaseDate && UpgradeLInfo.LType == FullLInfo.LType;

                    }
                }
            }

            // Key holds the upgrade file's text if that file was read, otherwise the main file's.
            OnFileRead?.Invoke(this, new StringEventArgs { Key = hexString });

        }

        private void ParseFileContentV1(string hexString)
        {
            // Nothing is reset when the text is too long, so LifeTime keeps its previous value.
            if (hexString.Length > 90)
                return;

            LifeTime = false;

            string decodedPidPrefix = "";

            Byte[] encBytes = Cryptography.GetBytesFromHexString(hexString);

            string decodedValue = "";

            // All four candidates are decrypted first; the if-chain then takes the first, in this
            // order, whose result starts with its own id. PID_Site is not tried here.
            string dValueLifetime = Cryptography.DecryptFromByteArray(encBytes, FullIdInfo.PID_LifeTime);
            string dValueStandard = Cryptography.DecryptFromByteArray(encBytes, FullIdInfo.PID_Standard);
            string dValueProf = Cryptography.DecryptFromByteArray(encBytes, FullIdInfo.PID_Professional);
            string dValueEnterprise = Cryptography.DecryptFromByteArray(encBytes, FullIdInfo.PID_Enterprise);

            if (dValueLifetime.StartsWith(FullIdInfo.PID_LifeTime))
            {
                decodedPidPrefix = FullIdInfo.PID_LifeTime;
                decodedValue = dValueLifetime;
            }
            else if (dValueStandard.StartsWith(FullIdInfo.PID_Standard))
            {
                decodedPidPrefix = FullIdInfo.PID_Standard;
                decodedValue = dValueStandard;
            }
            else if (dValueProf.StartsWith(FullIdInfo.PID_Professional))
            {
                decodedPidPrefix = FullIdInfo.PID_Professional;
                decodedValue = dValueProf;
            }
            else if (dValueEnterprise.StartsWith(FullIdInfo.PID_Enterprise))
            {
                decodedPidPrefix = FullIdInfo.PID_Enterprise;
                decodedValue = dValueEnterprise;
            }
            else
                return;

            // The text after the prefix is itself hex, which is decrypted again with the prefix as
            // password. The key passes only if that yields the prefix itself; for id "0" the inner
            // text must decode back to exactly "0".
            decodedValue = decodedValue.Remove(0, decodedPidPrefix.Length);
            decodedValue = Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString(decodedValue), decodedPidPrefix);

            if (decodedValue == decodedPidPrefix)
            {
                // Any of the four matched ids sets LifeTime, not only PID_LifeTime.
                Valid = true;
                LifeTime = true;
            }
        }

        private void ParseFileContentV2(PIdInfo pIdInfo, PLInfo pLInfo, string hexString)
        {
            // Returning here leaves pLInfo untouched, so the caller's default checks fail.
            if (hexString.Length < 90)
                return;

            string decodedPidPrefix = "";

            Byte[] encBytes = Cryptography.GetBytesFromHexString(hexString);

            string decodedValue = "";

            // Nine candidates are tried, and LType is set as soon as one matches, before the inner
            // payload is checked.
            string dValueStandard = Cryptography.DecryptFromByteArray(encBytes, pIdInfo.PID_Standard);
            string dValueProf = Cryptography.DecryptFromByteArray(encBytes, pIdInfo.PID_Professional);
            string dValueSite = Cryptography.DecryptFromByteArray(encBytes, pIdInfo.PID_Site);
            string dValueEnter = Cryptography.DecryptFromByteArray(encBytes, pIdInfo.PID_Enterprise);
            string dValueUsers_5 = Cryptography.DecryptFromByteArray(encBytes, pIdInfo.PID_Users_5);
            string dValueUsers_10 = Cryptography.DecryptFromByteArray(encBytes, pIdInfo.PID_Users_10);
            string dValueUsers_15 = Cryptography.DecryptFromByteArray(encBytes, pIdInfo.PID_Users_15);
            string dValueUsers_20 = Cryptography.DecryptFromByteArray(encBytes, pIdInfo.PID_Users_20);
            string dValueUsers_25 = Cryptography.DecryptFromByteArray(encBytes, pIdInfo.PID_Users_25);

            if (dValueStandard.StartsWith(pIdInfo.PID_Standard))
            {
                decodedPidPrefix = pIdInfo.PID_Standard;
                decodedValue = dValueStandard;
                pLInfo.LType = PIDType.Standard;
            }
            else if (dValueProf.StartsWith(pIdInfo.PID_Professional))
            {
                decodedPidPrefix = pIdInfo.PID_Professional;
                decodedValue = dValueProf;
                pLInfo.LType = PIDType.Professional;
            }
            else if (dValueSite.StartsWith(pIdInfo.PID_Site))
            {
                decodedPidPrefix = pIdInfo.PID_Site;
                decodedValue = dValueSite;
                pLInfo.LType = PIDType.Site;
            }
            else if (dValueEnter.StartsWith(pIdInfo.PID_Enterprise))
            {
                decodedPidPrefix = pIdInfo.PID_Enterprise;
                decodedValue = dValueEnter;
                pLInfo.LType = PIDType.Enterprise;
            }
            else if (dValueUsers_5.StartsWith(pIdInfo.PID_Users_5))
            {
                decodedPidPrefix = pIdInfo.PID_Users_5;
                decodedValue = dValueUsers_5;
                pLInfo.LType = PIDType.Users_5;
            }
            else if (dValueUsers_10.StartsWith(pIdInfo.PID_Users_10))
            {
                decodedPidPrefix = pIdInfo.PID_Users_10;
                decodedValue = dValueUsers_10;
                pLInfo.LType = PIDType.Users_10;
            }
            else if (dValueUsers_15.StartsWith(pIdInfo.PID_Users_15))
            {
                decodedPidPrefix = pIdInfo.PID_Users_15;
                decodedValue = dValueUsers_15;
                pLInfo.LType = PIDType.Users_15;
            }
            else if (dValueUsers_20.StartsWith(pIdInfo.PID_Users_20))
            {
                decodedPidPrefix = pIdInfo.PID_Users_20;
                decodedValue = dValueUsers_20;
                pLInfo.LType = PIDType.Users_20;
            }
            else if (dValueUsers_25.StartsWith(pIdInfo.PID_Users_25))
            {
                decodedPidPrefix = pIdInfo.PID_Users_25;
                decodedValue = dValueUsers_25;
                pLInfo.LType = PIDType.Users_25;
            }
            else
                return;

            decodedValue = decodedValue.Remove(0, decodedPidPrefix.Length);
            decodedValue = Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString(decodedValue), decodedPidPrefix);

            string[] v = decodedValue.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

            if (v.Length == 4)
            {
                try
                {
                    pLInfo.RegName = v[1];
                    pLInfo.PurchaseDate = Convert.ToDateTime(v[2], new CultureInfo("en-GB"));
                    pLInfo.Quantity = int.Parse(v[3]);
                }
                catch { };
            }

        }

        public int GetDaysUsed(string appName)
        {
            string regPath = @"HKEY_CURRENT_USER\SOFTWARE\Ixvidex Software\" + appName;
            const string regKey = "InitialUserSettings";
            // Registry.GetValue returns the default null when the key or value does not exist, and
            // that triggers the first-use write below.
            string regValue = (string)Registry.GetValue(regPath, regKey, null);
            const string dateFormat = "yyyy-MM-dd";

            if (string.IsNullOrEmpty(regValue))
            {
                // The first call stores today's date, so it reports 0 days.
                regValue = DateTime.Now.ToString(dateFormat);

                // Write encoded value
                regValue = Convert.ToBase64String(Encoding.UTF8.GetBytes(regValue));
                Registry.SetValue(regPath, regKey, regValue, RegistryValueKind.String);
            }

            // Decode
            regValue = Encoding.UTF8.GetString(Convert.FromBase64String(regValue));

            // Only whole elapsed days are counted; 36 hours gives 1.
            if (DateTime.TryParseExact(regValue, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
                return (DateTime.Now - dt).Days;
            else
                return 1000; // app should not be used
        }

    }
}
