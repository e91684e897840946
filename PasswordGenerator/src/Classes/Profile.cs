/*
 * Holds a password-generation profile, turns it into passwords, and reads and writes it as JSON.
 * GeneratePassword first deep-copies the per-position parts and builds single-kind required parts
 * from the Ranges via GetRequiredPasswordParts. It then pins random positions to those kinds,
 * filling the positions that allow the fewest kinds first. Finally it draws one character per
 * position and rejects any character seen among the last AllowDuplicatesAfter characters. Random
 * choices come from SecureRandom, which reads a cryptographic generator. Load and SaveProfile
 * retry file access with short pauses and show a final failure in a message box instead of
 * throwing.
 */
namespace PasswordGenerator.Classes
{
    #region using Directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;

    using PasswordGenerator.Classes;

    using Newtonsoft.Json;
    #endregion

    [Serializable]
    public class Profile
    {
        #region Properties

        public const string cExtension = ".apgProfile";
        private const string cFileName = "Profile.json";

        public int Length { get; set; }

        public int PasswordCount { get; set; }

        /// <summary>
        /// Size of the window of most recent password characters that a new character must not
        /// repeat; 0 turns the check off (see the draw loop in GeneratePassword).
        /// </summary>
        public int AllowDuplicatesAfter { get; set; }

        public bool AvoidCharsChecked { get; set; }

        /// <summary>
        /// Passed to each part's GetValue only while AvoidCharsChecked is true; otherwise an empty
        /// string is passed.
        /// </summary>
        public string CharsToAvoid { get; set; }

        /// <summary>
        /// Per-kind Min/Max counts. The constructor adds an entry for every CharTypes value, and
        /// the methods here index it directly, so a missing key would throw KeyNotFoundException.
        /// </summary>
        public Dictionary<PasswordPart.CharTypes, Classes.Range> Ranges { get; set; }

        /// <summary>
        /// One part per password position. GeneratePassword works on a JSON copy, so pinning never
        /// alters these objects.
        /// </summary>
        public List<PasswordPart> PasswordParts { get; set; }

        /// <summary>
        /// Shared by the pinning steps and their coin flips in GeneratePassword; only the
        /// two-argument Next overload is called on it here.
        /// </summary>
        private Random _random = new SecureRandom();
        #endregion

        /// <summary>
        /// Overrides only Next(int, int); every call in this class goes through that overload.
        /// </summary>
        private sealed class SecureRandom : Random
        {
            private readonly RNGCryptoServiceProvider _rng = new RNGCryptoServiceProvider();

            public override int Next(int minValue, int maxValue)
            {
                // Equal or inverted bounds return minValue instead of throwing, so Next(0, 0)
                // gives 0 and Next(5, 3) gives 5.
                if (maxValue <= minValue)
                {
                    return minValue;
                }
                // The difference is taken in long so that even int.MinValue to int.MaxValue fits:
                // it gives a range of 4294967295.
                uint range = (uint)((long)maxValue - minValue);
                // limit is the largest multiple of range that fits in a uint. For range 10,
                // uint.MaxValue % 10 is 5, so limit is 4294967290. Draws at or above it are
                // redrawn, so every remainder 0..9 is equally likely.
                uint limit = uint.MaxValue - uint.MaxValue % range;
                byte[] buffer = new byte[4];
                uint value;
                do
                {
                    _rng.GetBytes(buffer);
                    value = BitConverter.ToUInt32(buffer, 0);
                }
                while (value >= limit);
                // In C# an int plus a uint is computed as long, so the sum cannot wrap before the
                // cast, and it always lies below maxValue.
                return (int)(minValue + value % range);
            }
        }

        /// <summary>
        /// Sets the defaults; with initialize true it also pads PasswordParts up to Length (6
        /// default parts).
        /// </summary>
        public Profile(bool initialize = false)
        {

            Length = 6;
            PasswordCount = 50;
            AvoidCharsChecked = true;
            CharsToAvoid = "0Ol1iI,.´`'\":;!|*";
            AllowDuplicatesAfter = 3;
            PasswordParts = new List<PasswordPart>();
            Ranges = new Dictionary<PasswordPart.CharTypes, Range>();
            // Every kind starts with Min and Max of 0, which the rest of the class treats as no
            // minimum and, for Max, no limit; with both at 0 a kind adds no required parts.
            foreach (PasswordPart.CharTypes t in Enum.GetValues(typeof(PasswordPart.CharTypes)))
            {
                Ranges.Add(t, new Range());
            }
            if (initialize)
            {
                Initialize();
            }
        }

        /// <summary>
        /// Adds default parts until the count reaches Length and never removes any: Length 6 with 2
        /// parts adds 4, and a list of 8 stays at 8.
        /// </summary>
        public void Initialize()
        {
            while (PasswordParts.Count < this.Length)
            {
                PasswordParts.Add(new PasswordPart());
            }
        }

        /// <summary>
        /// Drops the picked position, given by its value (available[nIndex]) and not by its slot,
        /// from each list, so it cannot be pinned to a second kind.
        /// </summary>
        private void RemoveAvailableIndex(int index, params List<int>[] lists)
        {
            foreach (List<int> list in lists)
            {
                list.Remove(index);
            }
        }

        /// <summary>
        /// True once each of the four kinds has reached its Min in the running counts. Until then
        /// the pinning steps in GeneratePassword skip their coin flip and try every kind. Example:
        /// digit Min 2 with 1 digit pinned gives false.
        /// </summary>
        private bool GetCanRandomize(Dictionary<PasswordPart.CharTypes, int> dictCharTypes)
        {
            return dictCharTypes[PasswordPart.CharTypes.UpperCaseLetter] >= Ranges[PasswordPart.CharTypes.UpperCaseLetter].Min &&
                    dictCharTypes[PasswordPart.CharTypes.LowerCaseLetter] >= Ranges[PasswordPart.CharTypes.LowerCaseLetter].Min &&
                    dictCharTypes[PasswordPart.CharTypes.Digit] >= Ranges[PasswordPart.CharTypes.Digit].Min &&
                    dictCharTypes[PasswordPart.CharTypes.CustomChar] >= Ranges[PasswordPart.CharTypes.CustomChar].Min;
        }

        /// <summary>
        /// Returns a password with at most one character per part; positions whose GetValue result
        /// is a space add nothing, so the result can be shorter than the part count.
        /// </summary>
        public string GeneratePassword()
        {
            string password = "";

            // A serialize/deserialize round trip builds new PasswordPart objects, so clearing
            // flags while pinning leaves this profile's own parts untouched across calls.
            List<PasswordPart> list = JsonConvert.DeserializeObject<List<PasswordPart>>(JsonConvert.SerializeObject(this.PasswordParts));
            // Kept across all four rounds below; a requirement is removed only when it is pinned
            // to a position.
            List<PasswordPart> listRequired = GetRequiredPasswordParts(list.Count);
            // Counts pinned positions per kind; GetCanRandomize compares them with each kind's
            // Min.
            Dictionary<PasswordPart.CharTypes, int> dictCharTypes = new Dictionary<PasswordPart.CharTypes, int>()
                                                                        {
                                                                            {PasswordPart.CharTypes.UpperCaseLetter, 0},
                                                                            {PasswordPart.CharTypes.LowerCaseLetter, 0},
                                                                            {PasswordPart.CharTypes.Digit, 0},
                                                                            {PasswordPart.CharTypes.CustomChar, 0}
                                                                        };
            List<int> available;
            List<int> availableUpper = new List<int>();
            List<int> availableLower = new List<int>();
            List<int> availableDigits = new List<int>();
            List<int> availableCustom = new List<int>();

            // Round i considers only parts that allow exactly i kinds, so single-kind positions
            // are used before flexible ones. The four lists are rebuilt each round from the flags
            // as they stand after earlier pinning.
            for (int i = 1; i <= 4; i++)
            {
                availableUpper.Clear();
                availableLower.Clear();
                availableDigits.Clear();
                availableCustom.Clear();
                int index;
                for (int j = 0; j < list.Count; j++)
                {

                    if (list[j].GetCharTypeCount() == i)
                    {
                        if (list[j].GetHasCharTypeChecked(PasswordPart.CharTypes.UpperCaseLetter))
                        {
                            availableUpper.Add(j);
                        }
                        if (list[j].GetHasCharTypeChecked(PasswordPart.CharTypes.LowerCaseLetter))
                        {
                            availableLower.Add(j);
                        }
                        if (list[j].GetHasCharTypeChecked(PasswordPart.CharTypes.Digit))
                        {
                            availableDigits.Add(j);
                        }
                        if (list[j].GetHasCharTypeChecked(PasswordPart.CharTypes.CustomChar))
                        {
                            availableCustom.Add(j);
                        }
                    }

                }
                // index advances only when no block consumed a requirement, because after a
                // RemoveAt the next requirement has slid into the same index. Example: in round 1
                // with required [upper, digit], an upper-only p0 and a digit-only p1, and all Mins
                // met, the upper block may pin p0 on heads. The digit block then sees the digit
                // requirement at index 0 and may pin p1. Requirements still unplaced after round 4
                // are not enforced.
                for (index = 0; index < listRequired.Count; )
                {
                    bool processed = false;
                    PasswordPart.CharTypes charType = PasswordPart.CharTypes.UpperCaseLetter;
                    available = availableUpper;
                    // While some kind is below its Min, every block runs; once all Mins are met,
                    // each block runs only on a 1-in-2 draw.
                    if (!GetCanRandomize(dictCharTypes) || _random.Next(0, 2) == 1)
                    {
                        // Rechecked because an earlier block in this same pass may have removed
                        // the last requirement.
                        if (index < listRequired.Count)
                        {
                            if (available.Count > 0)
                            {
                                // Only a requirement of this block's kind is consumed here;
                                // otherwise a later block in the pass may match it.
                                if (listRequired[index].GetHasCharTypeChecked(charType))
                                {
                                    // nIndex picks a slot in the list, and available[nIndex] is
                                    // the password position. Clearing the other three flags leaves
                                    // that position producing only upper-case letters.
                                    int nIndex = _random.Next(0, available.Count);
                                    list[available[nIndex]].DigitsChecked
                                                                  = list[available[nIndex]].LcLettersChecked
                                                                  = list[available[nIndex]].CustomCharsChecked
                                                                  = false;

                                    listRequired.RemoveAt(index);
                                    // Removing the position from all four lists keeps later blocks
                                    // and passes from pinning it a second time.
                                    RemoveAvailableIndex(available[nIndex], availableUpper, availableLower, availableDigits, availableCustom);
                                    dictCharTypes[charType]++;
                                    processed = true;
                                }
                            }
                        }
                    }

                    // Same steps for lower case, clearing the digit, custom and upper-case flags
                    // of the chosen position.
                    charType = PasswordPart.CharTypes.LowerCaseLetter;
                    available = availableLower;
                    if (!GetCanRandomize(dictCharTypes) || _random.Next(0, 2) == 1)
                    {
                        if (index < listRequired.Count)
                        {
                            if (available.Count > 0)
                            {
                                if (listRequired[index].GetHasCharTypeChecked(charType))
                                {
                                    int nIndex = _random.Next(0, available.Count);
                                    list[available[nIndex]].DigitsChecked
                                                                  = list[available[nIndex]].CustomCharsChecked
                                                                  = list[available[nIndex]].UcLettersChecked = false;

                                    listRequired.RemoveAt(index);
                                    RemoveAvailableIndex(available[nIndex], availableUpper, availableLower, availableDigits, availableCustom);
                                    dictCharTypes[charType]++;
                                    processed = true;
                                }
                            }
                        }
                    }

                    // Same steps for digits, clearing the custom, lower-case and upper-case flags.
                    charType = PasswordPart.CharTypes.Digit;
                    available = availableDigits;
                    if (!GetCanRandomize(dictCharTypes) || _random.Next(0, 2) == 1)
                    {
                        if (index < listRequired.Count)
                        {
                            if (available.Count > 0)
                            {
                                if (listRequired[index].GetHasCharTypeChecked(charType))
                                {
                                    int nIndex = _random.Next(0, available.Count);
                                    list[available[nIndex]].CustomCharsChecked
                                                                    = list[available[nIndex]].LcLettersChecked
                                                                    = list[available[nIndex]].UcLettersChecked = false;
                                    listRequired.RemoveAt(index);
                                    RemoveAvailableIndex(available[nIndex], availableUpper, availableLower, availableDigits, availableCustom);
                                    dictCharTypes[charType]++;
                                    processed = true;
                                }
                            }
                        }
                    }

                    // Same steps for custom characters, clearing the digit, lower-case and
                    // upper-case flags.
                    charType = PasswordPart.CharTypes.CustomChar;
                    available = availableCustom;
                    if (!GetCanRandomize(dictCharTypes) || _random.Next(0, 2) == 1)
                    {
                        if (index < listRequired.Count)
                        {
                            if (available.Count > 0)
                            {
                                if (listRequired[index].GetHasCharTypeChecked(charType))
                                {
                                    int nIndex = _random.Next(0, available.Count);
                                    list[available[nIndex]].DigitsChecked
                                                                    = list[available[nIndex]].LcLettersChecked
                                                                    = list[available[nIndex]].UcLettersChecked = false;

                                    listRequired.RemoveAt(index);
                                    RemoveAvailableIndex(available[nIndex], availableUpper, availableLower, availableDigits, availableCustom);
                                    dictCharTypes[charType]++;
                                    processed = true;
                                }
                            }
                        }
                    }

                    // Reached when no position of the matching kind is left in this round or the
                    // coin flips skipped it; the requirement stays listed for later rounds.
                    if (!processed)
                    {
                        index++;
                    }
                }
            }


            // Draws again until the character is absent from the window of recent characters. With
            // AllowDuplicatesAfter 3 and password "abcd", the window is "bcd", so 'a' is accepted
            // and 'b' is redrawn. While the password is no longer than 3, the whole password is
            // the window. With 0 the window is always empty.
            foreach (PasswordPart passwordPart in list)
            {
                string lastChars = "";
                char c;

                do
                {
                    c = passwordPart.GetValue(GetCharsToAvoid());
                    if (password.Length > AllowDuplicatesAfter)
                    {
                        lastChars = password.Substring(password.Length - AllowDuplicatesAfter, AllowDuplicatesAfter);
                    }
                    else
                    {
                        lastChars = password;
                    }
                }
                while (lastChars.Contains(c));

                // A space result is dropped, but the part is still counted below.
                if (c != ' ')
                {
                    password += c;
                }
                dictCharTypes[passwordPart.CharType]++;
            }

            return password;
        }


        /// <summary>
        /// A Max of 0 means no limit; otherwise count may equal Max: with Max 3, a count of 3
        /// passes and 4 fails.
        /// </summary>
        private bool GetCanUseCharType(PasswordPart.CharTypes charType, int count)
        {
            return Ranges[charType].Max == 0 || count <= Ranges[charType].Max;
        }




        /// <summary>
        /// An empty string means no characters are excluded when GetValue draws.
        /// </summary>
        private string GetCharsToAvoid()
        {
            if (!AvoidCharsChecked)
            {
                return "";
            }
            return this.CharsToAvoid;
        }

        /// <summary>
        /// Emits one single-kind required part per unit of each kind's Max, or of its Min where
        /// that is larger (a Max of 0 is no limit), interleaved by round; Max values of 2 upper and
        /// 1 digit give upper, digit, upper.
        /// </summary>
        private List<PasswordPart> GetRequiredPasswordParts(int partCount)
        {
            List<PasswordPart> list = new List<PasswordPart>();
            // The round count is the largest per-kind limit, where a kind's limit is the larger of
            // its Min and Max. With upper Max 2, digit Max 1 and the rest 0, it is 2.
            int max = (new List<int>(){
                                       Math.Max(Ranges[PasswordPart.CharTypes.UpperCaseLetter].Min, Ranges[PasswordPart.CharTypes.UpperCaseLetter].Max)
                                     , Math.Max(Ranges[PasswordPart.CharTypes.LowerCaseLetter].Min, Ranges[PasswordPart.CharTypes.LowerCaseLetter].Max)
                                     , Math.Max(Ranges[PasswordPart.CharTypes.Digit].Min, Ranges[PasswordPart.CharTypes.Digit].Max)
                                     , Math.Max(Ranges[PasswordPart.CharTypes.CustomChar].Min, Ranges[PasswordPart.CharTypes.CustomChar].Max)
                                     }).Max();
            for (int i = 0; i < max; i++)
            {
                foreach (PasswordPart.CharTypes charType in Enum.GetValues(typeof(PasswordPart.CharTypes)))
                {
                    Range range = Ranges[charType];
                    if (i < Math.Max(range.Min, range.Max))
                    {
                        // Each required part has exactly one kind flag set, so
                        // GetHasCharTypeChecked in GeneratePassword matches it against a single
                        // kind's list.
                        PasswordPart passwordPart = new PasswordPart()
                                                        {
                                                            DigitsChecked = charType == PasswordPart.CharTypes.Digit,
                                                            LcLettersChecked = charType == PasswordPart.CharTypes.LowerCaseLetter,
                                                            UcLettersChecked = charType == PasswordPart.CharTypes.UpperCaseLetter,
                                                            CustomCharsChecked = charType == PasswordPart.CharTypes.CustomChar,
                                                            Required = true
                                                        };
                        list.Add(passwordPart);
                    }
                }
            }

            return list;
        }


        #region Static Methods

        /// <summary>
        /// Lädt ein Profil von Datei
        /// </summary>
        public static Profile Load(string fileName)
        {
            // Returned unchanged, without Initialize padding, when the file is missing or every
            // attempt fails.
            Profile profile = new Profile();
            if (File.Exists(fileName))
            {
                // Up to 31 read attempts with 30 sleeps of 30 ms between them, about 0.9 s in all,
                // covering short locks held by another writer.
                int counter = 0;
                bool loaded = false;
                do
                {
                    try
                    {
                        counter = counter + 1;

                        string json = File.ReadAllText(fileName, Encoding.UTF8);
                        // A JSON literal null deserializes to null and keeps the default profile.
                        profile = JsonConvert.DeserializeObject<Profile>(json) ?? profile;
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
                            // break leaves the loop with loaded still false; the default profile
                            // is returned.
                            MessageBox.Show("Fehler beim Laden der Profil-Datei: " + ex.Message);
                            break;
                        }

                    }
                }
                while (!loaded);

            }
            return profile;
        }
        #endregion

        #region Public and Private Methods
        /// <summary>
        /// Writes this profile as UTF-8 JSON to fileName and shows a message instead of throwing on
        /// failure.
        /// </summary>
        public void SaveProfile(string fileName)
        {
            try
            {
                // Serialized once, so each retry writes the same text.
                string s = JsonConvert.SerializeObject(this);
                // Ensures the application data folder exists before any write attempt.
                Directory.CreateDirectory(AppData.GetAppDataDirectory());

                int counter = 0;
                bool saved = false;
                do
                {
                    try
                    {
                        counter++;
                        File.WriteAllText(fileName, s, Encoding.UTF8);
                        saved = true;
                    }

                    catch (Exception ex)
                    {
                        // Same schedule as Load: 31 attempts, 30 ms apart.
                        if (counter <= 30)
                        {
                            System.Threading.Thread.Sleep(30);
                        }
                        else
                        {
                            MessageBox.Show("Fehler beim Speichern der Profil-Datei: " + ex.Message);
                            break;
                        }

                    }
                }
                while (!saved);
            }
            catch (Exception ex)
            {
                // Catches failures outside the retry loop, such as serialization or folder
                // creation.
                MessageBox.Show("Fehler beim Speichern der Profil-Datei: " + ex.Message);
            }

        }
        
        #endregion
    }
}
