using System;
using System.Collections;

namespace ProofReader
{
    /// <summary>
    /// The string helpers that ProofReader uses to read a script line as words.
    /// </summary>
    static class cStringFunctions
    {
        public static String stripLeading(String text)
        {
            return text.TrimStart(' ', '\t');
        }

        public static String stripEnding(String text)
        {
            return text.TrimEnd(' ', '\t');
        }

        /// <summary>
        /// The n-th word, counted from 1, with whitespace and commas between words. Returns ""
        /// when the text has fewer than n words.
        /// </summary>
        public static String getWord(String text, int n)
        {
            return getWord(text, n, false);
        }

        /// <summary>
        /// With keepCommas the words are split at whitespace only, as read, so they match the raw
        /// token list that ProofReader builds from a line.
        /// </summary>
        public static String getWord(String text, int n, bool keepCommas)
        {
            if (keepCommas == false)
            {
                text = stripChar(text, ",");
            }
            ArrayList words = removeWhiteSpaceFromArray(text.Split());
            if (n < 1 || n > words.Count)
            {
                return "";
            }
            return words[n - 1].ToString();
        }

        public static int getLength(String text)
        {
            return removeWhiteSpaceFromArray(stripChar(text, ",").Split()).Count;
        }

        public static String stripBrackets(String text)
        {
            foreach (char bracket in "()[]{}")
            {
                text = text.Replace(bracket, ' ');
            }
            return text;
        }

        public static String stripChar(String text, String ch)
        {
            return text.Replace(ch, " ");
        }

        public static ArrayList removeWhiteSpaceFromArray(String[] array)
        {
            ArrayList words = new ArrayList();
            foreach (String word in array)
            {
                if (String.IsNullOrWhiteSpace(word) == false)
                {
                    words.Add(word);
                }
            }
            return words;
        }

        public static int countTokens(String text, String token)
        {
            return (text.Length - text.Replace(token, "").Length) / token.Length;
        }

        /// <summary>
        /// The position of each comma in the line, counted from 1.
        /// </summary>
        public static ArrayList CommaPos(String text)
        {
            ArrayList positions = new ArrayList();
            for (int i = text.IndexOf(','); i != -1; i = text.IndexOf(',', i + 1))
            {
                positions.Add(i + 1);
            }
            return positions;
        }
    }
}
