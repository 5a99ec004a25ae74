/*
 * Matches member accesses in the shared symbol table against one another and copies Definition_Id
 * lists between them. SolveAll first marks which symbol IDs still need work in a bool array, then
 * hands each ID to Solve, which reads and updates that same array. Solve picks one of three
 * strategies based on the kind of the access's receiver: an unknown reference, a method call, or
 * another member access. For a member-access receiver it first recurses into that receiver.
 * Candidates are found by name through GeneralAST.AllSymbolsIDByFirstName, and in the first two
 * strategies a matching candidate's Definition_Id is replaced with a clone of the current access's
 * list. Runtime flags 112 and 116 decide whether either method does any work.
 */
namespace Belvelio.JavaParserToDom {
	using System;
	using GARVILIO.CSharp.SymbolTable;

	public partial class JavaAST : JavaFrameworksHelper, global::Belvelio.ParserToDom.IAST {

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SolveAll()
		{
			// When runtime flag 112 is set, the method does nothing at all: it writes no log lines
			// and never builds the solved array.
			if (RuntimeGuard.Flags.IsSet(112))
			{
			}
			else
			{
			Log.Write("Enter SolveAll");
			try
			{
				// The array is sized one past the symbol count, so an ID equal to Count is still a
				// valid index. Entries below startDefId are never written and stay false.
				bool[] solved = new bool[global::Belvelio.ParserToDom.GeneralAST.AllSymbols.Count + 1];
				for (Int32 i = startDefId; i <= (solved.Length - 1); i++)
				{
					// A failure on one index is logged and that entry keeps its default of false,
					// so the scan goes on with the next ID.
					try
					{
						// Only member accesses can be left unsolved. Every other symbol is marked
						// solved here, which is what lets Solve cast SourceGraph to MemberAccess
						// right after its solved check.
						if (((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph is Belvelio.Dom.MemberAccess)
						{
							Belvelio.Dom.MemberAccess memberAccess = (Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph;
							// An access stays unsolved when its definition's own Id equals the
							// first entry of its Definition_Id list, e.g. Id 42 with Definition_Id
							// [42, ...]. An empty list or any other first entry counts as solved.
							if (memberAccess.Definition.Definition_Id.Count > 0 && memberAccess.Definition.Id == (Int32)memberAccess.Definition.Definition_Id[0])
							{
								solved[i] = false;
							}
							else
							{
								solved[i] = true;
							}
						}
						else
						{
							solved[i] = true;
						}
					}
					catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
				}
				// This loop runs in ascending ID order only after the whole array is filled.
				// Through recursion, Solve can mark receiver IDs as well as the current one, so a
				// later iteration may find its ID already solved and return at once.
				for (Int32 j = startDefId; j <= (solved.Length - 1); j++)
				{
					try
					{
						Solve(j, solved);
					}
					catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
				}
			}
			catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
			Log.Write("Exit SolveAll");
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Solve(Int32 i, bool[] solved)
		{
			// Unlike SolveAll, this body runs only when flag 116 is set; otherwise the call
			// returns with nothing changed.
			if (RuntimeGuard.Flags.IsSet(116))
			{
				// Any exception from here on, such as a failed cast or a [0] read on an empty
				// list, is logged as Module->Solve. It ends only this call and leaves solved[i] as
				// it stood at that point.
				try
				{
				if (solved[i])
				{
					return;
				}
				String module;
				String scope;
				Belvelio.Dom.MemberAccess macc = (Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph;
				// The receiver of the access decides the strategy; a receiver of any other kind
				// leaves the symbol unsolved.
				if (macc.Target is Belvelio.Dom.UnknownReference)
				{
					// A receiver scoped to an assembly moves this access's definition into the
					// global scope before matching, even if no candidate turns up afterwards.
					if (((Belvelio.Dom.UnknownReference)macc.Target).Definition.Scope is AssemblyScope)
					{
						macc.Definition.Scope = global::Belvelio.ParserToDom.GeneralAST.GlobalScope;
					}
					// Candidates are the IDs stored under the access's definition name; a missing
					// entry ends the call.
					System.Collections.ArrayList allSymbolIDByFirstName = (System.Collections.ArrayList)global::Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[macc.Definition.Name];
					if (allSymbolIDByFirstName == null)
					{
						return;
					}
					for (int j = 0; j < allSymbolIDByFirstName.Count; j++)
					{
						Int32 candidateId = (Int32)allSymbolIDByFirstName[j];
						// The access itself is skipped, as is any candidate whose symbol is not a
						// member access.
						if (((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[candidateId]).SourceGraph is Belvelio.Dom.MemberAccess && (i != candidateId))
						{
							Belvelio.Dom.MemberAccess theMacc = (Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[candidateId]).SourceGraph;
							if (theMacc.Target is Belvelio.Dom.UnknownReference)
							{
								module = ((Belvelio.Dom.UnknownReference)macc.Target).Definition.Name;
								scope = ((Belvelio.Dom.UnknownReference)theMacc.Target).Definition.Name;
								System.Collections.ArrayList instanceID1 = ((Belvelio.Dom.UnknownReference)macc.Target).Definition.Instance_Id;
								System.Collections.ArrayList instanceID2 = ((Belvelio.Dom.UnknownReference)theMacc.Target).Definition.Instance_Id;
								System.Collections.ArrayList definitionID1 = ((Belvelio.Dom.UnknownReference)macc.Target).Definition.Definition_Id;
								System.Collections.ArrayList definitionID2 = ((Belvelio.Dom.UnknownReference)theMacc.Target).Definition.Definition_Id;
								// When both target definitions carry a source graph and a TypeRef
								// type, matching is by type alone, and the name test further down
								// is never reached for this candidate.
								GARVILIO.CSharp.SymbolTable.Definition targetDefinition = GetTargetDefinition(macc.Definition);
								GARVILIO.CSharp.SymbolTable.Definition targetDefinition2 = GetTargetDefinition(theMacc.Definition);

								if (targetDefinition.SourceGraph != null && targetDefinition2.SourceGraph != null && targetDefinition.Type is Belvelio.Dom.TypeRef && targetDefinition2.Type is Belvelio.Dom.TypeRef)
								{
									Belvelio.Dom.TypeRef typeRef = (Belvelio.Dom.TypeRef)targetDefinition.Type;
									Belvelio.Dom.TypeRef typeRef2 = (Belvelio.Dom.TypeRef)targetDefinition2.Type;
									// This skips only this candidate; the loop goes on with the
									// rest.
									if (typeRef2.Definition == null || typeRef.Definition == null || typeRef.Definition.Definition_Id.Count == 0 || typeRef2.Definition.Definition_Id.Count == 0)
									{
										continue;
									}
									try
									{
									// When both sides have the same type definition ID, the
									// candidate takes a clone of this access's Definition_Id
									// unless its first entry already matches. For example, a
									// candidate holding [3] under an access holding [7] ends up
									// with its own separate list [7]. Every outcome of this block
									// moves on to the next candidate.
									if ((Int32)typeRef.Definition.Definition_Id[0] == (Int32)typeRef2.Definition.Definition_Id[0])
									{
										// A null or empty candidate list counts as a mismatch and
										// is overwritten.
										if (theMacc.Definition.Definition_Id == null || theMacc.Definition.Definition_Id.Count == 0 || (Int32)macc.Definition.Definition_Id[0] != (Int32)theMacc.Definition.Definition_Id[0])
										{
											theMacc.Definition.Definition_Id = (System.Collections.ArrayList)macc.Definition.Definition_Id.Clone();
											solved[i] = true;
											continue;
										}
									}
									continue;
									}
									catch (Exception ex)
									{
										// An exception while comparing, for instance when this
										// access's Definition_Id is empty, is logged and only this
										// candidate is skipped.
										Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
										continue;
									}
								}

								// Instance_Id and Definition_Id are ArrayLists, so == compares
								// references here: the two receivers must share the very same list
								// objects. Module and scope, by contrast, are compared as strings
								// and must be non-empty.
								if (instanceID1 == instanceID2 && definitionID1 == definitionID2 && module == scope && module.Length > 0)
								{
									// An empty list on either side is only logged with its source
									// position; nothing is copied.
									if (macc.Definition.Definition_Id.Count == 0)
									{
										Log.Write("Missing definition Id in: " + macc.LinePragma.ToString());
									}
									else if (theMacc.Definition.Definition_Id.Count == 0)
									{
										Log.Write("Missing definition Id in: " + theMacc.LinePragma.ToString());
									}
									else if ((Int32)macc.Definition.Definition_Id[0] != (Int32)theMacc.Definition.Definition_Id[0])
									{
										// No break follows, so several candidates can receive the
										// same ID list in one call.
										theMacc.Definition.Definition_Id = (System.Collections.ArrayList)macc.Definition.Definition_Id.Clone();
										solved[i] = true;
									}
								}
							}
						}
					}
				}
				else if (macc.Target is Belvelio.Dom.MethodInvokeExpr)
				{
					// Matching needs the call's target and that target's own target; without both,
					// the call returns.
					if (((Belvelio.Dom.MethodInvokeExpr)macc.Target).Target == null || ((Belvelio.Dom.MethodInvokeExpr)macc.Target).Target.Target == null)
					{
						return;
					}
					System.Collections.ArrayList list = null;
					// The lookup name comes from the member access behind a nested call, or from
					// one directly behind the call. When the second test holds, its list replaces
					// the first.
					if (((Belvelio.Dom.MethodInvokeExpr)macc.Target).Target.Target is Belvelio.Dom.MethodInvokeExpr
						&& ((Belvelio.Dom.MethodInvokeExpr)((Belvelio.Dom.MethodInvokeExpr)macc.Target).Target.Target).Target.Target is Belvelio.Dom.MemberAccess)
					{
						list = (System.Collections.ArrayList)global::Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[((Belvelio.Dom.MemberAccess)((Belvelio.Dom.MethodInvokeExpr)((Belvelio.Dom.MethodInvokeExpr)macc.Target).Target.Target).Target.Target).MemberName];
					}
					if (((Belvelio.Dom.MethodInvokeExpr)macc.Target).Target.Target is Belvelio.Dom.MemberAccess)
					{
						list = (System.Collections.ArrayList)global::Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[((Belvelio.Dom.MemberAccess)((Belvelio.Dom.MethodInvokeExpr)macc.Target).Target.Target).MemberName];
					}
					if (list == null)
					{
						return;
					}
					for (int k = 0; k < list.Count; k++)
					{
						Int32 candidateId = (Int32)list[k];
						if (((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[candidateId]).SourceGraph is Belvelio.Dom.MemberAccess && (i != candidateId))
						{
							Belvelio.Dom.MemberAccess theMacc = (Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[candidateId]).SourceGraph;
							if (theMacc.Target is Belvelio.Dom.MethodInvokeExpr)
							{
								Belvelio.Dom.MethodInvokeExpr methodInvokeExpr1 = (Belvelio.Dom.MethodInvokeExpr)macc.Target;
								Belvelio.Dom.MethodInvokeExpr methodInvokeExpr2 = (Belvelio.Dom.MethodInvokeExpr)theMacc.Target;
								// In the nested-call case, the member accesses behind both inner
								// calls must share their Instance_Id and Definition_Id list
								// objects. This access and the candidate must also differ in both
								// their first Definition_Id and first Instance_Id, and their names
								// must match.
								if (methodInvokeExpr1.Target.Target is Belvelio.Dom.MethodInvokeExpr && methodInvokeExpr2.Target.Target is Belvelio.Dom.MethodInvokeExpr
									&& ((Belvelio.Dom.MethodInvokeExpr)methodInvokeExpr1.Target.Target).Target.Target is Belvelio.Dom.MemberAccess
									&& ((Belvelio.Dom.MethodInvokeExpr)methodInvokeExpr2.Target.Target).Target.Target is Belvelio.Dom.MemberAccess)
								{
									methodInvokeExpr1 = (Belvelio.Dom.MethodInvokeExpr)macc.Target;
									methodInvokeExpr2 = (Belvelio.Dom.MethodInvokeExpr)theMacc.Target;
									System.Collections.ArrayList instanceID = ((Belvelio.Dom.MemberAccess)((Belvelio.Dom.MethodInvokeExpr)methodInvokeExpr1.Target.Target).Target.Target).Definition.Instance_Id;
									System.Collections.ArrayList instanceID3 = ((Belvelio.Dom.MemberAccess)((Belvelio.Dom.MethodInvokeExpr)methodInvokeExpr2.Target.Target).Target.Target).Definition.Instance_Id;
									System.Collections.ArrayList definitionID = ((Belvelio.Dom.MemberAccess)((Belvelio.Dom.MethodInvokeExpr)methodInvokeExpr1.Target.Target).Target.Target).Definition.Definition_Id;
									System.Collections.ArrayList definitionID3 = ((Belvelio.Dom.MemberAccess)((Belvelio.Dom.MethodInvokeExpr)methodInvokeExpr2.Target.Target).Target.Target).Definition.Definition_Id;
									if (instanceID == instanceID3 && definitionID == definitionID3 && (Int32)macc.Definition.Definition_Id[0] != (Int32)theMacc.Definition.Definition_Id[0] && (Int32)macc.Definition.Instance_Id[0] != (Int32)theMacc.Definition.Instance_Id[0] && theMacc.Definition.Name == macc.Definition.Name)
									{
										theMacc.Definition.Definition_Id = (System.Collections.ArrayList)macc.Definition.Definition_Id.Clone();
										solved[i] = true;
										// The first matching candidate ends the search.
										break;
									}
								}

								else if (methodInvokeExpr1.Target.Target is Belvelio.Dom.MemberAccess && methodInvokeExpr2.Target.Target is Belvelio.Dom.MemberAccess)
								{
									// In the direct case, both receivers' first Definition_Id must
									// be equal while the symbols' own first IDs differ and their
									// names match. The copy is read from and written to the
									// symbol-table definitions in AllSymbols rather than going
									// through macc.
									Belvelio.Dom.MemberAccess memberAccess = (Belvelio.Dom.MemberAccess)methodInvokeExpr1.Target.Target;
									Belvelio.Dom.MemberAccess memberAccess2 = (Belvelio.Dom.MemberAccess)methodInvokeExpr2.Target.Target;
									if (memberAccess.Definition.Definition_Id.Count > 0 && memberAccess2.Definition.Definition_Id.Count > 0 && (Int32)memberAccess.Definition.Definition_Id[0] == (Int32)memberAccess2.Definition.Definition_Id[0] && (Int32)((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id[0] != (Int32)((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[candidateId]).Definition_Id[0] && ((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[candidateId]).Name == ((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Name)
									{
										((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[candidateId]).Definition_Id = (System.Collections.ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id.Clone();
										solved[i] = true;
										break;
									}
								}
							}
						}
					}
				}
				else if (macc.Target is Belvelio.Dom.MemberAccess)
				{
					// The receiver's symbol is run through Solve first, which may rewrite the
					// Definition_Id lists of other accesses named like the receiver before they
					// are compared below.
					Int32 object_Id = ((Belvelio.Dom.MemberAccess)macc.Target).Definition.Id;
					Solve(object_Id, solved);
					System.Collections.ArrayList list = (System.Collections.ArrayList)global::Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[macc.MemberName];
					if (list == null)
					{
						return;
					}
					for (int k = 0; k < list.Count; k++)
					{
						Int32 candidateId = (Int32)list[k];
						if (((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[candidateId]).SourceGraph is Belvelio.Dom.MemberAccess && (i != candidateId))
						{
							Belvelio.Dom.MemberAccess theMacc = (Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[candidateId]).SourceGraph;
							if (theMacc.Target is Belvelio.Dom.MemberAccess)
							{
								Belvelio.Dom.MemberAccess memberAccess = (Belvelio.Dom.MemberAccess)macc.Target;
								Belvelio.Dom.MemberAccess memberAccess2 = (Belvelio.Dom.MemberAccess)theMacc.Target;
								// A match only marks this access solved: no Definition_Id is
								// copied in this branch, and the loop keeps scanning the remaining
								// candidates.
								if (memberAccess.Definition.Definition_Id != null && memberAccess.Definition.Definition_Id.Count > 0 && memberAccess2.Definition.Definition_Id != null && memberAccess2.Definition.Definition_Id.Count > 0 && (Int32)memberAccess.Definition.Definition_Id[0] == (Int32)memberAccess2.Definition.Definition_Id[0] && (Int32)((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id[0] != (Int32)((GARVILIO.CSharp.SymbolTable.Definition)global::Belvelio.ParserToDom.GeneralAST.AllSymbols[candidateId]).Definition_Id[0])
								{
									Int32 instance_id = (Int32)memberAccess.Definition.Instance_Id[0];
									Int32 instance_id1 = (Int32)memberAccess2.Definition.Instance_Id[0];
									solved[i] = true;
								}
							}
						}
					}
				}
				}
				catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
			}
		}
	}
}
