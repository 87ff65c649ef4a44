/*
 * Tests which of eight audio pairs a mask enables, for a mask held either as AudioPairFlags or as
 * a plain int. Each named method passes its own pair flag to one private helper that casts the int
 * to the flag type and checks whether the two share a bit. The flag-type overloads cast to int and
 * reuse the int overloads.
 */
namespace QUALETRO.Types.Extensions
{
    public static class AudioPairExtensions
    {
        /// <summary>
        /// The same tests on a mask held as the flags type.
        /// </summary>
        public static bool IsFirstPairEnabled(this AudioPairFlags value) => IsFirstPairEnabled((int)value);
        public static bool Is2ndPairEnabled(this AudioPairFlags value) => Is2ndPairEnabled((int)value);
        public static bool Is3rdPairEnabled(this AudioPairFlags value) => Is3rdPairEnabled((int)value);
        public static bool Is4thPairEnabled(this AudioPairFlags value) => Is4thPairEnabled((int)value);
        public static bool Is5thPairEnabled(this AudioPairFlags value) => Is5thPairEnabled((int)value);
        public static bool Is6thPairEnabled(this AudioPairFlags value) => Is6thPairEnabled((int)value);
        public static bool Is7thPairEnabled(this AudioPairFlags value) => Is7thPairEnabled((int)value);
        public static bool Is8thPairEnabled(this AudioPairFlags value) => Is8thPairEnabled((int)value);

        /// <summary>
        /// The int form serves masks that arrive as raw numbers. The int is cast without a range
        /// check, so bits outside the eight pairs are carried along but never tested.
        /// </summary>
        public static bool IsFirstPairEnabled(this int value)
        {
            return IsPairEnabled(value, AudioPairFlags.AudioPair1);
        }
        public static bool Is2ndPairEnabled(this int value)
        {
            return IsPairEnabled(value, AudioPairFlags.AudioPair2);
        }
        public static bool Is3rdPairEnabled(this int value)
        {
            return IsPairEnabled(value, AudioPairFlags.AudioPair3);
        }
        public static bool Is4thPairEnabled(this int value)
        {
            return IsPairEnabled(value, AudioPairFlags.AudioPair4);
        }
        public static bool Is5thPairEnabled(this int value)
        {
            return IsPairEnabled(value, AudioPairFlags.AudioPair5);
        }
        public static bool Is6thPairEnabled(this int value)
        {
            return IsPairEnabled(value, AudioPairFlags.AudioPair6);
        }
        public static bool Is7thPairEnabled(this int value)
        {
            return IsPairEnabled(value, AudioPairFlags.AudioPair7);
        }
        public static bool Is8thPairEnabled(this int value)
        {
            return IsPairEnabled(value, AudioPairFlags.AudioPair8);
        }

        /// <summary>
        /// True when value and flags share any set bit. A value of 0 returns false for every pair,
        /// and several pairs can be enabled at once.
        /// </summary>
        private static bool IsPairEnabled(int value, AudioPairFlags flags)
        {
            var enabledFlags = (AudioPairFlags)value;
            return (enabledFlags & flags) != 0;
        }
    }
}
