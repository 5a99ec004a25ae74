using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
    /// <summary>Puts the classes among a module's statements into the module's namespace.</summary>
    public class RubyTypes : RubyAST, ITypes
    {
        public RubyTypes(antlr.BaseAST tok) : base(tok) { }

        /// <summary>
        /// A class (or an EXPR holding one) is added to graph. With checkEmptyClass, a class without a
        /// name among its children adds nothing.
        /// </summary>
        public static void ParseTypesIntoNamespace(ref RubyAST tok, NamespaceDecl graph, bool checkEmptyClass)
        {
            if (tok == null || graph == null)
                return;
            RubyAST cls = tok.Type == RubyTokenTypes.EXPR && tok.getFirstChild() is RubyClassNode ? tok.getFirstChild() : tok;
            if (!(cls is RubyClassNode))
                return;
            if (checkEmptyClass)
            {
                RubyAST c = cls.getFirstChild();
                while (c != null && !(c is RubyIdent) && !(c is RubyQualIdent))
                    c = c.getNextSibling();
                if (c == null)
                    return;
            }
            graph.Types.Add((ClassDecl)((RubyClassNode)cls).GetGraph(graph));
        }
    }
}
