/*
 * Spells a rounded amount in English words using the Indian groups. Words takes off the largest
 * group that fits and hands it to Part, which spells the group count and the remainder through
 * Words again, then trims the spaces that the group names carry.
 */
using System;

namespace Bralerio.Shared
{
    /// <summary>
    /// Number helpers of the Bralerio shared library.
    /// </summary>
    public static class NumberEx
    {
        private static readonly string[] units = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
            "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
        private static readonly string[] tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };

        /// <summary>
        /// The amount in words in the Indian numbering system (Crore, Lakh, Thousand, Hundred).
        /// </summary>
        public static string ToWord(double number)
        {
            // Math.Round rounds halves to even, so 2.5 gives Two and 3.5 gives Four.
            return Words((long)Math.Round(number));
        }

        private static string Words(long value)
        {
            // For example, 12345678 gives One Crore, then 2345678 gives Twenty Three Lakh Forty
            // Five Thousand Six Hundred Seventy Eight.
            if (value >= 10000000) return Part(value / 10000000, " Crore ", value % 10000000);
            if (value >= 100000) return Part(value / 100000, " Lakh ", value % 100000);
            if (value >= 1000) return Part(value / 1000, " Thousand ", value % 1000);
            if (value >= 100) return Part(value / 100, " Hundred ", value % 100);
            if (value >= 20) return tens[value / 10] + (value % 10 == 0 ? "" : " " + units[value % 10]);
            return units[value];
        }

        private static string Part(long count, string name, long rest)
        {
            return (Words(count) + name + (rest == 0 ? "" : Words(rest))).Trim();
        }
    }
}
