/*
 * Turns a using node of the C++ tree into an Import whose Namespace comes from the node's first
 * child.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.Windows.Forms;

namespace Belvelio.CPPParserToDom
{
    public class CPPUsingNode : CPPAST, IUsingNode
    {
        /// <summary>
        /// Compared with the first child's Type. A child of any other type, or no child at all,
        /// leaves Namespace unset by this code.
        /// </summary>
        private const int IDENT_TOKEN = 65;
        private const int STRING_LITERAL_TOKEN = 75;

        public CPPUsingNode(antlr.BaseAST tok)
            : base(tok)
        {}

        public override IGraph GetGraph(CSharpGraph father)
        {

            Import graph = new Import();
            return this.GetGraph(graph, father);
        }

        public Import GetGraph(Import graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            CPPAST child = this.getFirstChild();
            if (child != null)
            {
                // Checked before the token types: a qualified name gives its full name, and a
                // plain identifier or string literal gives its name.
                if (child is CPPQualIdent)
                {
                    graph.Namespace = CPPQualIdent.GetFullName((CPPQualIdent)child);
                }
                else if (child.Type == IDENT_TOKEN)
                {
                    graph.Namespace = CPPIdent.GetName((CPPIdent)child);
                }
                else if (child.Type == STRING_LITERAL_TOKEN)
                {
                    graph.Namespace = CPPStringLiteral.GetName((CPPStringLiteral)child);
                }
            }
            return graph;
        }
    }
}
