/*
 * Turns a base-type list subtree into a TypeRefCollection. Children are handled in order. USING
 * nodes build their own TypeRef through ApexUsingNode. Any other child with text becomes a TypeRef
 * named by the dotted path GetFullName rebuilds; its parent is set to the collection and a symbol
 * is added for the name. Children with empty text are skipped.
 */
using System;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.Common;

namespace Belvelio.ApexParserToDom
{
    public class ApexBaseTypes : ApexAST, IBaseTypes
    {
        public ApexBaseTypes(antlr.BaseAST tok)
            : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            TypeRefCollection graph = new TypeRefCollection();
            return GetGraph(graph, father);
        }

        public TypeRefCollection GetGraph(TypeRefCollection graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            ApexAST child = getFirstChild();
            while (child != null)
            {
                if (child.Type == ApexTreeParserTokenTypes.USING)
                {
                    graph.Add((TypeRef)((ApexUsingNode)child).GetGraph(graph));
                }
                else if (child.getText() != "")
                {
                    TypeRef tr = new TypeRef();
                    tr.TypeName = GetFullName(child);

                    tr._father = graph;
                    graph.Add(tr);
                    AddSymbol(tr, tr.TypeName);
                }
                
                child = child.getNextSibling();
            }

            return graph;
        }

        /// <summary>
        /// Rebuilds a qualified name recursively. A "::", "." or "-&gt;" node yields its first
        /// child's name, then "." and its second child's name, so a "." node over "System" and
        /// "Text" gives "System.Text", and nested separators chain further. Any other node returns
        /// its own text, and a null node returns an empty string.
        /// </summary>
        private string GetFullName(ApexAST tok)
        {
            string name = "";

            if (tok != null)
            {

                name = tok.getText();
                if (tok.getText() == "::" || tok.getText()== "." || tok.getText()=="->") //targeting C++ conventions as well
                {
                    ApexAST firstChild = tok.getFirstChild();
                    ApexAST nextSibling;
                    if (firstChild != null)
                    {
                        name = GetFullName(firstChild);
                        nextSibling = firstChild.getNextSibling();
                        if (nextSibling != null)
                        {
                            name += "." + GetFullName(nextSibling);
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

                    // A name ending in a dot, such as "A." when the right-hand part has empty
                    // text, gets "@" appended and becomes "A.@".
                    if (name.EndsWith("."))
                    {
                        name += "@";
                        Log.Write("tested tok full name 3");
                    }
                }
            }
            else
            {
                Log.Write("tested tok full name 4");
            }

            return name;
        }
    }
}
