/*
 * Joins a sequence's items with a separator, dropping null items before calling ToString on the
 * rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belvelio.RalraTia
{
    public static class ExtensionMethod
    {
        /// <summary>
        /// A null source or an empty separator throws ArgumentException. For {1, null, 3} with ",
        /// ", the result is "1, 3".
        /// </summary>
        public static string ToString<T>(this IEnumerable<T> source, string separator)
        {

            if(source == null )
            {
                throw new ArgumentException("source can not be null.");
            }
            if(string.IsNullOrEmpty(separator))
            {
                throw new ArgumentException("separator can not be null or empty.");
            }
            var ss = source.Where(s => s != null).Select(s => s.ToString()).ToArray();
            return string.Join(separator, ss);
        }
    }
}
