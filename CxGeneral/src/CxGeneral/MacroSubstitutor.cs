using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace CxGeneral
{
    /// <summary>
    /// Expands C preprocessor macros. ProcessMacroLine records each #define with the position
    /// where it stands; Substitute then replaces each use of a macro that comes after its
    /// definition (the last definition before the use wins). Function-like macros take their
    /// arguments in parentheses; "##" pastes tokens; a macro is not expanded again inside its own
    /// expansion. String and character literals and comments are left alone, and an invocation
    /// spanning several lines keeps its line breaks, so later line numbers do not move.
    /// </summary>
    public class MacroSubstitutor
    {
        private static readonly Regex DefineRegex = new Regex("#(\\s)*define(\\s)*([a-zA-Z0-9_$]+)(\\([^\\)]+\\))?([^\\r\\n]*)");

        private readonly List<MacroEntry> _macros = new List<MacroEntry>();

        /// <summary>
        /// Records the macro defined by a "#define" line found at index in the text.
        /// </summary>
        public void ProcessMacroLine(string line, int index)
        {
            Match match = DefineRegex.Match(line);
            if (!match.Success)
            {
                return;
            }
            MacroEntry entry = new MacroEntry();
            entry.Name = match.Groups[3].Value;
            entry.Subst = match.Groups[5].Value.Trim();
            entry.IndexFound = index;
            entry.Length = line.Length;
            if (match.Groups[4].Success)
            {
                entry.Parms = match.Groups[4].Value.Trim('(', ')').Split(',').Select(p => p.Trim()).ToArray();
            }
            _macros.Add(entry);
        }

        /// <summary>
        /// Returns the text with the recorded macros expanded.
        /// </summary>
        public string Substitute(string data)
        {
            return Expand(data, -1, new HashSet<string>());
        }

        /// <summary>
        /// position is where the expanded text stands in the original text (-1: the text is the
        /// original, so each identifier's own index is its position).
        /// </summary>
        private string Expand(string text, int position, HashSet<string> active)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                int end;
                if (c == '"' || c == '\'')
                {
                    end = i + 1;
                    while (end < text.Length && text[end] != c && text[end] != '\n')
                    {
                        end += text[end] == '\\' ? 2 : 1;
                    }
                    end = Math.Min(end + 1, text.Length);
                }
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '/')
                {
                    end = text.IndexOf('\n', i);
                    end = end < 0 ? text.Length : end;
                }
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '*')
                {
                    end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    end = end < 0 ? text.Length : end + 2;
                }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '$')
                {
                    end = i;
                    while (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_' || text[end] == '$'))
                    {
                        end++;
                    }
                    if (!char.IsDigit(c))
                    {
                        string name = text.Substring(i, end - i);
                        MacroEntry macro = active.Contains(name) ? null : Find(name, position < 0 ? i : position);
                        if (macro != null)
                        {
                            string replacement = macro.Subst;
                            int callEnd = end;
                            if (macro.Parms != null)
                            {
                                List<string> args = ReadArguments(text, end, out callEnd);
                                if (args == null)
                                {
                                    sb.Append(name);
                                    i = end;
                                    continue;
                                }
                                replacement = ReplaceParameters(macro, args);
                            }
                            replacement = Regex.Replace(replacement, "\\s*" + Regex.Escape(MacroEntry.Custom) + "\\s*", string.Empty);
                            HashSet<string> inner = new HashSet<string>(active);
                            inner.Add(name);
                            sb.Append(Expand(replacement, position < 0 ? i : position, inner));
                            sb.Append(PreProcessingHelpers.FillNewLine(text.Substring(i, callEnd - i)));
                            i = callEnd;
                            continue;
                        }
                    }
                }
                else
                {
                    end = i + 1;
                }
                sb.Append(text, i, end - i);
                i = end;
            }
            return sb.ToString();
        }

        /// <summary>
        /// The last definition of name that ends before position, or null.
        /// </summary>
        private MacroEntry Find(string name, int position)
        {
            MacroEntry found = null;
            foreach (MacroEntry entry in _macros)
            {
                if (entry.Name == name && entry.IndexFound + entry.Length <= position)
                {
                    found = entry;
                }
            }
            return found;
        }

        /// <summary>
        /// Reads "( arg, ... )" after optional white space from start; null when no parenthesis
        /// follows or it is not closed. Commas inside nested parentheses do not split.
        /// </summary>
        private static List<string> ReadArguments(string text, int start, out int end)
        {
            end = start;
            int i = start;
            while (i < text.Length && char.IsWhiteSpace(text[i]))
            {
                i++;
            }
            if (i >= text.Length || text[i] != '(')
            {
                return null;
            }
            List<string> args = new List<string>();
            int depth = 0;
            int argStart = i + 1;
            for (; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '(')
                {
                    depth++;
                }
                else if (c == ')' && --depth == 0)
                {
                    args.Add(text.Substring(argStart, i - argStart).Trim());
                    end = i + 1;
                    return args;
                }
                else if (c == ',' && depth == 1)
                {
                    args.Add(text.Substring(argStart, i - argStart).Trim());
                    argStart = i + 1;
                }
            }
            return null;
        }

        /// <summary>
        /// The macro's substitution with each parameter replaced by its argument; "..." takes
        /// the remaining arguments as __VA_ARGS__.
        /// </summary>
        private static string ReplaceParameters(MacroEntry macro, List<string> args)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            for (int p = 0; p < macro.Parms.Length; p++)
            {
                if (macro.Parms[p] == "...")
                {
                    values["__VA_ARGS__"] = string.Join(", ", args.Skip(p).ToArray());
                }
                else
                {
                    values[macro.Parms[p]] = p < args.Count ? args[p] : string.Empty;
                }
            }
            return Regex.Replace(macro.Subst, "[A-Za-z_$][A-Za-z0-9_$]*", m => values.ContainsKey(m.Value) ? values[m.Value] : m.Value);
        }
    }
}
