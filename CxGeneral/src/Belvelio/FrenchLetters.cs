/*
 * Strips accents from Latin letters and turns typographic punctuation into plain ASCII. It does
 * this by running a fixed chain of string replacements, each applied to the result of the previous
 * one, and returns the rewritten copy; no state is shared.
 */
using Belvelio;

namespace Belvelio
{

    public class FrenchLetters
    {

        /// <summary>
        /// A null argument throws at the first Replace call, and an empty string comes back
        /// unchanged.
        /// </summary>
        public static string Replace(string Data)
        {
            // Every replacement yields ASCII and every pattern is non-ASCII, so no step can undo
            // or feed another and the order does not matter; only precomposed characters match,
            // not a base letter followed by a combining mark.
            Data = Data.Replace("à", "a");
            Data = Data.Replace("â", "a");
            Data = Data.Replace("ç", "c");
            Data = Data.Replace("é", "e");
            Data = Data.Replace("è", "e");
            Data = Data.Replace("ê", "e");
            Data = Data.Replace("ë", "e");
            Data = Data.Replace("î", "i");
            Data = Data.Replace("ì", "i");
            Data = Data.Replace("ï", "i");
            Data = Data.Replace("ô", "o");
            Data = Data.Replace("ò", "o");
            Data = Data.Replace("õ", "o");
            Data = Data.Replace("û", "u");
            Data = Data.Replace("ù", "u");
            Data = Data.Replace("ü", "u");
            Data = Data.Replace("ÿ", "y");
            // Ligatures collapse to one letter, so "cœur" becomes "ceur".
            Data = Data.Replace("œ", "e");
            Data = Data.Replace("ä", "a");
            Data = Data.Replace("ö", "o");
            // "straße" becomes "strase".
            Data = Data.Replace("ß", "s");
            Data = Data.Replace("æ", "a");
            Data = Data.Replace("ø", "o");
            Data = Data.Replace("å", "a");
            Data = Data.Replace("À", "A");
            Data = Data.Replace("Â", "A");
            Data = Data.Replace("Ç", "C");
            Data = Data.Replace("È", "E");
            Data = Data.Replace("É", "E");
            Data = Data.Replace("Ê", "E");
            Data = Data.Replace("Ë", "E");
            Data = Data.Replace("Î", "I");
            Data = Data.Replace("Ï", "I");
            Data = Data.Replace("Ô", "O");
            Data = Data.Replace("Ù", "U");
            Data = Data.Replace("Û", "U");
            Data = Data.Replace("Ü", "U");
            Data = Data.Replace("Æ", "A");
            Data = Data.Replace("Ø", "O");
            Data = Data.Replace("Ö", "O");
            Data = Data.Replace("Ä", "A");
            Data = Data.Replace("Å", "A");

            Data = Data.Replace("¥", "y");

            Data = Data.Replace("’", "'");
            Data = Data.Replace("‘", "'");
            Data = Data.Replace("“", "\"");
            Data = Data.Replace("”", "\"");
            // An ellipsis becomes a single period, so "wait…" becomes "wait.".
            Data = Data.Replace("…", ".");
            return Data;
        }

    }

}
