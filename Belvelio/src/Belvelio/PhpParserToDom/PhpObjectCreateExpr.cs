/*
 * Builds an ObjectCreateExpr for a PHP "new" expression. ClassName reads the created class from
 * the first child and is also read by PhpAssignExpr to record the variable's type. GetGraph turns
 * that name into a registered TypeRef, then turns the remaining children, with argument lists
 * flattened, into parameters.
 */
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    /// <summary>
    /// new X(args): the first child names the class, the rest (or the items of an argument list) are
    /// the arguments.
    /// </summary>
    public class PhpObjectCreateExpr : PhpPrimaryExpression, IObjectCreateExpr
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpObjectCreateExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        /// <summary>The created class as written ("self" read as the enclosing class); null without a child.</summary>
        public string ClassName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                PhpAST type = getFirstChild();
                if (type == null)
                    return null;
                // For a TYPE_REF node the name is the text of its first child; otherwise it is the
                // node's own text. For example, "new self()" inside class Foo gives "Foo", because
                // PhpClassNode sets currentClassName before building the members. Outside any
                // class the name stays "self".
                string name = type.Type == PhpParser.TYPE_REF && type._tok.getFirstChild() != null ? type._tok.getFirstChild().getText() : type.getText();
                return name == "self" && !string.IsNullOrEmpty(currentClassName) ? currentClassName : name;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            ObjectCreateExpr graph = new ObjectCreateExpr();
            return GetGraph(graph, father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectCreateExpr GetGraph(ObjectCreateExpr graph, CSharpGraph father)
        {
            // The cast selects the base GetGraph overload instead of calling this method again.
            GetGraph((IGraph)graph, father);
            PhpAST child = getFirstChild();
            // With no child, the expression gets no CreateType and no arguments, and
            // AddRootExpression is not called.
            if (child == null)
                return graph;

            graph.CreateType = new TypeRef();
            graph.CreateType._no = ++mno;
            graph.CreateType._father = graph;
            graph.CreateType.LinePragma = child.LinePragma;
            graph.CreateType.TypeName = ClassName;
            AddSymbol(graph.CreateType, graph.CreateType.TypeName);

            for (child = child.getNextSibling(); child != null; child = child.getNextSibling())
            {
                // An argument list is flattened, so "new A(1, 2)" parsed as one list still yields
                // two parameters. Any other sibling is taken as a single argument.
                if (child.Type == PhpParser.EXPR_LIST || child.Type == PhpParser.INVOKE_EXPR_LIST)
                {
                    for (PhpAST arg = child.getFirstChild(); arg != null; arg = arg.getNextSibling())
                        AddArgument(graph, arg);
                }
                else
                {
                    AddArgument(graph, child);
                }
            }
            graph.Parameters._father = graph;
            AddRootExpression(graph, null, "Expression");
            return graph;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddArgument(ObjectCreateExpr graph, PhpAST arg)
        {
            // Children that are not expressions are skipped and add no parameter.
            if (!(arg is PhpExpression))
                return;
            // PhpArg builds the Param, and its value is parsed separately with the Param as
            // father.
            Param p = (Param)new PhpArg(arg._tok).GetGraph(graph.Parameters);
            p.Value = PhpExpression.Parse((PhpExpression)arg, p);
            graph.Parameters.Add(p);
        }
    }
}
