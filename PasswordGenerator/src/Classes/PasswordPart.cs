/*
 * Picks one random password character from the character classes whose flags are set. Each class
 * that keeps any character after filtering is equally likely, however many characters it holds.
 * GetValue trims each class to the size of the smallest one, pools the rest, draws one index and
 * records the chosen class in CharType. NextRandom supplies unbiased indexes from one generator
 * shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PasswordGenerator.Classes
{
    [Serializable]
    public class PasswordPart
    {
        public enum CharTypes
        {
            UpperCaseLetter = 0, LowerCaseLetter = 1, Digit = 2, CustomChar = 3
        }


        public bool UcLettersChecked { get; set; }
        public bool LcLettersChecked { get; set; }
        public bool DigitsChecked { get; set; }
        public bool CustomCharsChecked { get; set; }
        public string CustomChars { get; set; }

        public CharTypes CharType { get; set; }
        public bool Required { get; set; }

        /// <summary>
        /// Checks the flags in the order upper, lower, digit, custom and returns the first that is
        /// set; with none set it still returns UpperCaseLetter.
        /// </summary>
        public CharTypes GetRequiredCharType()
        {
            CharTypes chType = CharTypes.UpperCaseLetter;
            if (this.UcLettersChecked) chType = CharTypes.UpperCaseLetter;
            else if (this.LcLettersChecked) chType = CharTypes.LowerCaseLetter;
            else if (this.DigitsChecked) chType = CharTypes.Digit;
            else if (this.CustomCharsChecked) chType = CharTypes.CustomChar;
            return chType;
        }

        /// <summary>
        /// Codes 65 to 90, 97 to 122 and 48 to 57 give A–Z, a–z and 0–9; GetCharsNormalized trims a
        /// copy, so these lists stay whole.
        /// </summary>
        private List<char> _ucLetters = Enumerable.Range(65, 26).Select(x => (char)x).ToList();
        private List<char> _lcLetters = Enumerable.Range(97, 26).Select(x => (char)x).ToList();
        private List<char> _digits = Enumerable.Range(48, 10).Select(x => (char)x).ToList();

        private static readonly RandomNumberGenerator _random = RandomNumberGenerator.Create();

        /// <summary>
        /// Returns a uniform value from minValue up to but not including maxValue; equal bounds
        /// return minValue without drawing. The shared generator is locked around each read.
        /// </summary>
        private static int NextRandom(int minValue, int maxValue)
        {
            uint range = (uint)(maxValue - minValue);
            if (range == 0) return minValue;
            byte[] buffer = new byte[4];
            // Rejection sampling keeps every remainder equally likely: for range 10, uint.MaxValue
            // % 10 is 5, limit is 4294967290, and the six values from there up are drawn again.
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            uint value;
            do
            {
                lock (_random) _random.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            }
            while (value >= limit);
            return (int)(minValue + value % range);
        }

        public PasswordPart()
        {
            this.UcLettersChecked = true;
            this.LcLettersChecked = true;
            this.DigitsChecked = true;
            this.CustomCharsChecked = false;
            // Only letters and digits are on by default; the custom set is prefilled with
            // punctuation but stays unused until CustomCharsChecked is set.
            this.CustomChars = @"][!" + "\"" + @"#$%&'()*+,.\/;<=>?@^_´:`{|}~-";
        }

        public int GetCharTypeCount()
        {
            int c = 0;
            if (this.UcLettersChecked) c++;
            if (this.LcLettersChecked) c++;
            if (this.DigitsChecked) c++;
            if (this.CustomCharsChecked) c++;
            return c;
        }

        /// <summary>
        /// Values outside the four defined ones report false.
        /// </summary>
        public bool GetHasCharTypeChecked(CharTypes charType)
        {
            switch (charType)
            {
                case CharTypes.UpperCaseLetter:
                    return this.UcLettersChecked;
                case CharTypes.LowerCaseLetter:
                    return this.LcLettersChecked;
                case CharTypes.Digit:
                    return this.DigitsChecked;
                case CharTypes.CustomChar:
                    return this.CustomCharsChecked;
            }
            return false;
        }

        private int GetCountWithoutAmbigousChars(List<char> chars, string charsToAvoid)
        {
            return chars.Count(c => !charsToAvoid.Contains(c));
        }

        /// <summary>
        /// Removes the avoided characters, then drops random members until the list is as long as
        /// the smallest enabled class after the same filtering. With nothing avoided and upper,
        /// lower and digits on, both letter sets are cut to 10 random letters, so each class gets a
        /// third of the pool of 30.
        /// </summary>
        private List<char> GetCharsNormalized(List<char> chars, string charsToAvoid)
        {
            List<char> cc = chars.ToList();
            cc.RemoveAll(c => charsToAvoid.Contains(c));

            //Anzahl Zeichen an den am wenigsten verfügbaren Zeichentypen anpassen
            List<int> counts = new List<int>();
            if (this.UcLettersChecked) counts.Add(this.GetCountWithoutAmbigousChars(this._ucLetters, charsToAvoid));
            if (this.LcLettersChecked) counts.Add(this.GetCountWithoutAmbigousChars(this._lcLetters, charsToAvoid));
            if (this.DigitsChecked) counts.Add(this.GetCountWithoutAmbigousChars(this._digits, charsToAvoid));
            if (this.CustomCharsChecked) counts.Add(this.GetCountWithoutAmbigousChars(this.CustomChars.ToList(), charsToAvoid));
            // A class whose characters are all avoided is left out; otherwise its zero would cut
            // every other class to nothing.
            counts.RemoveAll(c => c == 0);
            int minCount = counts.Count > 0 ? counts.Min() : 0;

            while (cc.Count > minCount)
                cc.RemoveAt(NextRandom(0, cc.Count));

            return cc;
        }

        /// <summary>
        /// List and types grow together under one running index, so types[pos] names the class of
        /// list[pos]. Trimming is redone on each call, so other subsets of the larger classes are
        /// offered each time. An empty pool returns a space and leaves CharType unchanged.
        /// </summary>
        public char GetValue(string charsToAvoid)
        {
            char c = ' ';

            Dictionary<int, CharTypes> types = new Dictionary<int, CharTypes>();
            int i = 0;
            List<char> list = new List<char>();
            if (this.UcLettersChecked)
                foreach (char cl in this.GetCharsNormalized(this._ucLetters, charsToAvoid))
                {
                    list.Add(cl);
                    types.Add(i++, CharTypes.UpperCaseLetter);
                }
            if (this.LcLettersChecked)
                foreach (char cl in this.GetCharsNormalized(this._lcLetters, charsToAvoid))
                {
                    list.Add(cl);
                    types.Add(i++, CharTypes.LowerCaseLetter);
                }
            if (this.DigitsChecked)
                foreach (char cl in this.GetCharsNormalized(this._digits, charsToAvoid))
                {
                    list.Add(cl);
                    types.Add(i++, CharTypes.Digit);
                }
            if (this.CustomCharsChecked)
                foreach (char cl in this.GetCharsNormalized(this.CustomChars.ToList(), charsToAvoid))
                {
                    list.Add(cl);
                    types.Add(i++, CharTypes.CustomChar);
                }

            if (list.Any())
            {
                int pos = NextRandom(0, list.Count);
                this.CharType = types[pos];
                c = list[pos];
            }
            return c;
        }
    }
}
