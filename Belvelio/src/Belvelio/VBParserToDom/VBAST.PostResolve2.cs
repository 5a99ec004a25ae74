/*
 * Propagates identity between same-named symbols in the shared symbol table. For each symbol whose
 * source node is a member access or an unknown reference, later symbols with the same first name
 * are compared to it. When the code decides both denote the same thing, the later symbol receives
 * cloned copies of the earlier one's Instance_Id and/or Definition_Id lists. Matching depends on
 * the pairing of node kinds, on full names, on the expression left of the dot, and on helper
 * lookups of target, class and base-class definitions. Only ids greater than i are updated, and
 * the outer loop later visits them as i, so a copy made into a later symbol is carried on to still
 * later ones.
 */
namespace Belvelio.VBParserToDom
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using Belvelio.ParserToDom;
	using Belvelio.Dom;
	using GARVILIO;
	using GARVILIO.CSharp.SymbolTable;
	using GARVILIO.CSharp.SemanticGraph;
	using GARVILIO.CSharp.TypeGraph;
	using Belvelio.Error;
	using Configuration = Belvelio.Configuration;

	public partial class VBAST : Belvelio.ParserToDom.IAST
	{
		/// <summary>
		/// Keeps the method out of inlining so that MethodBase.GetCurrentMethod in the catch blocks
		/// reports this method rather than a caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PostResolve2()
		{
			// When unit test 368 is enabled, the pass is skipped entirely and no ids are changed.
			if (UnitTestMode.TestManager.TestIsEnabled(368))
			{
				return;
			}
			Log.Trace("enter PostResolve2");
			try
			{
				int counter = 0;
				// The progress stage is sized by the symbol count and advanced once per outer
				// iteration, including iterations that are skipped by the kind check.
				Configuration.System_Phase.StartNewStage(Belvelio.ParserToDom.GeneralAST.AllSymbols.Count);
				// Only symbols from startDefId on act as the source of a copy; earlier symbols can
				// never be changed by this pass.
				for (int i = startDefId ; i <= Belvelio.ParserToDom.GeneralAST.AllSymbols.Count; i++)
				{
					// Each symbol gets its own try, so an exception while comparing one symbol is
					// logged and the loop moves on to the next i.
					try
					{
						Configuration.System_Phase.NextStep();
						// Only member-access and unknown-reference symbols take part; any other
						// source node kind is skipped before the name lookup.
						if (!(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph is Belvelio.Dom.MemberAccess) &&
							!(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph is Belvelio.Dom.UnknownReference))
						{
							continue;
						}
						// Candidates come from the index of symbol ids grouped by first name, so
						// only symbols sharing Name with i are compared; a name with no entry
						// gives null and nothing is done.
						ArrayList array = (ArrayList) Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Name];
						if (array != null)
						{
							for (int j = 0; j < array.Count; j++)
							{
								int ii = (int) array[j];
								// Only later ids are targets, so information flows forward: with
								// ids 5, 9 and 12 all named Foo and matching, i=5 copies into 9
								// and breaks, then i=9 copies into 12, leaving 12 with the ids of
								// 5.
								if (ii > i)
								{
									// Three pairings are handled: both unknown references, both
									// member accesses, or an earlier member access with a later
									// unknown reference; an earlier unknown reference with a later
									// member access is left alone.
									if (((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph is Belvelio.Dom.UnknownReference &&
										((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph is Belvelio.Dom.UnknownReference)
									{
										// Two unknown references match when their source-graph
										// definitions have non-empty Definition_Id lists with the
										// same first id and equal full names.
										if (((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph.Definition.Definition_Id.Count > 0 &&
											((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph.Definition.Definition_Id.Count > 0 &&
											(int)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph.Definition.Definition_Id[0] ==
											(int)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph.Definition.Definition_Id[0] &&
											((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph.Definition.FullName ==
											((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph.Definition.FullName)
										{
											counter++;
											((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Instance_Id.Clone();
											((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id.Clone();
											// Clone gives the later symbol its own shallow copies
											// of the lists, so replacing entries in one list
											// afterwards leaves the other unchanged; break ends
											// the candidate scan for this i, leaving further
											// same-named symbols to be reached through ii.
											break;
										}
									}
									else if (((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph is Belvelio.Dom.MemberAccess &&
										((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph is Belvelio.Dom.MemberAccess)
									{
										// Member accesses with the same full name are compared by
										// the expression on the left of the dot; the else branch
										// below handles differing full names.
										if (((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).FullName ==
											((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).FullName)
										{
											// A parenthesized target on either side is decided
											// only by the definitions GetTargetDefinition returns;
											// equal Ids copy just Definition_Id, and the scan
											// continues with the next candidate instead of
											// stopping.
											if (((Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph).Target is Belvelio.Dom.SubExpr ||
												((Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph).Target is Belvelio.Dom.SubExpr)
											{
												Definition def1 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]));
												Definition def2 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]));
												if (def1 != null && def2 != null && def1.Id == def2.Id)
												{
													((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id.Clone();
												}
												continue;
											}
											CSharpGraph target1 = ((Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph).Target;
											CSharpGraph target2 = ((Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph).Target;
											// A method call on either side matches only when both
											// target definitions resolve to the same Id; then both
											// lists are copied and the scan for i stops, otherwise
											// the next candidate is tried.
											if (target1 is Belvelio.Dom.MethodInvokeExpr || target2 is Belvelio.Dom.MethodInvokeExpr)
											{
												Definition def1 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]));
												Definition def2 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]));
												if (def1 != null && def2 != null && def1.Id == def2.Id)
												{
													((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Instance_Id.Clone();
													((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id.Clone();
													break;
												}
												continue;
											}
											else if (target1 is Belvelio.Dom.MemberAccess && target2 is Belvelio.Dom.MemberAccess)
											{
												// Chained member accesses match only when each
												// target definition has exactly one Definition_Id,
												// those ids are equal, and the first Instance_Id
												// entries are equal by object.Equals; only
												// Instance_Id is copied.
												Definition def1 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]));
												Definition def2 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]));
												if (def1 != null && def2 != null && def1.Definition_Id.Count == 1 && def2.Definition_Id.Count == 1 && (int)def1.Definition_Id[0] == (int)def2.Definition_Id[0] && object.Equals(def1.Instance_Id[0], def2.Instance_Id[0]))
												{
													((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Instance_Id.Clone();
												}
												continue;
											}
											else if (target1 is Belvelio.Dom.CastExpr && target2 is Belvelio.Dom.CastExpr)
											{
												// Two casts match on a single equal Definition_Id of
												// their targets and copy only Instance_Id; unlike
												// the chained case, instance ids are not compared.
												Definition def1 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]));
												Definition def2 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]));
												if (def1 != null && def2 != null && def1.Definition_Id.Count == 1 && def2.Definition_Id.Count == 1 && (int)def1.Definition_Id[0] == (int)def2.Definition_Id[0])
												{
													((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Instance_Id.Clone();
												}
												continue;
											}
											else if (target1 is Belvelio.Dom.CastExpr || target2 is Belvelio.Dom.CastExpr)
											{
												// A cast on only one side is never treated as the
												// same access.
												continue;
											}
											else if (target1 != null && target2 != null && (target1 is Belvelio.Dom.PrimitiveExpr || target2 is Belvelio.Dom.PrimitiveExpr))
											{
												// With a primitive target on either side, the two
												// targets' text must be equal, and then only
												// Definition_Id is copied.
												if (target1.Text == target2.Text)
												{
													((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id.Clone();
												}
												continue;
											}
											Reference ref1;
											Reference ref2;
											
											// ref1 and ref2 are set only when both targets are
											// references; otherwise both stay null and neither of
											// the checks below can copy anything.
											if (((Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph).Target is Belvelio.Dom.Reference &&
												((Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph).Target is Belvelio.Dom.Reference)
											{
												ref1 = (Belvelio.Dom.Reference)((Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph).Target;
												ref2 = (Belvelio.Dom.Reference)((Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph).Target;
											}
											else
											{
												ref1 = null;
												ref2 = null;
											}

											// Indexer, built-in type, this and base targets are
											// not compared by definition Id; among these, only
											// this/this and this/base pairs can match.
											if (ref1 is Belvelio.Dom.IndexerRef ||
												ref2 is Belvelio.Dom.IndexerRef ||
												ref1 is Belvelio.Dom.BuiltInType ||
												ref2 is Belvelio.Dom.BuiltInType ||
												ref1 is Belvelio.Dom.ThisRef ||
												ref2 is Belvelio.Dom.ThisRef ||
												ref1 is Belvelio.Dom.BaseRef ||
												ref2 is Belvelio.Dom.BaseRef)
											{
												// Two this-qualified accesses with the same full
												// name are treated as the same member of the same
												// object, and both lists are copied.
												if (ref1 is Belvelio.Dom.ThisRef &&
													ref2 is Belvelio.Dom.ThisRef)
												{
													((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Instance_Id.Clone();
													((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id.Clone();
													break;
												}
												else if (!((ref1 is Belvelio.Dom.ThisRef  && 
													ref2 is Belvelio.Dom.BaseRef) ||
													(ref2 is Belvelio.Dom.ThisRef &&
														ref1 is Belvelio.Dom.BaseRef)) || 
													GetClassDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i])) == null || 
													GetClassDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii])) == null || 
													GetClassDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i])).Id != GetClassDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii])).Id)
												{
													// Reached for every other special pairing, and for
													// this/base pairs whose enclosing classes are
													// missing or have different Ids.
													continue;
												}
												else
												{
													// def1 is the this-side symbol and def2 the
													// base-side symbol, whichever of i and ii they are.
													Definition def1, def2;
													if (ref1 is Belvelio.Dom.ThisRef)
													{
														def1 = (Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i];
														def2 = (Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii];
													}
													else
													{
														def1 = (Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii];
														def2 = (Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i];
													}
													// Walks up the base-class chain from def2 and stops
													// at the first class whose scope resolves def2's
													// name; class2 stays null if none does.
													Definition class2 = null;
													Definition temp = GetBaseClassDefinition(def2);
													while(temp != null && class2 == null)
													{
														if (temp.Scope.Lookup(def2.Name) != null)
														{
															class2 = temp.Scope.Lookup(def2.Name);
														}
														temp = GetBaseClassDefinition(temp);
													}
													// this.X and base.X are merged when the enclosing
													// class scope resolves X to that same base member,
													// does not resolve it at all, or no base class
													// resolves it; any other result from the class scope
													// keeps them apart.
													if (GetClassDefinition(def1).Scope.Lookup(def1.Name) == class2 ||
														GetClassDefinition(def1).Scope.Lookup(def1.Name) == null || class2 == null)
													{
														((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Instance_Id.Clone();
														((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id.Clone();
														break;
													}
												}
											}
											else if (ref1 != null && ref2 != null && ref1.Definition.Id == ref2.Definition.Id)
											{
												((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Instance_Id.Clone();
												((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id.Clone();
												// References whose definitions share the same Id
												// merge both lists and end the scan for i.
												break;
											}
										}
										else
										{
											// Different full names under the same first name are
											// merged only for simple reference targets within the
											// same enclosing class.
											CSharpGraph target1 = ((Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph).Target;
											CSharpGraph target2 = ((Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph).Target;
											// Class definitions are compared by reference here,
											// not by Id; parenthesized, indexer, call and
											// primitive targets rule the pair out.
											if (GetClassDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i])) != GetClassDefinition(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii])) ||
												target1 is Belvelio.Dom.SubExpr || target2 is Belvelio.Dom.SubExpr ||
												target1 is Belvelio.Dom.IndexerRef || target2 is Belvelio.Dom.IndexerRef ||
												target1 is Belvelio.Dom.MethodInvokeExpr || target2 is Belvelio.Dom.MethodInvokeExpr ||
												target1 is Belvelio.Dom.PrimitiveExpr || target2 is Belvelio.Dom.PrimitiveExpr)
											{
												continue;
											}
											Reference ref1 = target1 as Belvelio.Dom.Reference;
											Reference ref2 = target2 as Belvelio.Dom.Reference;
											// Both targets must be references other than this or
											// base, bound to the same definition Id, before both
											// lists are copied.
											if (ref1 == null || ref2 == null ||
												ref1 is Belvelio.Dom.ThisRef || ref2 is Belvelio.Dom.ThisRef ||
												ref1 is Belvelio.Dom.BaseRef || ref2 is Belvelio.Dom.BaseRef ||
												ref1.Definition.Id != ref2.Definition.Id)
											{
												continue;
											}
											((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Instance_Id.Clone();
											((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id.Clone();
											break;
										}
									}
									else if (((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph is Belvelio.Dom.MemberAccess &&
										((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph is Belvelio.Dom.UnknownReference &&
										((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph.Definition.FullName ==
										((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph.Definition.FullName &&
										((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph.Definition.Definition_Id != null &&
										((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph.Definition.Definition_Id != null &&
										((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph.Definition.Definition_Id.Count > 0 &&
										((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph.Definition.Definition_Id.Count > 0 &&
										(int)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph.Definition.Definition_Id[0] ==
										(int)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).SourceGraph.Definition.Definition_Id[0])
									{
										((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[ii]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id.Clone();
									}
								}
							}
						}
					}
					catch(Exception e)
					{
						// The log line names the module and method followed by the exception; the
						// outer loop then proceeds to the next symbol.
						Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
					}
				}
			}
			catch(Exception e)
			{
				// Catches failures outside the per-symbol body, such as while starting the
				// progress stage, so the pass never throws to its caller.
				Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			// The exit trace is written after both normal completion and a caught failure, but not
			// after the early test-mode return.
			Log.Trace("exit PostResolve2");
		}
	}
}
