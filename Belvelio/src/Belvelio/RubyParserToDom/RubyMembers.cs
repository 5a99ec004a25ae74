/*
 * Walks a STATEMENTS node's children and turns each recognised kind (constants, variables,
 * assignment expressions, methods, properties, indexers and nested classes) into a declaration
 * added to a MemberDeclCollection. When the parent is a class, a preliminary pass over the same
 * children first collects non-method members, and its failures are only logged. Unrecognised
 * children are skipped.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.Reflection;

namespace Belvelio.RubyParserToDom
{
	public class RubyMembers : RubyAST, IMembers
	{
		public RubyMembers(antlr.BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
			MemberDeclCollection graph = new MemberDeclCollection();
			return GetGraph(graph, father);
		}
		bool staticConstWasSet = false;

		public MemberDeclCollection GetGraph(MemberDeclCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			RubyAST iterator = getFirstChild();

			// Only a class parent gets the preliminary pass; the finally block rewinds iterator to
			// the first child so the main loop always starts at the beginning, whether or not that
			// pass threw.
			if (father is ClassDecl)
			{
				try
				{
					GetOutOfClassNonMethods((ClassDecl)father, iterator);
				}
				catch (System.Exception ex)
				{
					// Exceptions from the preliminary pass are logged with the module and method
					// name and swallowed, so member parsing continues.
					Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": tested get out of class members - " + ex.ToString());
				}
				finally
				{
					iterator = getFirstChild();
				}
			}

			while (iterator != null)
			{
                // This check comes first, so a constant statement is handled here whatever its
                // token Type.
                if  (iterator is RubyConstantDeclStmt)
				{
					Log.Trace("Before parsing ConstantNode of the file: " + (iterator.LinePragma).ToString());
					// iterator is replaced by a RubyConstantNode over the same token, and the
					// sibling step at the end of the loop is then taken from that new node.
					iterator = new RubyConstantNode(iterator._tok);
					graph.Add((Belvelio.Dom.ConstantDecl)((RubyConstantNode)iterator).GetGraph(graph));
					Log.Trace("After parsing ConstantNode of the file: " + (iterator.LinePragma).ToString());
				}
				else 
				if  (iterator.Type == RubyTokenTypes.VARIABLE)
				{
					Log.Trace("Before parsing VARIABLENode of the file: " + (iterator.LinePragma).ToString());
					// A VARIABLE node must already be a RubyFieldNode; any other class makes this
					// cast throw InvalidCastException, which is not caught in this loop.
					graph.Add((Belvelio.Dom.FieldDecl)((RubyFieldNode)iterator).GetGraph(graph));
					Log.Trace("After parsing VARIABLENode of the file: " + (iterator.LinePragma).ToString());
				}
				else
                    if (iterator.Type == RubyTokenTypes.EXPR)
                    {
                        Log.Trace("Before parsing EXPR Node of the file: " + (iterator.LinePragma).ToString());
                        RubyAST child = iterator.getFirstChild();
                        // Only an expression whose first child is an assignment becomes a field,
                        // built from the EXPR token; other expressions add nothing.
                        if (child is RubyAssignExpr)
                        {
                            RubyFieldNode field = new RubyFieldNode(iterator._tok);
                            graph.Add((Belvelio.Dom.FieldDecl)field.GetGraph(graph));
                        }
                        Log.Trace("After parsing EXPR Nodeof the file: " + (iterator.LinePragma).ToString());
                    }
                else
				if  (iterator.Type == RubyTokenTypes.METHOD)
				{
					Log.Trace("Before parsing METHODNode of the file: " + (iterator.LinePragma).ToString());
					graph.Add((Belvelio.Dom.MethodDecl)((RubyMethodNode)iterator).GetGraph(graph));
					Log.Trace("After parsing METHODNode of the file: " + (iterator.LinePragma).ToString());
				}
				else
				if  (iterator.Type == RubyTokenTypes.VARIABLE_PARAMETER)
				{
					Log.Trace("Before parsing VARIABLE_PARAMETERNode of the file: " + (iterator.LinePragma).ToString());
					graph.Add((Belvelio.Dom.PropertyDecl)((RubyPropertyNode)iterator).GetGraph(graph));
					Log.Trace("After parsing VARIABLE_PARAMETERNode of the file: " + (iterator.LinePragma).ToString());
				}
				else
				if  (iterator.Type == RubyTokenTypes.NDEX)
				{
					Log.Trace("Before parsing NDEXNode of the file: " + (iterator.LinePragma).ToString());
					graph.Add((Belvelio.Dom.IndexerDecl)((RubyIndexerNode)iterator).GetGraph(graph));
					Log.Trace("After parsing NDEXNode of the file: " + (iterator.LinePragma).ToString());
				}
				else if  (iterator.Type == RubyTokenTypes.CLASS)
				{
					Log.Trace("Before parsing CLASSNode of the file: " + (iterator.LinePragma).ToString());
					graph.Add((Belvelio.Dom.ClassDecl)((RubyClassNode)iterator).GetGraph(graph));
					Log.Trace("After parsing CLASSNode of the file: " + (iterator.LinePragma).ToString());
				}

				iterator = iterator.getNextSibling();
			}
			return graph;
		}

		private MemberDecl CreateStaticConstructor(RubyAST tok, MemberDeclCollection graph)
		{
			ConstructorDecl method = (ConstructorDecl)(new RubyConstructorNode(tok._tok).GetGraph(graph));
			method.Attributes = Belvelio.Dom.Modifiers.Static;
			return method;
		}
	}
}
