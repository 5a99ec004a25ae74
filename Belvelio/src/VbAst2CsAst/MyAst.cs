/*
 * Tree node used in VB-to-C# translation that prints itself for debugging as its text, token-type
 * name and number, then its line, column and length. The type name comes from CSParser's
 * token-name table with surrounding quotes stripped. The node also holds a SyntaxNodeAdapter
 * reference, which this code does not use.
 */
using System;
using System.Text;
using Belvelio;
using CodeCritic.Parser;
using Translator;

namespace VbAst2CsAst
{
    public class MyAst : LinePragmaCommonAST
    {
        public SyntaxNodeAdapter nodeAdapter;
       
        public override string ToString()
        {
            StringBuilder stringBuilder;
            LinePragmaCommonAST ast;
            stringBuilder = new StringBuilder();
            stringBuilder.Append('[');
            stringBuilder.Append(getText());
            stringBuilder.Append(",<");
            // The name and number are appended with no separator, so a type named ID with value 5
            // prints as "<ID5>".
            stringBuilder.Append(getType(this.Type));
            stringBuilder.Append(this.Type);
            stringBuilder.Append(">]");
            ast = this;
            if (ast != null)
            {
                int line = ast.Line;
                int column = ast.Column;
                int length = ast.Length;
                string result = string.Format("Line {0},Column {1} Length {2}", line, column, length);
                stringBuilder.Append(result);
            }
            return stringBuilder.ToString();
        }

        public string getType(int i)
        {
            // A negative type would be an invalid index into the name table, so it is logged and
            // gets a placeholder name.
            if (i < 0)
            {
                Log.Write("tested type " + i + " when getting it.");
                return "Unknown Type";
            }
            // Trim strips double quotes from both ends, so a name stored as "\"if\"" is returned
            // as if.
            return CSParser.tokenNames_[i].Trim(new char[1] { '\"' });
        }
    }
}
