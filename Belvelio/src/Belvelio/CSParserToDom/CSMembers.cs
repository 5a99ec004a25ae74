/*
 * Turns a member-list parse node into a MemberDeclCollection by walking its children in source
 * order and dispatching each one on its numeric type code. Each matched child is cast to its node
 * class and asked for its graph with the collection as father, and the returned declaration is
 * added. Nested classes, structs, interfaces, enums and delegates therefore build their own
 * members beneath this collection. Children whose code matches no branch are skipped without
 * error. Each dispatch is bracketed by Before and After trace lines carrying the child's
 * LinePragma, so if a member throws, the last Before line logged shows where.
 */
using System;
using antlr;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.Diagnostics;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// Summary description for CSMembers.
	/// </summary>
	public class CSMembers : CSAST, IMembers
	{
        public CSMembers(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father){
			MemberDeclCollection graph = new MemberDeclCollection();
			return GetGraph(graph, father);
		}

		public MemberDeclCollection GetGraph(MemberDeclCollection graph, CSharpGraph father)
		{
			// Base setup runs first, before any child receives the collection as its father.
			base.GetGraph((IGraph)graph, father);

			for (CSAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				// The casts assume each code is produced only for its matching node class. A child
				// of another class carrying that code would throw InvalidCastException.
				if (child.Type == 85)
				{
					Log.Trace("Before parsing ConstructorNode of the file: " + child.LinePragma);
					graph.Add((ConstructorDecl)((CSConstructorNode)child).GetGraph(graph));
					Log.Trace("After parsing ConstructorNode of the file: " + child.LinePragma);
					// Each branch ends with continue, so exactly one converter runs per child and
					// the remaining tests are skipped.
					continue;
				}
				if (child.Type == 87)
				{
					Log.Trace("Before parsing DestructorNode of the file: " + child.LinePragma);
					graph.Add((DestructorDecl)((CSDestructorNode)child).GetGraph(graph));
					Log.Trace("After parsing DestructorNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 78)
				{
					Log.Trace("Before parsing AccessorNode of the file: " + child.LinePragma);
					graph.Add((AccessorDecl)((CSAccessorNode)child).GetGraph(graph));
					Log.Trace("After parsing AccessorNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 72)
				{
					Log.Trace("Before parsing FieldNode of the file: " + child.LinePragma);
					graph.Add((FieldDecl)((CSFieldNode)child).GetGraph(graph));
					Log.Trace("After parsing FieldNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 77)
				{
					Log.Trace("Before parsing PropertyNode of the file: " + child.LinePragma);
					graph.Add((PropertyDecl)((CSPropertyNode)child).GetGraph(graph));
					Log.Trace("After parsing PropertyNode of the file: " + child.LinePragma);
					continue;
				}
				// This second code also maps to CSPropertyNode. Both codes produce a PropertyDecl
				// through the same GetGraph.
				if (child.Type == 93)
				{
					Log.Trace("Before parsing IPropertyNode of the file: " + child.LinePragma);
					graph.Add((PropertyDecl)((CSPropertyNode)child).GetGraph(graph));
					Log.Trace("After parsing IPropertyNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 79)
				{
					Log.Trace("Before parsing EventNode of the file: " + child.LinePragma);
					graph.Add((EventDecl)((CSEventNode)child).GetGraph(graph));
					Log.Trace("After parsing EventNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 80)
				{
					Log.Trace("Before parsing IndexerNode of the file: " + child.LinePragma);
					graph.Add((IndexerDecl)((CSIndexerNode)child).GetGraph(graph));
					Log.Trace("After parsing IndexerNode of the file: " + child.LinePragma);
					continue;
				}
				// Shares CSIndexerNode with the code tested just above.
				if (child.Type == 91)
				{
					Log.Trace("Before parsing IIndexerNode of the file: " + child.LinePragma);
					graph.Add((IndexerDecl)((CSIndexerNode)child).GetGraph(graph));
					Log.Trace("After parsing IIndexerNode of the file: " + child.LinePragma);
					continue;
				}
				// Codes 84, 83 and 82 all go to CSOperatorNode, which reads its own Type and text
				// to decide which operator it declares.
				if (child.Type == 84)
				{
					Log.Trace("Before parsing ConversionOperatorNode of the file: " + child.LinePragma);
					graph.Add((OperatorDecl)((CSOperatorNode)child).GetGraph(graph));
					Log.Trace("After parsing ConversionOperatorNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 83)
				{
					Log.Trace("Before parsing BinaryOperatorNode of the file: " + child.LinePragma);
					graph.Add((OperatorDecl)((CSOperatorNode)child).GetGraph(graph));
					Log.Trace("After parsing BinaryOperatorNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 82)
				{
					Log.Trace("Before parsing UnaryOperatorNode of the file: " + child.LinePragma);
					graph.Add((OperatorDecl)((CSOperatorNode)child).GetGraph(graph));
					Log.Trace("After parsing UnaryOperatorNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 73)
				{
					Log.Trace("Before parsing MethodNode of the file: " + child.LinePragma);
					graph.Add((MethodDecl)((CSMethodNode)child).GetGraph(graph));
					Log.Trace("After parsing MethodNode of the file: " + child.LinePragma);
					continue;
				}
				// Shares CSMethodNode with the code 73 branch and likewise yields a MethodDecl.
				if (child.Type == 92)
				{
					Log.Trace("Before parsing IMethodNode of the file: " + child.LinePragma);
					graph.Add((MethodDecl)((CSMethodNode)child).GetGraph(graph));
					Log.Trace("After parsing IMethodNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 96)
				{
					Log.Trace("Before parsing EnumMemberNode of the file: " + child.LinePragma);
					graph.Add((EnumMemberDecl)((CSEnumMemberNode)child).GetGraph(graph));
					Log.Trace("After parsing EnumMemberNode of the file: " + child.LinePragma);
					continue;
				}
				// Nested type declarations are added to the same collection as ordinary members,
				// so their graphs have this collection as father.
				if (child.Type == 67)
				{
					Log.Trace("Before parsing ClassNode of the file: " + child.LinePragma);
					graph.Add((ClassDecl)((CSClassNode)child).GetGraph(graph));
					Log.Trace("After parsing ClassNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 97)
				{
					Log.Trace("Before parsing DelegateNode of the file: " + child.LinePragma);
					graph.Add((DelegateDecl)((CSDelegateNode)child).GetGraph(graph));
					Log.Trace("After parsing DelegateNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 95)
				{
					Log.Trace("Before parsing EnumNode of the file: " + child.LinePragma);
					graph.Add((EnumDecl)((CSEnumNode)child).GetGraph(graph));
					Log.Trace("After parsing EnumNode of the file: " + child.LinePragma);
					continue;
				}
				// A constant node yields one ConstantDecl, even when several names are declared
				// together; each name becomes a declarator inside it.
				if (child.Type == 71)
				{
					Log.Trace("Before parsing ConstantNode of the file: " + child.LinePragma);
					graph.Add((ConstantDecl)((CSConstantNode)child).GetGraph(graph));
					Log.Trace("After parsing ConstantNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 89)
				{
					Log.Trace("Before parsing InterfaceNode of the file: " + child.LinePragma);
					graph.Add((InterfaceDecl)((CSInterfaceNode)child).GetGraph(graph));
					Log.Trace("After parsing InterfaceNode of the file: " + child.LinePragma);
					continue;
				}
				if (child.Type == 88)
				{
					Log.Trace("Before parsing StructNode of the file: " + child.LinePragma);
					graph.Add((StructDecl)((CSStructNode)child).GetGraph(graph));
					Log.Trace("After parsing StructNode of the file: " + child.LinePragma);
					continue;
				}
			}
			// Members appear in the collection in the same order as the children. An empty member
			// list yields an empty collection.
			return graph;
		}
	}
}
