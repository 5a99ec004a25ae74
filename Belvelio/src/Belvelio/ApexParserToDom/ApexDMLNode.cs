/*
 * Turns a DML statement node into an expression statement that calls a method named after the
 * node's own text on a receiver named Cx_VirtualDal. The call target is built as a chain of
 * MethodInvokeExpr, MethodRef, MemberAccess and UnknownReference, with each link's _father set to
 * the node that holds it, and every child node becomes one call argument.
 */
namespace Belvelio.ApexParserToDom
{
  /// <summary>
  /// APEX DML statement.
  /// </summary>
  public class ApexDMLNode : ApexTypeMemberNode, Belvelio.ParserToDom.IMethodNode
  {
    /// <summary>
    /// Constructor for an ApexDMLNode node.
    /// </summary>
    public ApexDMLNode(antlr.BaseAST tok) : base(tok) { }
    /// <summary>
    /// Produces an ExprStmt graph node for an ApexDMLNode node.
    /// </summary>
    /// <param name="father">father graph node.</param>
    /// <returns>ExprStmt graph node.</returns>
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      Belvelio.Dom.ExprStmt graph = new Belvelio.Dom.ExprStmt();
      return GetGraph(graph, father);
    }


    public new Belvelio.Dom.ExprStmt GetGraph(Belvelio.Dom.ExprStmt graph, Belvelio.Dom.CSharpGraph father)
    {
      base.GetGraph(graph, father);
      GARVILIO.CSharp.SymbolTable.Scope scope = ApexAST.CurrentScope;
      // Symbols for the call go into the current parser scope, except directly inside a MethodDecl
      // named Apex_Method, where that method's own scope is used instead.
      if (father is Belvelio.Dom.MethodDecl && ((Belvelio.Dom.MethodDecl)father).Name == "Apex_Method")
      {
        scope = ((Belvelio.Dom.MethodDecl)father).Scope;
      }

      ApexAST child = this.getFirstChild();
      Belvelio.Dom.MemberAccess obj = new Belvelio.Dom.MemberAccess();
      obj.MemberName = this.getText();
      obj.Definition = new GARVILIO.CSharp.SymbolTable.Definition();
      AddSymbol(obj, obj.MemberName);
      Belvelio.Dom.UnknownReference method = new Belvelio.Dom.UnknownReference();
      method.Definition = new GARVILIO.CSharp.SymbolTable.Definition();
      // For node text insert, the member name is insert and the receiver variable is
      // Cx_VirtualDal.insert.
      method.VariableName = "Cx_VirtualDal." + this.getText();
      AddSymbol(method, "Cx_VirtualDal");
      base.AddDefinition(method, method.VariableName, null);
      ((GARVILIO.CSharp.SymbolTable.Definition)method.Definition).SourceGraph = method;
      obj.Target = method;
      // The member gets a fresh Definition after AddSymbol has used the first one, so the
      // definition passed to AddDefinition below carries the chosen scope.
      obj.Definition = new GARVILIO.CSharp.SymbolTable.Definition();
      obj.Definition.Scope = scope;

      base.AddDefinition(obj, obj.MemberName, null);
      ((GARVILIO.CSharp.SymbolTable.Definition)obj.Definition).SourceGraph = obj;
      Belvelio.Dom.MethodRef mref = new Belvelio.Dom.MethodRef();
      mref.Target = obj;
      obj._father = mref;
      Belvelio.Dom.MethodInvokeExpr expr = new Belvelio.Dom.MethodInvokeExpr();
      mref._father = expr;
      expr.Target = mref;

      // Children are taken in sibling order, so argument positions match source order; a node with
      // no children yields a call with no parameters.
      while (child != null)
      {
        Belvelio.Dom.Param arg = new Belvelio.Dom.Param();
        arg.Value = Belvelio.ApexParserToDom.ApexExpression.Parse((ApexExpression)child, graph);
        expr.Parameters.Add(arg);
        arg._father = expr;
        child = child.getNextSibling();
      }
          graph.Expression = expr;
          expr._father = graph;
          string mash = expr.ShortName;
          return graph;
    }
  }
}
