/*
 * Pairs each Types value with a German label for list controls; the two string constants name the
 * properties to use as value and display members. Display is left out of JSON, so only Value is
 * stored.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace PasswordGenerator.Classes
{
    public class SpecialType
    {
        public enum Types
        {
            SpecialChars = 0, CustomChars = 1, HexadecimalChars = 2
        }

        public const string ValueMember = "Value";
        public const string DisplayMember = "Display";

        public const Types DefaultValue = Types.SpecialChars;

        public Types Value { get; set; }

        [JsonIgnore]
        public string Display { get; set; }


        /// <summary>
        /// Lists each enum value whose label is not blank, in order of value; all three defined
        /// values have labels, so three entries come back.
        /// </summary>
        public static List<SpecialType> GetValues()
        {
            List<SpecialType> list = new List<SpecialType>();

            var values = Enum.GetValues(typeof(Types));
            foreach (Types v in values)
            {
                if (!string.IsNullOrWhiteSpace(GetDescription(v)))
                    list.Add(new SpecialType()
                    {
                        Value = v,
                        Display = GetDescription(v)
                    });
            }
            return list;
        }

        /// <summary>
        /// A value without a case returns an empty string, which GetValues uses to leave it out.
        /// </summary>
        public static string GetDescription(Types type)
        {
            string s = "";
            switch (type)
            {
                case Types.SpecialChars:
                    s = "Sonderzeichen"; break;
                case Types.CustomChars:
                    s = "Benutzerdef. Zeichen"; break;
                case Types.HexadecimalChars:
                    s = "Hexadezimale Zeichen"; break;
            }
            return s;
        }
    }
}
