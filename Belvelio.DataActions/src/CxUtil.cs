using System;
using System.Text;

namespace Belvelio.DataActions
{
    public static class CxUtil
    {
        /// <summary>
        /// Removes the characters XML 1.0 cannot hold (control characters other than tab, line
        /// feed and carriage return, lone surrogates, U+FFFE and U+FFFF); null stays null.
        /// </summary>
        public static string sanitizeXmlSpecialCharsString(string text)
        {
            if (text == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    sb.Append(c).Append(text[++i]);
                }
                else if (c == '\t' || c == '\n' || c == '\r' || (c >= 0x20 && c < 0xD800) || (c > 0xDFFF && c < 0xFFFE))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The encoding named by a code page number (as Sources.EncodingValue holds it) or by a
        /// web name; UTF-8 when the value is empty or unknown.
        /// </summary>
        public static Encoding GetEncoding(string encodingValue)
        {
            try
            {
                int codePage;
                if (int.TryParse(encodingValue, out codePage))
                {
                    return Encoding.GetEncoding(codePage);
                }
                if (!string.IsNullOrEmpty(encodingValue))
                {
                    return Encoding.GetEncoding(encodingValue);
                }
            }
            catch (ArgumentException)
            {
            }
            catch (NotSupportedException)
            {
            }
            return Encoding.UTF8;
        }
    }
}
