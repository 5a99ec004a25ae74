/*
 * Converts the base-type list of a parsed declaration into a TypeRefCollection. GetGraph walks the
 * node's children in order. Using-declaration children are converted by VBUsingNode and added. Any
 * other child with non-empty text becomes a new TypeRef whose name GetFullName builds; that
 * TypeRef is also registered as a symbol. GetFullName flattens a qualified-name subtree into
 * dotted text recursively.
 */
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
    public class VBBaseTypes : VBAST, Belvelio.ParserToDom.IBaseTypes
    {
        public VBBaseTypes(antlr.BaseAST tok) : base(tok) { }


        /// <summary>
        /// The parameterless overload only creates an empty collection and delegates, so both entry
        /// points fill it the same way.
        /// </summary>
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            TypeRefCollection graph = new TypeRefCollection();
            return GetGraph(graph, father);
        }

        public TypeRefCollection GetGraph(TypeRefCollection graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            VBAST tok = (VBAST)getFirstChild();

            while (tok != null)
            {
                if (tok.Type == VBTokenTypes.USING_DECL)
                {
                    graph.Add((TypeRef)((VBUsingNode)tok).GetGraph(graph));
                    
                }
                else
                    if (tok.getText() != "")
                {
                    // Children whose text is empty are skipped; every other child becomes one
                    // TypeRef, added in child order.
                    TypeRef tref = new TypeRef();
                    tref.TypeName = GetFullName(tok);

                    // The TypeRef's father is the collection itself, not the father passed in.
                    tref._father = graph;
                    graph.Add((TypeRef)tref);

                    // The symbol is registered under the full dotted name, so a qualified base
                    // type is looked up by its whole text.
                    AddSymbol(tref, tref.TypeName);
                }
                tok = (VBAST)tok.getNextSibling();
            }

            return graph;
        }

        /// <summary>
        /// Returns a plain node's own text and "" for null. A "::", "." or "-&gt;" node joins its
        /// two children with ".". Example: "." over "System" and "." over "Collections" and
        /// "Generic" gives "System.Collections.Generic".
        /// </summary>
        private string GetFullName(VBAST tok)
        {
            string s = "";

            if (tok != null)
            {
                s = tok.getText();
                if (tok.getText() == "::" || tok.getText() == "." || tok.getText() == "->")
                {
                    VBAST child = null;
                    VBAST tokChild = (VBAST)tok.getFirstChild();

                    if (tokChild != null)
                    {
                        s = GetFullName(tokChild);
                        child = (VBAST)tokChild.getNextSibling();

                        if (child != null)
                        {
                            s += "." + GetFullName(child);
                        }
                        else
                        {
                            Log.Write("tested tok full name 1");
                        }
                    }
                    else
                    {
                        Log.Write("tested tok full name 2");
                    }
                    // A result still ending in a dot gets "@" appended: a "." node with no
                    // children gives ".@", and a right child with empty text after "A" gives
                    // "A.@".
                    if (s.EndsWith("."))
                    {
                        s += "@";
                        Log.Write("tested tok full name 3");
                    }

                }
            }
            else
            {
                Log.Write("tested tok full name 4");
            }

            return s;
        }
    }
}
