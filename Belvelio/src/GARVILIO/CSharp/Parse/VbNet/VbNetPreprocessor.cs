/*
 * Rewrites VB.NET source text into a simplified, lowercased form through a chain of string and
 * regex replacements. preProcessFile reads the file and first rewrites Dim declarations and LINQ
 * query expressions. It then lowercases everything and applies whole-text keyword replacements.
 * Next it walks the physical lines, joining " _" continuation lines into one logical line for the
 * per-line transforms and splitting each result back on newlines, and finally overwrites the same
 * file. Many replacements pad with spaces or keep newline counts, so output lines tend to stay
 * aligned with source lines and columns. PreProcessData separately copies the named file,
 * unchanged, to the temporary file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Runtime.CompilerServices;
using CxGeneral;
using System.Collections;

namespace GARVILIO.CSharp.Parse.VbNet
{
 /// <summary>
 /// Subclass of PreProcessor; fileName and tmpFileName are not declared here and so come from the
 /// base class.
 /// </summary>
 class VbNetPreprocessor : PreProcessor
 {
  /// <summary>
  /// Holds the source file only while PreProcessData runs; it is reset to null once the copy is
  /// written.
  /// </summary>
  protected System.IO.FileInfo sourceFile;
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void PreProcessData()
  {
   sourceFile = new System.IO.FileInfo(fileName);

   // A path that names a directory is skipped and no temporary file is written.
   if (System.IO.Directory.Exists(sourceFile.FullName))
   {
    return;
   }

   // The text is copied as read; none of this class's transformations run on this path.
   string str = ParsingHelpers.ReadFromFile(sourceFile.FullName, "VbNetPreprocessor");

   ParsingHelpers.WriteToFile(tmpFileName, str, false, "VbNetPreprocessor");
   sourceFile = null;
  }

  /// <summary>
  /// Returns true only when every token occurs somewhere in the line as a plain substring, and true
  /// for an empty token list; VbSplitVarDec uses it to require both "," and "dim" before " as ".
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static bool isTokensExist(string line, params string[] tokens)
  {
   line = line.Trim();
   foreach (string token in tokens)
   {
    if (line.IndexOf(token) == -1)
    {
     return false;
    }
   }
   return true;
  }

  /// <summary>
  /// Looks only at the first apostrophe: if an odd number of double quotes precede it, it is taken
  /// to be inside a string literal and false is returned; e.g. for "x = 1 ' note" no quote precedes
  /// it, so the result is true with startPos 6.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static bool isVbCommentExist(String line, out int startPos)
  {
   startPos = line.IndexOf("'");
   if (startPos == -1)
   {
    return false;
   }
   int quateCount = 0;
   for (int i = 0; i < startPos && i < line.Length; i++)
   {
    if (line[i] == '"')
    {
     quateCount++;
    }
   }
   if ((quateCount % 2) == 1)
   {
    return false;
   }
   return true;
  }

  /// <summary>
  /// True when the piece contains "As" with whitespace on both sides, in any case; "Dim x As
  /// Integer" is true, "Dim x" false, so proceedIdentifiers leaves typed pieces alone.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private bool isDimTypeDefined(String expression)
  {
   Regex regex = new Regex(@"\sAs\s", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);

   Match match = regex.Match(expression, 0);

   if (match.Success)
   {
    return true;
   }
   return false;
  }

  /// <summary>
  /// The pattern matches any "=" with its surrounding whitespace, so success only means the piece
  /// contains an equals sign somewhere.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private Match isDimInitialzed(String expression)
  {
   Regex regex = new Regex(@"\s*=\s*", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);

   return regex.Match(expression, 0);
  }

  /// <summary>
  /// Returns the number of Split parts, which is the occurrence count plus one; callers only
  /// compare an opening count with its closing count, so the extra one cancels. E.g. "a(1" gives 2
  /// for '(' and 1 for ')'.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private int getCountOfBrackets(String identifier, char bracket)
  {
   String[] parts = identifier.Split(new char[] { bracket });
   return parts.Length;
  }

  /// <summary>
  /// Re-joins pieces of a comma split that broke inside brackets: a piece whose (), {} or [] counts
  /// differ is glued to the following pieces, restoring the commas, until all three pairs balance.
  /// E.g. "Dim a(1", " 2)", " b" becomes "Dim a(1, 2)", " b".
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private String[] buildIdentifiers(String[] rawIdentifiers)
  {
   int i = 0;

   List<String> preparedIdentifiers = new List<String>();

   while (i < rawIdentifiers.Length)
   {
    int countOf_LeftCircularBracket = 0;
    int countOf_RightCircularBracket = 0;
    int countOf_LeftCurlyBracket = 0;
    int countOf_RightCurlyBracket = 0;
    int countOf_LeftSquareBracket = 0;
    int countOf_RightSquareBracket = 0;

    String tmp = rawIdentifiers[i];

    // Each pass either extends tmp with the next raw piece or emits it; the loop ends as soon as a
    // piece is emitted.
    while (true)
    {
     bool identifierBuilded = false;

     countOf_LeftCircularBracket = getCountOfBrackets(tmp, '(');
     countOf_RightCircularBracket = getCountOfBrackets(tmp, ')');

     countOf_LeftCurlyBracket = getCountOfBrackets(tmp, '{');
     countOf_RightCurlyBracket = getCountOfBrackets(tmp, '}');

     countOf_LeftSquareBracket = getCountOfBrackets(tmp, '[');
     countOf_RightSquareBracket = getCountOfBrackets(tmp, ']');

     if (countOf_LeftCircularBracket != countOf_RightCircularBracket || countOf_LeftCurlyBracket != countOf_RightCurlyBracket || countOf_LeftSquareBracket != countOf_RightSquareBracket)
     {
      i++;
      if (i < rawIdentifiers.Length)
      {
       tmp = tmp + "," + rawIdentifiers[i];
      }
      else
      {
       // Running out of pieces while still unbalanced, as with a lone "Dim a(1", yields null
       // instead of a partial list; callers then fall back to the raw pieces.
       return null;
      }
     }
     else
     {
      identifierBuilded = true;
      preparedIdentifiers.Add(tmp);
      i++;
     }

     if (identifierBuilded || i >= rawIdentifiers.Length)
     {
      break;
     }
    }
   }

   return preparedIdentifiers.ToArray();
  }

  /// <summary>
  /// Gives every declarator without an As clause the type Any, editing the array in place and
  /// returning it. Without "=" the text is appended; otherwise every "=" in the piece is replaced,
  /// so "b = 5" becomes "b  As Any = 5" and the type sits before the initializer.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private String[] proceedIdentifiers(String[] identifiers)
  {
   for (int i = 0; i < identifiers.Length; i++)
   {
    if (!isDimTypeDefined(identifiers[i]))
    {
     if (!isDimInitialzed(identifiers[i]).Success)
     {
      identifiers[i] = identifiers[i] + " As Any";
     }
     else
     {
      identifiers[i] = identifiers[i].Replace("=", " As Any =");
     }
    }
   }

   return identifiers;
  }

  /// <summary>
  /// Multiline, case-insensitive match for Dim at a line start followed by a space or tab. The
  /// repeated group takes any non-newline character, or a CRLF only when an underscore and
  /// whitespace precede it, so the match spans continuation lines and stops at the first ordinary
  /// line end.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private Match getDimStatement(string fileContent, int startIndex)
  {
   Regex regex = new Regex(@"^(\s)*Dim[\u0020\t]+([\S\u0020\t] | (?<=_(\s)*)\r\n)+", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);

   return regex.Match(fileContent, startIndex);
  }

  /// <summary>
  /// Runs before lowercasing. Each Dim statement is cut out, split on commas, re-bracketed by
  /// buildIdentifiers, given As Any where untyped, re-joined with commas and spliced back; e.g.
  /// "Dim a, b As String" becomes "Dim a As Any, b As String".
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private String FixVariableDeclaration(String fileContent)
  {
   Match dimStatement = getDimStatement(fileContent, 0);
   while (dimStatement != null && dimStatement.Success)
   {
    String fileBegin = fileContent.Substring(0, dimStatement.Index);
    String fileEnd = fileContent.Substring(dimStatement.Index + dimStatement.Value.Length);

    String[] rawIdentifiers = dimStatement.Value.Split(new char[] { ',' });

    String[] identifiers = buildIdentifiers(rawIdentifiers);

    if (identifiers != null)
    {
     identifiers = proceedIdentifiers(identifiers);
    }
    else
    {
     identifiers = rawIdentifiers;
    }

    String newDimStatement = null;

    // Pieces are rejoined with commas and the trailing comma is removed; Split always yields at
    // least one piece, so the statement is never empty.
    foreach (String identifier in identifiers)
    {
     newDimStatement += identifier + ",";
    }

    if (newDimStatement != null && newDimStatement.Length > 0)
    {
     newDimStatement = newDimStatement.Remove(newDimStatement.Length - 1);
    }

    fileContent = fileBegin + newDimStatement + fileEnd;

    // The search resumes after the rewritten text; restarting at the statement's own start would
    // match it again on every pass and never end.
    dimStatement = getDimStatement(fileContent, fileBegin.Length + newDimStatement.Length);
   }

   return fileContent;
  }

  /// <summary>
  /// Case-insensitive match starting at "from", optionally preceded by brackets or whitespace,
  /// running to the end of the line and across CRLFs that follow an underscore continuation.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private Match getLinqStatement(string fileContent, int startIndex)
  {
   Regex regex = new Regex(@"[\(\s]*from  ([\u0020\S\t] | ((?<=_(\s)*)\r\n) )+", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);

   return regex.Match(fileContent, startIndex);
  }

  /// <summary>
  /// Captures the dotted name that follows " in ", e.g. "db.Customers" from "from c in db.Customers
  /// where ...".
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private Match getTokenToReplace(string linqStatement, int startIndex)
  {
   Regex regex = new Regex(@"(?<=\s+in\s+)[\w\.]+", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);

   return regex.Match(linqStatement, startIndex);
  }

  /// <summary>
  /// Replaces each query expression with a call listing its data sources: every name after " in "
  /// is collected, joined with " + " and wrapped as LINQ(...). E.g. "from c in db.Customers _\r\n
  /// where c.Id = 1" becomes "LINQ(db.Customers)\r\n".
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public string LinqToSQL(string fileContent)
  {
   //use regexpt to find linqStatement
   Match linqStatement = getLinqStatement(fileContent, 0);
   while (linqStatement != null && linqStatement.Success)
   {
    //obtains the file's beginning and end
    String fileBegin = fileContent.Substring(0, linqStatement.Index);
    String fileEnd = fileContent.Substring(linqStatement.Index + linqStatement.Value.Length);

    //Creates a string to replace obtained from linqStatement
    int startPoint = 0;
    String statement = linqStatement.Value;
    String[] lines = statement.Split(new char[] { '\n' });

    String newStatement = "LINQ(";

    Match tokenToReplace = getTokenToReplace(statement, startPoint);
    bool first = true;
    while (tokenToReplace != null && tokenToReplace.Success)
    {
     String token = tokenToReplace.Value;
     if (first)
     {
      newStatement += token;
      first = false;
     }
     else
     {
      newStatement = newStatement + " + " + token;
     }

     // Searching past the previous source finds the next " in " clause of the same query, so joins
     // and nested sources are all listed.
     startPoint = tokenToReplace.Index + tokenToReplace.Value.Length;
     tokenToReplace = getTokenToReplace(statement, startPoint);
    }
    if (!first)
    {
     newStatement += ")";
     // One CRLF is appended for each newline inside the original statement, so the file keeps its
     // line count.
     for (int i = 1; i < lines.Length; i++)
     {
      newStatement = newStatement + '\r' + '\n';
     }
    }
    else
    {
     // With no " in " source found, the statement is left exactly as it was.
     newStatement = statement;
    }

    fileContent = fileBegin + newStatement + fileEnd;

    // Resuming after the replacement keeps the loop from re-matching the text it just produced or
    // a statement it left unchanged.
    linqStatement = getLinqStatement(fileContent, fileBegin.Length + newStatement.Length);
   }
   return fileContent;
  }

  /// <summary>
  /// Overwrites the given file with the transformed text and returns the same path. Dim and LINQ
  /// rewrites run first, then lowercasing, then whole-text replacements, then the per-logical-line
  /// pass.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public string preProcessFile(string preProcessedFile)
  {
   FileInfo f = new FileInfo(preProcessedFile);
   string str = ParsingHelpers.ReadFromFile(f.FullName, "VbNet:preProcessfile");

   str = FixVariableDeclaration(str);
   str = LinqToSQL(str);

   const string saveCtypesFromFurtherTransform = @"(ctype|cbool|cbyte|cchar|cdate|cdbl|cdec|cint|clng|cobj|csbyte|cshort|csng|cstr|cuint|culong|cushort)";

   // Square brackets become spaces, so columns stay where they were.
   str = str.Replace("[", " ");
   str = str.Replace("]", " ");

   // Every later literal search is lowercase and depends on this step; mixed-case text inserted
   // afterwards, such as "Nothing" or the "Cx" prefixes, is not lowered again and is not hit by
   // later lowercase searches.
   str = str.ToLower();

   str = RemoveNot(str);
   str = RemoveOverloads(str);
   str = RemoveOverrides(str);
   str = RemoveConst(str);
   str = RemoveWithEvents(str);
   str = RemoveRaiseEvent(str);
   str = TransformIsNothing(str);
   str = TransformIsNot(str);
   str = TransformStaticToShare(str);
   str = RemovePartial(str);
   // Because "gettype()" is renamed to "Gxettype()" here, RemoveGetType, which blanks lines
   // containing "gettype(", later spares lines whose GetType call has no argument.
   str = RemoveCtypes(str, saveCtypesFromFurtherTransform);
   str = RemoveDirectCast(str);
   str = ReplaceIs(str);
   str = RemoveExistSub(str);
   str = RemoveSpecialChars(str);
   str = FixSetterValue(str);
   str = FixNewStatements(str);
   // Region directives become apostrophe comments, which the per-line loop then strips.
   str = RemoveRegions(str);
   // Dropping the " _" after an attribute's ">" stops the per-line loop from joining the attribute
   // with the next line.
   str = RemoveAttributesWithNewLine(str);
   str = RemoveAttributesWithOfType(str);
   str = RemoveFriends(str);

   // Splitting on '\n' leaves a trailing '\r' on CRLF lines; it is trimmed when each line is added
   // to exec.
   String[] lines = str.Split(new char[] { '\n' });
   IList<string> listFile = new List<string>();

   string exec = "";

   foreach (string line in lines)
   {
    exec += line.TrimEnd('\r').TrimEnd(' ');

    // A line ending in " _" is a continuation: it stays in exec followed by a '\n', and processing
    // waits until the logical line is complete.
    if (line.Trim().IndexOf(" _") != -1 && (line.Trim().IndexOf(" _") == (line.Trim().Length - " _".Length)))
    {
     exec += '\n';
     continue;
    }


    int pos;
    // Comment stripping sees the whole logical line, so a comment on any physical line but the
    // last also drops the lines after it.
    if (isVbCommentExist(exec, out pos))
    {
     exec = exec.Substring(0, pos);
    }
    // These transforms see the joined logical line; those that blank it go through EmptyList, so
    // the split below still gives one output line per physical line.
    exec = VbSplitVarDec(exec);
    exec = RemoveHandles(exec);
    exec = RemoveAddHandler(exec);
    exec = RemoveAddressOf(exec);
    exec = RemoveFor(exec);
    exec = RemoveNext(exec);
    exec = RemoveGetType(exec);
    exec = RemoveVbTemplates(exec);
    exec = RemoveElseIf(exec);
    exec = RemoveEnd(exec);
    ////Moved to separated method due to not correctly checking of Sub context
    exec = AddModiferToSub(exec);
    exec = SetModuleAsClass(exec);
    string[] execList = exec.Split(new char[] { '\n' });
    for (int i = 0; i < execList.Length; i++)
    {
     listFile.Add(execList[i]);
    }
    exec = "";
   }

   string[] newtofile = new string[listFile.Count];
   listFile.CopyTo(newtofile, 0);
   // WriteAllLines joins the lines with the platform newline and replaces the input file.
   File.WriteAllLines(preProcessedFile, newtofile);

   return preProcessedFile;
  }

  /// <summary>
  /// "friend " becomes seven spaces of the same length; like the other keyword removals, this is a
  /// plain substring replacement over the whole text.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveFriends(String fileContent)
  {
   String str = fileContent;
   str = str.Replace("friend ", "       ");
   return str;
  }

  /// <summary>
  /// Replaces "&gt;" followed by an underscore continuation and its newline with "&gt; " and a
  /// CRLF, keeping the line break but dropping the underscore.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveAttributesWithNewLine(String fileContent)
  {
   String str = fileContent;
   Regex regEx = new Regex(@">(\s)*(_)(\s)*\n");
   str = regEx.Replace(str, @"> " + "\r\n");
   return str;
  }

  /// <summary>
  /// "(of " becomes "(" plus three spaces, the same length, over the whole text.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveAttributesWithOfType(String fileContent)
  {
   String str = fileContent;
   str = str.Replace("(of ", "(   ");
   return str;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private string FixMemberAccess(String fileContent)
  {
   String str = fileContent;
   Regex regex = new Regex(@"([^_]\r\n\s*(\w+(\.\w+)+))(\s+(\w+(\s*\,\s*\w+)*))?(\s*\r\n)");
   Match match = regex.Match(fileContent);

   while (match.Success)
   {
    GroupCollection gc = match.Groups;
    if (!(gc[4].Value.Contains("\r") || gc[4].Value.Contains("\n")))
    {
     string replacement = gc[1].Value + "(" + gc[4].Value + ")" + gc[7].Value;
     str = str.Replace(match.Value, replacement);
    }
    match = regex.Match(str, match.Index + 3);
   }

   return str;
  }

  /// <summary>
  /// Only the first "module" bounded by non-word characters or line ends is changed; "class " has
  /// the same six characters, so the line length is kept.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string SetModuleAsClass(string modifiedLine)
  {
   Regex regEx = new Regex(@"(\W|^)module(\W|$)");
   Match m = regEx.Match(modifiedLine);
   if (m.Success)
   {
    return modifiedLine.Substring(0, m.Index) + m.Value.Replace("module", "class ") + modifiedLine.Substring(m.Index + m.Length);
   }
   else
   {
    return modifiedLine;
   }
  }

  /// <summary>
  /// Any logical line containing "addhandler " is reduced to its newlines by EmptyList.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveAddHandler(string modifiedLine)
  {
   int index = modifiedLine.IndexOf("addhandler ");
   if (index == -1)
   {
    return modifiedLine;
   }
   return EmptyList(modifiedLine);
  }

  /// <summary>
  /// Padding with the same number of spaces, here and in the removals below, keeps character
  /// columns; matches are plain substrings, so they also hit text inside longer words or string
  /// literals.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveNot(String fileContent)
  {
   return fileContent.Replace("not ", "".PadRight("not ".Length));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveOverloads(String fileContent)
  {
   return fileContent.Replace("overloads ", "".PadRight("overloads ".Length));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveOverrides(String fileContent)
  {
   return fileContent.Replace("overrides ", "".PadRight("overrides ".Length));
  }

  /// <summary>
  /// " is " with spaces on both sides becomes " = ", the same length.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string ReplaceIs(String fileContent)
  {
   return fileContent.Replace(" is ", " = ");
  }

  /// <summary>
  /// "exit sub" becomes eight spaces.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveExistSub(string fileContent)
  {
   return fileContent.Replace("exit sub", "".PadLeft("exit sub".Length));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveConst(string fileContent)
  {
   return fileContent.Replace("const ", "      ");
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveWithEvents(string fileContent)
  {
   return fileContent.Replace("withevents ", "".PadLeft("withevents ".Length));
  }

  /// <summary>
  /// Any logical line containing "addressof " is blanked by EmptyList.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveAddressOf(string modifiedLine)
  {
   int index = modifiedLine.IndexOf("addressof ");
   if (index == -1)
   {
    return modifiedLine;
   }
   return EmptyList(modifiedLine);
  }

  /// <summary>
  /// A leading space is required, so "raiseevent" at the very start of the text is not matched.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveRaiseEvent(string fileContent)
  {
   return fileContent.Replace(" raiseevent ", "            ");
  }

  /// <summary>
  /// "is nothing" and "= Nothing " are both ten characters, and the capital N is not lowered again.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string TransformIsNothing(string fileContent)
  {
   return fileContent.Replace("is nothing", "= Nothing ");
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private string TransformIsNot(string fileContent)
  {
   return fileContent.Replace(" isnot ", " <>   ");
  }

  /// <summary>
  /// "static " and "shared " are both seven characters.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string TransformStaticToShare(string fileContent)
  {
   return fileContent.Replace("static ", "shared ");
  }

  /// <summary>
  /// Unlike the other removals, "partial" needs no following space, so every occurrence is blanked.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemovePartial(string fileContent)
  {
   return fileContent.Replace("partial", "       ");
  }

  /// <summary>
  /// Blanks the whole logical line if "for " appears anywhere in it, including at the end of a
  /// longer word; RemoveNext, RemoveGetType and RemoveElseIf work the same way.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveFor(string modifiedLine)
  {
   int index = modifiedLine.IndexOf("for ");
   if (index == -1)
   {
    return modifiedLine;
   }
   return EmptyList(modifiedLine);
  }

  /// <summary>
  /// Returns only the line's '\n' characters, so a logical line joined from three physical lines
  /// (two '\n') becomes "\n\n" and still splits into three empty lines; a single physical line
  /// becomes empty.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string EmptyList(string modifiedLine)
  {
   string newline;
   int count = 0;
   for (int i = 0; i < modifiedLine.Length; i++)
   {
    if (modifiedLine[i] == '\n')
    {
     count++;
    }
   }
   newline = string.Empty.PadLeft(count, '\n');
   return newline;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveNext(string modifiedLine)
  {
   int index = modifiedLine.IndexOf("next ");
   if (index == -1)
   {
    return modifiedLine;
   }
   return EmptyList(modifiedLine);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveGetType(string modifiedLine)
  {
   int index = modifiedLine.IndexOf("gettype(");
   if (index == -1)
   {
    return modifiedLine;
   }
   return EmptyList(modifiedLine);
  }

  /// <summary>
  /// Returns as many spaces as value has characters, used to blank matched text without shifting
  /// the text after it.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string GeneratePaddingString(string value)
  {
   string result = "";
   result = result.PadRight(value.Length);

   return result;
  }

  /// <summary>
  /// Renames a setter's parameter to "value": for each "set(byval name as" whose name is not
  /// already value, every occurrence of the name bounded by non-word characters up to the next "end
  /// set" is rewritten, then the old block is replaced in the text. E.g. " set(byval v as integer)
  /// x = v end set" becomes " set(byval value as integer) x = value end set".
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string FixSetterValue(string modifiedLine)
  {
   Regex regEx = new Regex(@"\sset\s*\(\s*(byval|byref)?\s+(\w+)\s+as\W");
   Match m = regEx.Match(modifiedLine);

   while (m.Success)
   {
    if (!m.Groups[2].Value.Equals("value"))
    {
     int endSetfunction = modifiedLine.IndexOf("end set", m.Index);

     String oldSetterBodyPart = modifiedLine.Substring(m.Index, endSetfunction - m.Index + "end set".Length);
     String newSetterBodyPart = oldSetterBodyPart;

     Regex regEx2 = new Regex(@"\W" + m.Groups[2] + @"\W");

     Match m2 = regEx2.Match(oldSetterBodyPart);

     while (m2.Success)
     {
      oldSetterBodyPart = oldSetterBodyPart.Replace(m2.Value, m2.Value[0] + "value" + m2.Value[m2.Value.Length - 1]);
      // Resuming one character past the previous match lets an occurrence that shares a boundary
      // character with the last one still be found.
      m2 = regEx2.Match(oldSetterBodyPart, m2.Index + 1);
     }

     modifiedLine = modifiedLine.Replace(newSetterBodyPart, oldSetterBodyPart);
    }
    m = regEx.Match(modifiedLine, m.Index + 1);
   }

   return modifiedLine;
  }

  /// <summary>
  /// Drops a "with {...}" initializer after "new Type", keeping "new Type"; e.g. "x = new point
  /// with {.x = 1}" becomes "x = new point". Matches whose six preceding characters are "select",
  /// as in "select new t with {...}", are left unchanged.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string FixNewStatements(string modifiedLine)
  {
   Regex regEx = new Regex(@"(\Wnew\s+\w+)\s+with\s+\{[^}]+\}");
   Match m = regEx.Match(modifiedLine);

   while (m.Success)
   {
    if (m.Index < 6 || !modifiedLine.Substring(m.Index - 6, 6).Equals("select"))
    {
     // string.Replace rewrites every identical copy of the matched text, not only this occurrence.
     modifiedLine = modifiedLine.Replace(m.Value, m.Groups[1].Value);
    }
    m = regEx.Match(modifiedLine, m.Index + 1);
   }

   return modifiedLine;
  }

  /// <summary>
  /// Keeps only the expression of each "directcast(expr, type)": "directcast(" and "type)" become
  /// spaces, and the comma and the spaces after it are dropped. E.g. "directcast(x, foo)" (18
  /// characters) becomes eleven spaces, "x" and four spaces (16 characters).
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveDirectCast(string modifiedLine)
  {
   Regex regEx = new Regex(@"(directcast\s*\()\s*([^,]*)\,\s*([^\)]*\))",
    RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
   Match m = regEx.Match(modifiedLine);
   long previousIndex;

   if (m.Success)
   {
    StringBuilder newLine = new StringBuilder();
    previousIndex = 0;

    while (m.Success)
    {
     string padding1 = m.Groups[1] != null ? GeneratePaddingString(m.Groups[1].Value) : "";
     string expression = m.Groups[2] != null ? m.Groups[2].Value : "";
     string padding2 = m.Groups[3] != null ? GeneratePaddingString(m.Groups[3].Value) : "";

     newLine.Append(modifiedLine.Substring((int)previousIndex, m.Groups[1].Index - (int)previousIndex));
     newLine.Append(padding1 + expression + padding2);
     // Text between matches is copied from previousIndex; the tail after the last match is
     // appended once the loop ends.
     previousIndex = m.Groups[3].Index + m.Groups[3].Length;
     m = m.NextMatch();
    }
    newLine.Append(modifiedLine.Substring((int)previousIndex, modifiedLine.Length - (int)previousIndex));

    return newLine.ToString();
   }
   else
   {
    return modifiedLine;
   }
  }

  /// <summary>
  /// Replaces "(of ..." with spaces and drops the closing ")", so "foo(of t)" becomes "foo"
  /// followed by five spaces.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveVbTemplates(string modifiedLine)
  {
   Regex regEx = new Regex(@"(  \(\s*of[^\)]*)\)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
   Match m = regEx.Match(modifiedLine);
   long previousIndex;

   if (m.Success)
   {
    StringBuilder newLine = new StringBuilder();
    previousIndex = 0;

    while (m.Success)
    {
     string padding = m.Groups[1] != null ? GeneratePaddingString(m.Groups[1].Value) : "";
     newLine.Append(modifiedLine.Substring((int)previousIndex, m.Groups[1].Index - (int)previousIndex));
     newLine.Append(padding);
     previousIndex = m.Index + m.Length;
     m = m.NextMatch();
    }
    if (previousIndex != 0)
    {
     newLine.Append(modifiedLine.Substring((int)previousIndex, modifiedLine.Length - (int)previousIndex));
    }

    return newLine.ToString();
   }
   else
   {
    return modifiedLine;
   }
  }

  /// <summary>
  /// Renames conversion calls, e.g. "cint(" to "Cxint(", by plain substring replacement; because
  /// this runs after lowercasing, the mixed-case results are left alone by the later lowercase
  /// searches.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveCtypes(string modifiedLine, string type)
  {
   modifiedLine = modifiedLine.Replace("ctype(", "Cxtype(");
   modifiedLine = modifiedLine.Replace("cbool(", "Cxbool(");
   modifiedLine = modifiedLine.Replace("cbyte(", "Cxbyte(");
   modifiedLine = modifiedLine.Replace("cchar(", "Cxchar(");
   modifiedLine = modifiedLine.Replace("cdate(", "Cxdate(");
   modifiedLine = modifiedLine.Replace("cdbl(", "Cxdbl(");
   modifiedLine = modifiedLine.Replace("cdec(", "Cxdec(");
   modifiedLine = modifiedLine.Replace("cint(", "Cxint(");
   modifiedLine = modifiedLine.Replace("clng(", "Cxlng(");
   modifiedLine = modifiedLine.Replace("cobj(", "Cxobj(");
   modifiedLine = modifiedLine.Replace("csByte(", "Cxsbbyte(");
   modifiedLine = modifiedLine.Replace("cshort(", "Cxshort(");
   modifiedLine = modifiedLine.Replace("csng(", "Cxsng(");
   modifiedLine = modifiedLine.Replace("cstr(", "Cxstr(");
   modifiedLine = modifiedLine.Replace("cuint(", "Cxuint(");
   modifiedLine = modifiedLine.Replace("culong(", "Cxulong(");
   modifiedLine = modifiedLine.Replace("cushort(", "Cxushort(");
   modifiedLine = modifiedLine.Replace("gettype()", "Gxettype()");
   return modifiedLine;
  }

  /// <summary>
  /// Prefixing an apostrophe turns the directives into comments, which isVbCommentExist later cuts
  /// off.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveRegions(string modifiedLine)
  {
   modifiedLine = modifiedLine.Replace("#region ", "'#region");
   modifiedLine = modifiedLine.Replace("#end region", "'#end region");
   return modifiedLine;
  }

  /// <summary>
  /// Any logical line containing "elseif " is blanked through EmptyList.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveElseIf(string modifiedLine)
  {
   if (modifiedLine.IndexOf("elseif ") != -1)
   {
    return EmptyList(modifiedLine);
   }
   else
   {
    return modifiedLine;
   }
  }

  /// <summary>
  /// Only a logical line that is exactly "end" after trimming becomes "Environment.Exit(0)"; "end
  /// sub" and similar lines are unchanged.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveEnd(string modifiedLine)
  {
   string lineWithNoSpaces = modifiedLine.Trim();
   if (lineWithNoSpaces.Equals("end"))
   {
    return "Environment.Exit(0)";
   }
   else
   {
    return modifiedLine;
   }
  }

  /// <summary>
  /// "!" and "@" become spaces, and the "c" suffix after a character literal's closing quote
  /// becomes a space; every replacement keeps the same length.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveSpecialChars(string modifiedLine)
  {
   modifiedLine = modifiedLine.Replace("!", " ");
   modifiedLine = modifiedLine.Replace("\"c", "\" ");
   modifiedLine = modifiedLine.Replace("@", " ");
   return modifiedLine;
  }

  /// <summary>
  /// A line whose trimmed text starts with "sub " gets "public " in front; lines that already start
  /// with a modifier do not match and are untouched.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string AddModiferToSub(string modifiedLine)
  {
   if (!modifiedLine.Trim().Equals("") && modifiedLine.Trim().IndexOf("sub ") == 0)
   {
    return "public " + modifiedLine;
   }
   return modifiedLine;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveCDbl(string modifiedLine)
  {
   Regex regEx = new Regex(@"(.*)(cdbl\()([^\)]*)\)(.*)",
    RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
   Match m = regEx.Match(modifiedLine);
   if (m.Success)
   {
    string newValue = "";
    string firstPart = m.Groups[1] != null ? m.Groups[1].Value : "";
    string secondPart = m.Groups[2] != null ? GeneratePaddingString(m.Groups[2].Value) : "";
    string thirdPart = m.Groups[3] != null ? m.Groups[3].Value : "";
    string fourthPart = m.Groups[4] != null ? m.Groups[4].Value : "";

    newValue = firstPart + secondPart + thirdPart + fourthPart;
    return newValue;
   }
   else
   {
    return modifiedLine;
   }
  }

  /// <summary>
  /// Cuts the line at " handles ", dropping the handles clause and everything after it.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string RemoveHandles(string modifiedLine)
  {
   int index = modifiedLine.IndexOf(" handles ");
   if (index == -1)
   {
    return modifiedLine;
   }

   return modifiedLine.Substring(0, index);
  }

  /// <summary>
  /// Splits a declaration of several variables sharing one type into separate colon-joined
  /// declarations, only when the text before the first " as " contains both "," and "dim". For "dim
  /// a, b as integer", varType is " integer", pre becomes " a, b ", and the result is "dim a as
  /// integer: dim b as  integer: ".
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private string VbSplitVarDec(string modifiedLine)
  {
   //get the position of as
   int asloc = modifiedLine.IndexOf(" as ");
   if (asloc == -1)
   {
    return modifiedLine;
   }
   else
   {
    string post = modifiedLine.Substring(0, asloc);
    if (isTokensExist(post, ",", "dim"))
    {
     int beginVarType = modifiedLine.IndexOf("as") + "as".Length;
     int endSubStr = modifiedLine.Length;
     string varType = modifiedLine.Substring(endSubStr);

     varType = modifiedLine.Substring(beginVarType);
     string pre = modifiedLine;
     pre = pre.Replace("dim", string.Empty);
     pre = pre.Replace("as", string.Empty);

     pre = pre.Replace(varType, string.Empty);
     string[] varibles = pre.Split(new char[] { ',' });
     // Pieces split inside brackets are re-joined; when the brackets never balance, the raw pieces
     // are used.
     varibles = buildIdentifiers(varibles) ?? varibles;
     StringBuilder total = new StringBuilder();
     foreach (string variable in varibles)
     {
      string var = variable.Trim();
      total.Append("dim " + var + " as " + varType + ": ");
     }
     modifiedLine = total.ToString();
    }
   return modifiedLine;
   }
  }
 }
}
