/*
 * Converts the member list of a Java type body into a MemberDeclCollection. It walks the children
 * in order, dispatches each by node type to the matching member converter, and appends the result
 * to the collection; children of any other type are ignored. All static initializer blocks are
 * folded into one static constructor, which is built when the first block is met. Each branch logs
 * a trace line with the node's LinePragma before and after its conversion.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using antlr.collections;
using antlr;

namespace Belvelio.JavaParserToDom
{
	public class JavaMembers : JavaAST, IMembers
	{
		/// <summary>
		/// This is set once the merged static constructor has been added and is never reset, so a
		/// second GetGraph call on the same instance skips static initializers.
		/// </summary>
		private bool staticConstWasSet = false;
		public JavaMembers(antlr.BaseAST tok) : base(tok)		  
		{
		}

		public override IGraph GetGraph( CSharpGraph father)
		{
			MemberDeclCollection mc = new MemberDeclCollection();
			return (IGraph)this.GetGraph(mc, father);
		}

		public MemberDeclCollection GetGraph (MemberDeclCollection graph, CSharpGraph father) 
		{
			base.GetGraph(graph, father);

			JavaAST temp = getFirstChild();
			while (temp != null)
			{
				if (temp is JavaConstantDeclStmt)
				{
					Log.Trace("Before parsing ConstantNode of the file: "+temp.LinePragma);
					// Constant statements are rewrapped in a JavaConstantNode built from the same
					// token, and temp is reassigned so the conversion and the later sibling step
					// run on that wrapper.
					temp = new JavaConstantNode(temp._tok);
					graph.Add((ConstantDecl)((JavaConstantNode)temp).GetGraph(graph));
					Log.Trace("After parsing ConstantNode of the file: "+temp.LinePragma);
				}
				else if (temp.Type ==  PARSER.VARIABLE)
				{
					Log.Trace("Before parsing VARIABLENode of the file: "+temp.LinePragma);
					// This branch and the ones below cast the child directly, so it must already
					// be an instance of the matching node class or an InvalidCastException is
					// thrown.
					graph.Add((FieldDecl)((JavaFieldNode)temp).GetGraph(graph));
					Log.Trace("After parsing VARIABLENode of the file: "+temp.LinePragma);
				}
				else if (temp.Type == PARSER.METHOD)
				{
					Log.Trace("Before parsing METHODNode of the file: "+temp.LinePragma);
					graph.Add((MethodDecl)((JavaMethodNode)temp).GetGraph(graph));
					Log.Trace("After parsing METHODNode of the file: "+temp.LinePragma);
				}
				else if (temp.Type == PARSER.VARIABLE_PARAMETER)
				{
					Log.Trace("Before parsing VARIABLE_PARAMETERNode of the file: "+temp.LinePragma);
					graph.Add((PropertyDecl)((JavaPropertyNode)temp).GetGraph(graph));
					Log.Trace("After parsing VARIABLE_PARAMETERNode of the file: "+temp.LinePragma);
				}
				else if ((temp.Type == PARSER.STATIC_INIT) && (!staticConstWasSet))
				{
					Log.Trace("Before parsing STATIC_INITNode of the file: "+temp.LinePragma);
					// Only the first STATIC_INIT reaches here, because CreateStaticConstructor
					// scans it and every later sibling, so the remaining blocks are already
					// merged.
					graph.Add(CreateStaticConstructor(temp, graph));
					staticConstWasSet = true;
					Log.Trace("After parsing STATIC_INITNode of the file: "+temp.LinePragma);
				}
				else if (temp.Type == PARSER.INDEX_OP)
				{
					Log.Trace("Before parsing NDEXNode of the file: "+temp.LinePragma);
					graph.Add((IndexerDecl)((JavaIndexerNode)temp).GetGraph(graph));
					Log.Trace("After parsing NDEXNode of the file: "+temp.LinePragma);
				}
				else if (temp.Type == PARSER.CTOR_DEF)
				{
					Log.Trace("Before parsing CTORNode of the file: "+temp.LinePragma);
					ConstructorDecl tmpCons = (ConstructorDecl)((JavaConstructorNode)temp).GetGraph(graph);
					graph.Add(tmpCons);
					Log.Trace("After parsing CTORNode of the file: "+temp.LinePragma);
				}
				else if (temp.Type == PARSER.ENUM_CONSTANT_DEF)
				{
					Log.Trace("Before parsing ENUMNode of the file: "+temp.LinePragma);
					graph.Add((EnumMemberDecl)((JavaEnumMemberNode)temp).GetGraph(graph));
					Log.Trace("After parsing ENUMNode of the file: "+temp.LinePragma);
				}
				else if (temp.Type == PARSER.CLASS_DEF)
				{
					Log.Trace("Before parsing CLASSNode of the file: "+temp.LinePragma);
					graph.Add((ClassDecl)((JavaClassNode)temp).GetGraph(graph));
					Log.Trace("After parsing CLASSNode of the file: "+temp.LinePragma);
				}
				else if (temp.Type == PARSER.ENUM_DEF)
				{
					Log.Trace("Before parsing ENUMNode of the file: "+temp.LinePragma);
					graph.Add((ClassDecl)((JavaEnumNode)temp).GetGraph(graph));
					Log.Trace("After parsing ENUMNode of the file: "+temp.LinePragma);
				}
				else if (temp.Type == PARSER.INTERFACE_DEF)
				{
					Log.Trace("Before parsing INTERFACENode of the file: "+temp.LinePragma);
					graph.Add((InterfaceDecl)((JavaInterfaceNode)temp).GetGraph(graph));
					Log.Trace("After parsing INTERFACENode of the file: "+temp.LinePragma);
				}
				temp = temp.getNextSibling();
			}
			return graph;
		}

		/// <summary>
		/// Chains the statement lists of all STATIC_INIT siblings from tok onward into one list
		/// starting at tok's own first statement. It then converts tok's token with
		/// JavaConstructorNode and marks the result static, replacing any other attributes.
		/// </summary>
		private MemberDecl CreateStaticConstructor(JavaAST tok, MemberDeclCollection graph)
		{
			JavaAST temp = tok;
			CommonAST newFirst, newFirstlast = null;
			while (temp != null)
			{
				if (temp.Type == PARSER.STATIC_INIT)
				{
					// The first child of the block's first child is taken as the head of that
					// block's statement list.
					newFirst = (CommonAST)(temp._tok.getFirstChild().getFirstChild());
					if (newFirstlast == null)
						newFirstlast = newFirst;
					else
						newFirstlast.setNextSibling(newFirst);
					// This advances to the last statement so the next block links after it; for
					// example, blocks with 2 and 3 statements give one chain of 5.
					while (newFirstlast != null && newFirstlast.getNextSibling() != null)
						newFirstlast = (CommonAST)newFirstlast.getNextSibling();
				}
				temp = temp.getNextSibling();
			}
			ConstructorDecl tempCons = (ConstructorDecl)new JavaConstructorNode(tok._tok).GetGraph(graph);
			tempCons.Attributes = Modifiers.Static;
			return tempCons;
		}
	}
}
