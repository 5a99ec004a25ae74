/*
 * Turns the children of a base-type list node into a TypeRefCollection. Children of type TYPE are
 * converted by JavaUsingNode, and every other child with non-empty text becomes a TypeRef whose
 * name GetFullName builds and which is registered as a symbol. GetFullName flattens nested "::",
 * "." and "->" nodes into one dot-joined name.
 */
using System;
using Belvelio.Dom;

namespace Belvelio.JavaParserToDom
{
    public class JavaBaseTypes : JavaAST, Belvelio.ParserToDom.IBaseTypes
    {
        public JavaBaseTypes(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            TypeRefCollection graph = new TypeRefCollection();
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.TypeRefCollection GetGraph(Belvelio.Dom.TypeRefCollection graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            JavaAST tok = getFirstChild();
            while (tok != null)
            {
                if (tok.Type == JavaParserTokenTypes.TYPE)
                {
                    // The collection itself is passed as father of the converted TYPE child, and
                    // the result is cast to TypeRef before it is added.
                    graph.Add((TypeRef)((JavaUsingNode)tok).GetGraph(graph));
                }
                else if (tok.getText() != "")
                {
                    TypeRef type = new TypeRef();
                    type.TypeName = this.GetFullName(tok);
                    type._father = graph;
                    graph.Add(type);
                    AddSymbol(type, type.TypeName);
                }
                tok = tok.getNextSibling();
            }
            return graph;
        }

        /// <summary>
        /// Recurses over the left and right children of a scope operator node. For example, a "."
        /// node with children "a" and "b" gives "a.b". Any other token returns its own text, and a
        /// null token returns "".
        /// </summary>
        private string GetFullName(JavaAST tok)
        {
            string ret = "";
            if (tok != null)
            {
                ret = tok.getText();
                if (tok.getText() == "::" || tok.getText() == "." || tok.getText() == "->")
                {
                    JavaAST child = tok.getFirstChild();
                    if (child != null)
                    {
                        ret = this.GetFullName(child);
                        JavaAST next = child.getNextSibling();
                        if (next != null)
                            ret += "." + this.GetFullName(next);
                        else
                            Log.Write("tested tok full name 1");
                    }
                    else
                        Log.Write("tested tok full name 2");
                    // A name that ends in a dot gets "@" appended. For example, if the left child
                    // is "a" and the right child has empty text, the result is "a." and then
                    // "a.@".
                    if (ret.EndsWith("."))
                    {
                        ret += "@";
                        Log.Write("tested tok full name 3");
                    }
                }
            }
            else
                Log.Write("tested tok full name 4");
            return ret;
        }
    }
}
