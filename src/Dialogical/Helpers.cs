/*
 * Small shared utilities: random non-negative ids and a character-set membership test on strings.
 */
using System;

namespace Dialogical
{
    public static class Helpers
    {
        static Random _random = new Random();

        // Return random long
        public static long GetRandomLong()
        {
            // NextDouble is in [0,1), so the product falls below 2^63 and the result is a
            // non-negative long.
            return (long)(_random.NextDouble() * 9223372036854775808);
        }

        /// <summary>
        /// True when original contains any character of ofThese; for example
        /// "a-b".ContainsAny("-_") is true.
        /// </summary>
        public static bool ContainsAny(this string original, string ofThese) {
            return original.IndexOfAny(ofThese.ToCharArray()) != -1;
        }
    }
}
