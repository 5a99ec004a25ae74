/*
 * Builds a ForEachStmt graph node in two passes over the children, inside one block scope. The
 * first pass reads the loop variable's name and type, wraps them in a separate VariableDeclStmt,
 * registers them in the scope and parses the collection expression. The second pass builds the
 * body from the block child or from any other expression child. Once the scope closes, the
 * collection is recorded as a root expression.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptForEachStmt : JavascriptStatement, IForEachStmt
    {
        public JavascriptForEachStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ForEachStmt graph = new ForEachStmt();
            return GetGraph(graph, father);
        }

        public ForEachStmt GetGraph(ForEachStmt graph, CSharpGraph father)
        {
            // Unscanned nodes return null before any scope is opened, so no open and close pairing
            // is left undone.
            if (this._needScan == false)
                return null;

            this.OpenBlockScope();

            base.GetGraph(graph, father);
            JavascriptAST child = this.getFirstChild();
            // Child wrappers are made anew on each walk, so the collection is known by its token.
            antlr.CommonAST collectionTok = null;
            while (child != null)
            {
                if (child.Type == JavascriptTokenTypes.VARIABLE_DECL)
                {
                    JavascriptAST grandChild = child.getFirstChild();
                    //get graph variableDeclarator
                    while (grandChild != null)
                    {
                        if (grandChild.Type == JavascriptTokenTypes.IDENT)
                        {
                            graph.Name = grandChild.getText();
                        }
                        if (grandChild.Type == JavascriptTokenTypes.TYPE_REF)
                        {
                            graph.Type = (Belvelio.Dom.TypeRef)((JavascriptTypeRef)grandChild).GetGraph(graph);
                        }
                        grandChild = grandChild.getNextSibling();
                    }
                    // The declarator takes the loop variable's name and sits under a
                    // VariableDeclStmt parented to the loop, so the variable is held as an
                    // ordinary declaration in the graph.
                    Declarator variableDeclarator = new Declarator();
                    variableDeclarator.Name = graph.Name;
                    VariableDeclStmt shadowVariableDecl = new VariableDeclStmt();
                    variableDeclarator._father = shadowVariableDecl;
                    shadowVariableDecl.Delcarators.Add(variableDeclarator);
                    shadowVariableDecl.Type = graph.Type;
                    shadowVariableDecl._father = graph;
                    shadowVariableDecl.LinePragma = new LinePragma(graph.LinePragma);
                    // The declaration's column is placed one past the end of the type: with the
                    // type at column 5 and length 3, it becomes 9.
                    shadowVariableDecl.LinePragma.Column = graph.Type.LinePragma.Column + graph.Type.LinePragma.Length + 1;
                    // The type is recorded as a symbol, and the name is defined with that type,
                    // both in the scope opened above.
                    AddSymbol(graph.Type, graph.Type.TypeName);
                    AddDefinition(variableDeclarator, variableDeclarator.Name, graph.Type);
                    graph.VariableDeclarator = shadowVariableDecl;
                }
                else if (child.Type == JavascriptTokenTypes.EXPR)
                {
                    graph.Collection = JavascriptExpression.Parse((JavascriptExpression)child, graph);
                    collectionTok = child._tok;
                }
                child = child.getNextSibling();
            }

            //part 2 Statements
            child = this.getFirstChild();
            // The second pass restarts from the first child and must follow the first pass,
            // because only then is the collection token known for telling body expressions apart
            // from it.
            while (child != null)
            {
                if (child.Type == JavascriptTokenTypes.OPEN_BLOCK)
                    ((JavascriptStatements)child).GetGraph(graph.Statements, graph);
                else if (child.Type == JavascriptTokenTypes.EXPR && child._tok != collectionTok)
                {
                    // An expression child other than the collection is a body without braces; it
                    // is wrapped in a new JavascriptExprStmt on the same token and added as a
                    // single statement.
                    ExprStmt statement = new ExprStmt();
                    JavascriptExprStmt jstatement = new JavascriptExprStmt(child._tok);
                    jstatement.GetGraph(statement, graph);
                    graph.Statements.Add(statement);
                }
                child = child.getNextSibling();
            }

            this.CloseScope();

            // The collection is recorded after the scope closes, under the property name
            // Collection of the loop's type.
            AddRootExpression(graph.Collection, graph.GetType(), "Collection");
            return graph;
        }
    }
}
