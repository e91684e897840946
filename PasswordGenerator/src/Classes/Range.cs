/*
 * Holds an inclusive Min/Max pair, both 0 by default; the bound constants 0 and 999 aren't
 * enforced here.
 */
namespace PasswordGenerator.Classes
{
    #region using Directives

    using System;


    #endregion
    #region Namespace-wide definitions
    [Serializable]
    public class Range
    {
        public const int cMinValue = 0;
        public const int cMaxValue = 999;

        public int Min { get; set; }

        public int Max { get; set; }

        public Range()
        {
            Min = Max = 0;
        }


        /// <summary>
        /// No special case for Max 0: with Min 2 and Max 5, both 2 and 5 pass, and 6 fails.
        /// </summary>
        public bool IsValid(int value)
        {
            return value >= Min && value <= Max;
        }

    }
    #endregion
}
