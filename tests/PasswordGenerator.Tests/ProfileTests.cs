/*
 * Checks Profile.GeneratePassword directly, with no window, by generating many passwords and
 * testing each against the configured minimums.
 */
using System.Collections.Generic;
using System.Linq;

using PasswordGenerator.Classes;
using Xunit;

namespace PasswordGenerator.Tests
{
    public class ProfileTests
    {
        private static PasswordPart Part(bool upper, bool lower, bool digits, bool custom)
        {
            return new PasswordPart() { UcLettersChecked = upper, LcLettersChecked = lower, DigitsChecked = digits, CustomCharsChecked = custom };
        }

        [Fact]
        public void RequiredKindsArePinnedToDifferentPositions()
        {
            Profile profile = new Profile() { Length = 4, AllowDuplicatesAfter = 3 };
            profile.PasswordParts = new List<PasswordPart>()
            {
                Part(true, false, true, false), Part(false, true, false, true), Part(true, true, false, false), Part(false, true, true, false)
            };
            // Upper case, digit and custom each need exactly one character. Custom fits only
            // position 1, upper only 0 or 2, and digit only 0 or 3. If upper takes 0, the digit
            // must go to 3, so the kinds have to land on distinct positions.
            foreach (PasswordPart.CharTypes t in new[] { PasswordPart.CharTypes.UpperCaseLetter, PasswordPart.CharTypes.Digit, PasswordPart.CharTypes.CustomChar })
                profile.Ranges[t].Min = profile.Ranges[t].Max = 1;
            string custom = new PasswordPart().CustomChars;

            // Repeating 400 times makes a placement that puts two required kinds on one position
            // very likely to surface.
            for (int i = 0; i < 400; i++)
            {
                string password = profile.GeneratePassword();
                Assert.Equal(4, password.Length);
                Assert.Contains(password, char.IsUpper);
                Assert.Contains(password, char.IsDigit);
                Assert.Contains(password, c => custom.Contains(c));
            }
        }

        [Fact]
        public void MinimumWithoutMaximumIsStillGuaranteed()
        {
            Profile profile = new Profile(true);
            // Only Min is raised and Max keeps the value Profile(true) gave it, yet every password
            // must still hold two digits.
            profile.Ranges[PasswordPart.CharTypes.Digit].Min = 2;

            for (int i = 0; i < 100; i++)
            {
                string password = profile.GeneratePassword();
                Assert.True(password.Count(char.IsDigit) >= 2, password);
            }
        }
    }
}
