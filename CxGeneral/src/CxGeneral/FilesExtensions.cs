/*
 * Maps each source language to its file extensions and answers whether a file name or extension
 * belongs to one language or to any known one. GetExtensions picks the list for an ExtensionType
 * and joins several lists for the combined VB and script kinds. Every check ends in IsIn, which
 * compares case-insensitively and treats null or empty as unknown. additionalExtensions is shared
 * static state and counts only in isKnownExtension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CxGeneral
{
    /// <summary>
    /// Source-file kinds a project type accepts.
    /// </summary>
    public enum ExtensionType
    {
        C,
        VbNet,
        VB6,
        /// <summary>
        /// Accepts both the VB6 and the .NET Visual Basic extensions.
        /// </summary>
        VISUALBASIC,
        /// <summary>
        /// Also accepts HTML and ASP pages, which can hold VBScript.
        /// </summary>
        VBScript,
        ASP,
        APEX,
        /// <summary>
        /// GetExtensions has no case for this value, so it falls to the default: .js plus the HTML
        /// extensions.
        /// </summary>
        ValidJScriptExtensions
    }

    public enum ExtensionTypeSubType
    {
        /// <summary>
        /// The hasKnownExtension overload taking this type never reads the value; any value checks
        /// the VB6 list.
        /// </summary>
        VB6_EXT
    }

    /// <summary>
    /// The file extensions of each source language (lower case, with the dot) and checks of
    /// file names against them; all comparisons ignore case.
    /// </summary>
    public static class FilesExtensions
    {
        public static string[] cExtensions = { ".c", ".cpp", ".cc", ".cxx", ".h", ".hpp", ".hh", ".hxx" };
        public static string[] csharpExtensions = { ".cs" };
        public static string[] javaExtensions = { ".java", ".jsp" };
        public static string[] javaScriptExtensions = { ".js" };
        public static string[] htmlExtensions = { ".htm", ".html" };
        public static string[] aspExtensions = { ".asp", ".asa" };
        public static string[] aspnetExtensions = { ".aspx", ".ascx", ".master" };
        /// <summary>
        /// ".cls" is also in vb6Extensions, so a .cls file passes both the APEX and the VB6 checks.
        /// </summary>
        public static string[] apexExtensions = { ".cls", ".trigger", ".page", ".component" };
        public static string[] phpExtensions = { ".php" };
        /// <summary>
        /// Visual Basic .NET sources (the files a .vbproj lists).
        /// </summary>
        public static string[] vbsExtensions = { ".vb" };
        public static string[] vbScriptExtensions = { ".vbs" };
        public static string[] vb6Extensions = { ".bas", ".cls", ".frm", ".ctl" };

        /// <summary>
        /// Extensions counted as source beyond the built-in lists (set by
        /// FileSystemUtils.ExtensionsConfiguration).
        /// </summary>
        public static string[] additionalExtensions = new string[0];

        /// <summary>
        /// Single-list cases return the public field array itself, so a change to that array shows
        /// up in every later check. Combined cases return a new array on each call.
        /// </summary>
        public static string[] GetExtensions(ExtensionType type)
        {
            switch (type)
            {
                case ExtensionType.C:
                    return cExtensions;
                case ExtensionType.VbNet:
                    return vbsExtensions;
                case ExtensionType.VB6:
                    return vb6Extensions;
                case ExtensionType.VISUALBASIC:
                    // Lists VB6 first, then .vb; order does not change any check result.
                    return vb6Extensions.Concat(vbsExtensions).ToArray();
                case ExtensionType.VBScript:
                    return vbScriptExtensions.Concat(htmlExtensions).Concat(aspExtensions).ToArray();
                case ExtensionType.ASP:
                    return aspExtensions;
                case ExtensionType.APEX:
                    return apexExtensions;
                default:
                    return javaScriptExtensions.Concat(htmlExtensions).ToArray();
            }
        }

        /// <summary>
        /// True when the extension (e.g. ".cs") belongs to any source language.
        /// </summary>
        public static bool isKnownExtension(string extension)
        {
            // additionalExtensions is listed last and counts here only, not in the per-type
            // checks.
            return IsIn(extension, cExtensions, csharpExtensions, javaExtensions, javaScriptExtensions, htmlExtensions, aspExtensions,
                aspnetExtensions, apexExtensions, phpExtensions, vbsExtensions, vbScriptExtensions, vb6Extensions, additionalExtensions);
        }

        public static bool hasKnownExtension(string fileName, ExtensionType type)
        {
            return hasKnownExtension(fileName, GetExtensions(type));
        }

        public static bool hasKnownExtension(string fileName, ExtensionTypeSubType type)
        {
            return hasKnownExtension(fileName, vb6Extensions);
        }

        public static bool hasKnownExtension(string fileName, string[] extensions)
        {
            // Path.GetExtension keeps only the last dot part with its dot ("a.tar.cpp" gives
            // ".cpp"). A name without an extension gives an empty string, which IsIn rejects.
            return IsIn(Path.GetExtension(fileName), extensions);
        }

        /// <summary>
        /// The file name without its extension when that extension is one of type's, else the
        /// name unchanged.
        /// </summary>
        public static string removeKnownExtension(string fileName, ExtensionType type)
        {
            // Example: "Main.CPP" with type C matches ".cpp" ignoring case, so its 4 characters
            // are cut, giving "Main".
            return hasKnownExtension(fileName, type) ? fileName.Substring(0, fileName.Length - Path.GetExtension(fileName).Length) : fileName;
        }

        public static bool isAspExtension(string extension)
        {
            return IsIn(extension, aspExtensions);
        }

        public static bool isAspNetExtension(string extension)
        {
            return IsIn(extension, aspnetExtensions);
        }

        public static bool isApexExtension(string extension)
        {
            return IsIn(extension, apexExtensions);
        }

        public static bool isJavaScriptExtension(string extension)
        {
            return IsIn(extension, javaScriptExtensions);
        }

        private static bool IsIn(string extension, params string[][] lists)
        {
            // Any stops at the first list that contains the extension.
            return !string.IsNullOrEmpty(extension) && lists.Any(l => l.Contains(extension, StringComparer.OrdinalIgnoreCase));
        }
    }
}
