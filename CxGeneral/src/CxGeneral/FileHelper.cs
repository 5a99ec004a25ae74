/*
 * Finds the deepest folder that holds all the given files, and turns a file's path relative to a
 * folder into a 16-character upper-case hex string. GetSourceFolder compares each file's directory
 * with the common folder found so far and climbs one parent at a time until the directory lies
 * inside it. GetRelativeFileNameHash uses the same IsInFolder test to decide whether to strip the
 * folder prefix before hashing.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace CxGeneral
{
    /// <summary>
    /// Folder helpers of the project drivers: the common source folder of a set of files, and a
    /// short hash of a file's path relative to it (used inside generated namespace/class names,
    /// so it holds letters and digits only and is the same on every run).
    /// </summary>
    public class FileHelper
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string GetSourceFolder(string[] fileNames)
        {
            // Null means no file has been seen yet, so an empty array returns string.Empty at the
            // end.
            string common = null;
            foreach (string fileName in fileNames)
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
                if (common == null)
                {
                    common = dir;
                    continue;
                }
                // Example: if the common folder is C:\a\b and dir is C:\a\c, the common folder
                // climbs to C:\a, which holds dir, and the loop stops.
                while (!IsInFolder(dir, common))
                {
                    common = Path.GetDirectoryName(common);
                    // GetDirectoryName of a root returns null, so files on different roots (C:\
                    // and D:\) end with an empty string.
                    if (common == null) return string.Empty;
                }
            }
            return common ?? string.Empty;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string GetRelativeFileNameHash(string sourceFolder, string fileName)
        {
            string full = Path.GetFullPath(fileName);
            string relative = full;
            if (!string.IsNullOrEmpty(sourceFolder))
            {
                // Trailing separators are trimmed so that Substring cuts just before the
                // separator, which TrimStart then removes.
                string folder = Path.GetFullPath(sourceFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                if (IsInFolder(full, folder))
                    relative = full.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            }
            using (MD5 md5 = MD5.Create())
            {
                // Backslashes and case are normalized so that the same relative path gives the
                // same hash however it was written.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(relative.Replace('\\', '/').ToLowerInvariant()));
                StringBuilder sb = new StringBuilder();
                // Only the first 8 of MD5's 16 bytes are used, giving 16 hex characters.
                for (int i = 0; i < 8; i++)
                    sb.Append(hash[i].ToString("X2"));
                return sb.ToString();
            }
        }

        private static bool IsInFolder(string path, string folder)
        {
            // A plain prefix match is not enough: C:\ab starts with C:\a, but the next character
            // must be a separator or the end.
            if (!path.StartsWith(folder, StringComparison.OrdinalIgnoreCase)) return false;
            // The EndsWith case covers a folder such as "C:\" that already ends in a separator.
            return path.Length == folder.Length || path[folder.Length] == Path.DirectorySeparatorChar
                || path[folder.Length] == Path.AltDirectorySeparatorChar || folder.EndsWith(Path.DirectorySeparatorChar.ToString());
        }
    }
}
