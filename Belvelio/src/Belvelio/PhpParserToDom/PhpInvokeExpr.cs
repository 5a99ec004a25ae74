/*
 * Converts a call parse node into a MethodInvokeExpr. Its Target is a MethodRef that wraps the
 * called expression, and it holds one Param per argument child. The one-argument ParseInvoke
 * handles INVOKE nodes and hands every other node type to the two-argument overload, using the
 * node's text as the function name. Both overloads number new nodes from the shared mno counter,
 * register the call through AddRootExpression, and then shift LinePragma so it covers the called
 * name.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System;


namespace Belvelio.PhpParserToDom
{
	public class PhpInvokeExpr: PhpPrimaryFollowExpression, IInvokeExpr
	{
		public PhpInvokeExpr(antlr.BaseAST tok): base(tok)
		{
		}
		/// <summary>
		/// Builds a call for a named function or construct such as echo or include. Every child is
		/// read as an argument, and an array-initializer child supplies up to two arguments from
		/// its own children.
		/// </summary>
		public MethodInvokeExpr ParseInvoke(Expression targ, string FunctionName)
		{
			MethodInvokeExpr graph = new MethodInvokeExpr();
			MethodRef mr = new MethodRef();
			
			graph._no = ++mno;
			mr._no = ++mno;
			
			if (targ != null)
			{
				graph._father = targ._father;
				targ._no = ++mno;
			}
			else
			{
				// With no target expression, a fresh identifier token named after the function is
				// built and turned into a graph under the MethodRef.
				antlr.collections.AST vname;
				vname=antlrAstFactory.create(0, "");
				vname.setType(PhpParser.IDENTIFIER);
				vname.setText(FunctionName);
				
				PhpVariable pv = new PhpVariable((antlr.BaseAST)vname);
				targ = (Expression)pv.GetGraph(mr);
			}
			mr._father = graph;
			mr.Target = targ;
			graph.Target = mr;
			
			if(this != null)
			{
				for (PhpAST child = getFirstChild(); child != null; child = child.getNextSibling())
				{
					// Argument collection stops once more than 1000 parameters have been gathered.
					if(graph != null && graph.Parameters != null && graph.Parameters.Count >1000)
						break;
					// The first two children of the array-initializer node become separate Params,
					// in order; any further children are not read.
					if (child.Type == PhpParser.ARRAY_INITIALIZER) // Named Arguments
					{
						PhpAST namedChild = child.getFirstChild();
						Param p = (Param)new PhpArg(namedChild._tok).GetGraph(graph.Parameters);
						p.Value = (Expression)PhpExpression.Parse((PhpExpression)namedChild, (CSharpGraph)(IGraph)p);
						graph.Parameters.Add(p);
						namedChild = namedChild.getNextSibling();
						
						if (namedChild != null)
						{
							p = (Param)new PhpArg(namedChild._tok).GetGraph(graph.Parameters);
							p.Value = (Expression)PhpExpression.Parse((PhpExpression)namedChild, (CSharpGraph)(IGraph)p);
							graph.Parameters.Add(p);
						}
					}
					else
					{
						Param p = (Param)new PhpArg(child._tok).GetGraph(graph.Parameters);
						try
						{
							p.Value = (Expression)PhpExpression.Parse((PhpExpression)child, (CSharpGraph)(IGraph)p);
						}
						catch (Exception ex)
						{
							throw ex;
						}
						graph.Parameters.Add(p);
					}
				}
			}
			// Parameters are re-fathered to the call, and the call is registered as a root
			// expression before its position is adjusted.
			graph.Parameters._father = graph;
			AddRootExpression(graph, null, "Expression");
			
			if(this != null)
			{
				graph.LinePragma = LinePragma;
				graph.LinePragma.Length = FunctionName.Length;
				graph.LinePragma.Column -= FunctionName.Length;
				// If that shift lands before column 1, or the node is echo, the column is taken
				// from the first argument when that argument's column exceeds 1. The value is the
				// argument's column less the name length and one space, on the argument's line,
				// and it is clamped to at least 1. With no arguments the column is 1.
				if (graph.LinePragma.Column < 1 || getText() == "echo") // for include and so on
				{ 
					if (graph.Parameters.Count > 0)
					{
						if(graph.Parameters[0].LinePragma.Column > 1)
						{
							graph.LinePragma.Column = graph.Parameters[0].LinePragma.Column - FunctionName.Length - 1;
							graph.LinePragma.Line = graph.Parameters[0].LinePragma.Line;
						}
						graph.LinePragma.Column = (graph.LinePragma.Column>0)?graph.LinePragma.Column:1;
					}
					else
					{
						graph.LinePragma.Column = 1;
					}
				}
				if(getText() != "echo" && !getText().ToLower().StartsWith("include") && !getText().ToLower().StartsWith("require"))
				{
					if(targ != null && targ is MemberAccess && ((MemberAccess)targ).MemberName != null)
					{
						graph.LinePragma.Length = ((MemberAccess)targ).MemberName.Length;
						graph.LinePragma.Column -= ((MemberAccess)targ).MemberName.Length;
					}
					if(targ != null && targ is UnknownReference && ((UnknownReference)targ).VariableName != null)
					{
						graph.LinePragma.Length = ((UnknownReference)targ).VariableName.Length;
						graph.LinePragma.Column -= ((UnknownReference)targ).VariableName.Length;
					}
				}
			}
			return graph;
		}
		
		
		/// <summary>
		/// Handles a call whose target has already been parsed, such as the member access built by
		/// ParseFollow.
		/// </summary>
		public MethodInvokeExpr ParseInvoke(Expression targ)
		{
			MethodInvokeExpr graph = new MethodInvokeExpr();
			MethodRef mr = new MethodRef();

			graph._no = ++mno;
			mr._no = ++mno;
			
			if (targ != null)
			{
				graph._father = targ._father;
				targ._no = ++mno;
			}
			targ._father = mr;
			mr._father = graph;
			mr.Target = targ;
			graph.Target = mr;
			
			PhpAST child =getFirstChild();
			// For INVOKE nodes the first child is the called name, so arguments start at the
			// second child. Other node types go to the named overload, using this node's text.
			if(getType() == PhpParser.INVOKE)
				child = child.getNextSibling();
			else //get from here string name
			{
				targ._father = graph._father;
				return ParseInvoke(targ, ToString());
			}
			while(child != null)
			{
				try
				{
					Param p = (Param)new PhpArg(child._tok).GetGraph(graph.Parameters);
					p.Value = PhpExpression.Parse((PhpExpression)child, p);
					graph.Parameters.Add(p);
				}
				catch(Exception ex)
				{
					throw ex;
				}
				child = child.getNextSibling();
			}
			graph.Parameters._father = graph;
			AddRootExpression(graph, null, "Expression");
			graph.LinePragma = LinePragma;
			if(targ != null && targ is MemberAccess && ((MemberAccess)targ).MemberName != null)
			{	
				graph.LinePragma.Length = ((MemberAccess)targ).MemberName.Length;
				graph.LinePragma.Column -= ((MemberAccess)targ).MemberName.Length;
				if(graph.LinePragma.Column < 0)
					graph.LinePragma.Column = 0;
			}
			else if(targ != null && targ is UnknownReference && ((UnknownReference)targ).VariableName != null)
			{
				graph.LinePragma.Length = ((UnknownReference)targ).VariableName.Length;
				graph.LinePragma.Column -= ((UnknownReference)targ).VariableName.Length;
				if(graph.LinePragma.Column < 0)
					graph.LinePragma.Column = 0;
			}
			
			return graph;

		}
	}
}
