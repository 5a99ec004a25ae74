/*
 * Turns an identifier token into an UnknownReference named by the token text and registers that
 * name through AddSymbol. GetName reads the text of any identifier token.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCIdent : ObjectiveCPrimaryExpression, IIdent
    {
        public ObjectiveCIdent(antlr.BaseAST tok)
            : base(tok)
        {
        }
        public override IGraph GetGraph(CSharpGraph father)
        {
            UnknownReference graph = new UnknownReference();

            graph.VariableName = getText();
            graph._father = father;
            graph.LinePragma = LinePragma;
            AddSymbol(graph, graph.VariableName);

            return graph;
        }

        public static string GetName(ObjectiveCIdent qiTok)
        {
            return qiTok.getText();
        }
    }
}
