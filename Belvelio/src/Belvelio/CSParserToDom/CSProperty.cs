/*
 * Builds declaration graphs for properties, events and indexers; each node reads its children in
 * order and sets the type, name and accessors on its graph. Properties fill the accessor objects
 * already on the PropertyDecl, and for set they open a scope on the accessor holding an implicit
 * "value" parameter. Events collect declarators and optional add/remove accessors, and they reject
 * initializers. Indexers read a parameter list and assign freshly built accessors inside their own
 * scope. Properties and indexers call AddDefinition only after all children are read, so the name
 * and type are already known.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;
using antlr;
namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// Summary description for CSPropertyNode.
	/// </summary>
	public class CSPropertyNode : CSTypeMemberNode, IPropertyNode
	{
		public CSPropertyNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			PropertyDecl graph = new PropertyDecl();
			return GetGraph(graph, father);
		}

		public PropertyDecl GetGraph(PropertyDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			for (CSAST child = getFirstChild();
			child != null;
			child = child.getNextSibling())
			{
				if (child.Type == CSharpParserTokenTypes.TYPE_REF)
				{
					graph.Type = (TypeRef)((CSTypeRef)child).GetGraph(graph);
				}
				else if (child.Type == CSharpTokenTypes.QUALIFIED_IDENT)
				{
					graph.Name = CSQualIdent.GetFullName((CSQualIdent)child);
				}
				else if (child.Type == CSharpTokenTypes.IDENT)
				{
					graph.Name = child.getText();
				}
				else if (child.Type == 78)
				{
					// The accessor's text decides which slot it fills, and an accessor with any
					// other text is skipped. The get accessor is filled into the GetAccessor
					// object already on the graph.
					if (child.getText() == "get")
					{
						graph.HasGet = true;
						graph.GetAccessor = ((CSAccessorNode)child).GetGraph(graph.GetAccessor, graph); 
					}
					else if (child.getText() == "set")
					{
						graph.HasSet = true;
						((CSAccessorNode)child).OpenScope(graph.SetAccessor);

						// The scope is opened on the accessor before its GetGraph call, so this
						// synthetic value parameter is defined in that scope while the body is
						// built. Its father is the property's father, and its LinePragma is the
						// property's.
						ParamDecl valueDecl = new ParamDecl();
						valueDecl.Name = "value";
						valueDecl._father = father;
						valueDecl.LinePragma = LinePragma;
						AddDefinition(valueDecl, valueDecl.Name, null);
						graph.SetAccessor = ((CSAccessorNode)child).GetGraph(graph.SetAccessor, graph);
						// Copies onto the accessor the Definition that AddDefinition attached to
						// valueDecl. The CloseScope that follows pairs with the OpenScope on the
						// same accessor node.
						graph.SetAccessor.ValueDefinition = valueDecl.Definition;

						((CSAccessorNode)child).CloseScope();
					}
				}
			}
			// An accessor still without a father after the loop, such as the set of a get-only
			// property, is parented to the property.
			if (graph.GetAccessor._father == null)
			{
				graph.GetAccessor._father = graph;
			}
			if (graph.SetAccessor._father == null)
			{
				graph.SetAccessor._father = graph;
			}
			// Properties open no scope of their own, unlike methods and indexers. The definition
			// uses the name and type read above.
			AddDefinition(graph, graph.Name, graph.Type);
			return graph;
		}
	}

	/// <summary>
	/// Summary description for CSEventNode.
	/// </summary>
	public class CSEventNode : CSTypeMemberNode, IEventNode
	{
		public CSEventNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			EventDecl graph = new EventDecl();
			return GetGraph(graph, father);
		}

		/// <summary>
		/// QUALIFIED_IDENT children are explicit interface names and turn on UsesAccessors; IDENT
		/// children are plain declarators.
		/// </summary>
		public EventDecl GetGraph(EventDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (CSAST child = getFirstChild();
			child != null;
			child = child.getNextSibling())
			{
				if (child.Type == CSharpParserTokenTypes.TYPE_REF)
				{
					graph.Type = (TypeRef)((CSTypeRef)child).GetGraph(graph);
				}
                else if (child.Type == CSharpTokenTypes.IDENT)
                {
                    new CSDeclarator(child._tok).GetGraph(graph.Delcarators, graph);
                }
                else if (child.Type == CSharpTokenTypes.QUALIFIED_IDENT)
				{
					graph.UsesAccessors = true;
					// This declarator is built directly, not through CSDeclarator, so it has no
					// Definition and the loop below leaves it untyped.
					Declarator decl = new Declarator();
					decl.Name = CSQualIdent.GetFullName((CSQualIdent)child);
					graph.Delcarators.Add(decl);
				}
				else if (child.Type == 78)
				{
					// An add or remove accessor switches the event to accessor form, just as a
					// qualified name does; accessors with other text are ignored.
					if (child.getText() == "add")
					{
						graph.UsesAccessors = true;
						graph.AddAccessor = (AccessorDecl)((CSAccessorNode)child).GetGraph(graph);
					}
					else if (child.getText() == "remove")
					{
						graph.UsesAccessors = true;
						graph.RemoveAccessor = (AccessorDecl)((CSAccessorNode)child).GetGraph(graph);
					}
				}
				else if (child.Type == CSharpTokenTypes.ARRAY_INIT)
				{
					// An initializer child aborts the conversion by throwing, which also stops the
					// member list being built.
					throw new Exception("CSAST event - cant have expr");
				}
			}
			// Typing runs after the loop, so it applies whatever the position of the TYPE_REF
			// child.
			foreach (Declarator decl in graph.Delcarators)
			{
				if (decl.Definition != null)
					decl.Definition.Type = graph.Type;
			}
			return graph;
		}
	}

	/// <summary>
	/// Summary description for CSIndexerNode.
	/// </summary>
	public class CSIndexerNode : CSTypeMemberNode, IIndexerNode
	{
		public CSIndexerNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			IndexerDecl graph = new IndexerDecl();
			return GetGraph(graph, father);
		}

		public IndexerDecl GetGraph(IndexerDecl graph, CSharpGraph father)
		{
			// The indexer opens its own scope before the base setup, so its parameters are defined
			// there. CloseScope at the end pairs with this call.
			OpenScope(graph);
			base.GetGraph(graph, father);

			for (CSAST child = getFirstChild();
			child != null;
			child = child.getNextSibling())
			{
				if (child.Type == CSharpParserTokenTypes.TYPE_REF)
				{
					graph.Type = (TypeRef)((CSTypeRef)child).GetGraph(graph);
				}
				// This is an independent if, not an else-if, so a TYPE_REF child is also tested
				// against the chain that follows.
				if (child.Type == CSharpTokenTypes.IDENT)
				{
					// An IDENT child names the interface type here, not the indexer's name.
					graph.InterfaceType = new TypeRef();
					graph.InterfaceType.TypeName = child.getText();
				}
				else if (child.Type == 74)
				{
					((CSDeclArgs)child).GetGraph(graph.Parameters, graph);
				}
                else if (child.Type == 78)
				{
					// Unlike properties, get and set accessors here are built as new objects and
					// assigned, and no implicit value parameter is defined for set.
					if (child.getText() == "get")
					{
						graph.HasGet = true;
                        graph.GetAccessor = (AccessorDecl)((CSAccessorNode)child).GetGraph(graph);
					}
					else if (child.getText() == "set")
					{
						graph.HasSet = true;
                        graph.SetAccessor = (AccessorDecl)((CSAccessorNode)child).GetGraph(graph);
					}
				}
			}
			// graph.Name is not assigned in this method, so the definition uses whatever the base
			// setup left in it.
			AddDefinition(graph, graph.Name, graph.Type);
			CloseScope();
			return graph;
		}
	}
}
