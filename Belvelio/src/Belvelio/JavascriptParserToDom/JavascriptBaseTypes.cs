/*
 * Turns a node that lists base types into a TypeRefCollection. Each child becomes one TypeRef,
 * either built by the child itself when its token is TypeRef, or assembled here from the child's
 * flattened name and registered as a symbol. Qualified names written with "::", "." or "->" are
 * flattened recursively into one dot-joined string.
 */
using System;

using asp.env;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptBaseTypes : JavascriptAST, IBaseTypes
    {
        public JavascriptBaseTypes(BaseAST tok) : base(tok) { }

        /// <summary>
        /// Starts with an empty collection and fills it through the overload below.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            TypeRefCollection graph = new TypeRefCollection();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Fills the given collection in child order and returns that same instance. Children whose
        /// text is empty are skipped, and each other non-TypeRef child gets a new TypeRef whose
        /// _father is the collection.
        /// </summary>
        public TypeRefCollection GetGraph(TypeRefCollection graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (JavascriptAST i = getFirstChild(); i != null; i = i.getNextSibling())
            {
                if (i.Type == JavascriptTokenTypes.TypeRef)
                    graph.Add((TypeRef)((JavascriptUsingNode)i).GetGraph(graph));
                else if (i.getText() != "")
                {
                    TypeRef typeRef = new TypeRef();
                    typeRef.TypeName = GetFullName(i);
                    typeRef._father = graph;
                    graph.Add(typeRef);
                    // Registers the flattened name, so a base written a::b is recorded as "a.b".
                    AddSymbol(typeRef, typeRef.TypeName);
                }
            }
            return graph;
        }

        /// <summary>
        /// Builds a dotted name from a qualifier subtree: a plain token yields its own text, while
        /// a "::", "." or "-&gt;" node yields its first child's name, then a dot, then the name of
        /// that child's next sibling. For example, "." over a and a nested "." over b and c gives
        /// "a" + "." + "b.c" = "a.b.c". A null token yields an empty string.
        /// </summary>
        private string GetFullName(JavascriptAST tok)
        {
            string name = "";
            if (tok != null)
            {
                name = tok.getText();
                
                if (tok.getText() == "::" || tok.getText() == "." || tok.getText() == "->")
                {
                    JavascriptAST child = tok.getFirstChild();
                    if (child != null)
                    {
                        // When the operator has only one child, the result is that child's name
                        // with no separator.
                        name = GetFullName(child);
                        JavascriptAST sibling = child.getNextSibling();
                        
                        if (sibling != null)
                            name += "." + GetFullName(sibling); 
                        else
                            Log.Write("tested tok full name 1");
                    }
                    else
                        Log.Write("tested tok full name 2");

                    // An empty right-hand name leaves a trailing dot, and that dot is marked by
                    // appending "@".
                    if (name.EndsWith("."))
                    {
                        name += "@";
                        Log.Write("tested tok full name 3");
                    }
                }
            }
            else
                Log.Write("tested tok full name 4");
            return name;
        }
    } 
}
