/*
 * Rebuilds a dotted name from a qualified-identifier subtree by joining the text of its IDENT
 * nodes with dots, starting from the first child.
 */
using System;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptQualIdent : JavascriptExpression, Belvelio.ParserToDom.IQualIdent
    {
        public JavascriptQualIdent(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public static string GetFullName(JavascriptQualIdent qiTok)
        {
            return ConcatName(qiTok.getFirstChild(), "");
        }

        private static string ConcatName(JavascriptAST token, string name)
        {
            string sep = ".";

            if (token == null)
                return name;

            if (token.Type == JavascriptParserTokenTypes.IDENT)
            {
                if (name != string.Empty)
                    name = name + sep;

                name = name + token.getText();
            }

            // Pre-order walk: a node's own IDENT text comes first, then its children, then its
            // later siblings, and non-IDENT nodes add nothing. For IDENT children a then b, the
            // result is 'a.b'.
            name = ConcatName(token.getFirstChild(), name);
            name = ConcatName(token.getNextSibling(), name);

            return name;
        }
    }
}
