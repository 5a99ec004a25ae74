/*
 * Links member-access symbols whose definition still points at itself with matching member
 * accesses elsewhere in the symbol table, so that they share one definition id list. SolveAll
 * first sets a flag per symbol saying whether it still needs work, then calls Solve for each
 * symbol. Solve picks a strategy from the kind of expression the member is read from: a plain
 * unknown name, a method call result, or another member access. Candidates come from
 * GeneralAST.AllSymbolsIDByFirstName, and in the first two kinds a match gives the candidate a
 * clone of the current symbol's Definition_Id list. The shared solved array lets chained accesses
 * handle their left part first and lets handled symbols return early, and each stage logs
 * exceptions instead of stopping.
 */
namespace Belvelio.ObjectiveCParserToDom
{
	#region Using directives
	using System;
	using System.Collections;
	using System.Reflection;
	using Belvelio.Dom;
	using GARVILIO.CSharp.SymbolTable;

	using Decl = Belvelio.Dom.Declaration;
	using Type = Belvelio.Dom.Type;

	using Belvelio.ParserToDom;
	using QWhale.Common;
    using System.Runtime.CompilerServices; 
	#endregion

	public partial class ObjectiveCAST : Belvelio.ParserToDom.IAST
	{
		/// <summary>
		/// NoInlining keeps this method in its own stack frame, so MethodInfo.GetCurrentMethod in
		/// the log lines names this method rather than a caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] 
		void SolveAll()
		{
			Log.Write("Enter SolveAll");
			try
			{
				// Indexes run from startDefId up to AllSymbols.Count inclusive, hence Count+1
				// slots; entries below startDefId stay false and are not visited by these loops,
				// though a recursive Solve from a chained access can still reach them.
				bool[] solved = new bool[GeneralAST.AllSymbols.Count+1];
				for (int i = startDefId; i <= solved.Length-1; i++)
				{
					try
					{ 
						// A symbol needs solving only if it is a member access whose first
						// Definition_Id equals its own Id: Id 7 with Definition_Id [7] stays
						// false, while [3] or an empty list makes it true, as does any graph that
						// is not a member access.
						if(GeneralAST.AllSymbols[i].SourceGraph is MemberAccess &&
							((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Definition.Definition_Id.Count > 0 &&
							((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Definition.Id == (int)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Definition.Definition_Id[0])
						{
							solved[i] = false;
						}
						else
						{
							solved[i] = true;
						}

					}
					catch(Exception e)
					{
						// On an exception the entry keeps its default false, so the second loop
						// still calls Solve for it.
						Log.Write(MethodInfo.GetCurrentMethod().Module +"->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
					}
				}
				// Runs only after every flag is set, because Solve recurses into other indexes and
				// reads their flags.
				for (int i = startDefId; i <= solved.Length-1; i++)
				{
					try
					{
						// Each call is caught separately so one failing symbol does not stop the
						// rest.
						Solve(i, solved);

					}
					catch(Exception e)
					{
						Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
					}
				}
			}
			catch(Exception e)
			{
				Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
			}
			Log.Write("Exit SolveAll");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] 
		void Solve(int i, bool[] solved)
		{
			try
			{
				// Symbols already marked, including parts of a chain handled by an earlier
				// recursive call, return at once.
				if(solved[i])
				{
					return;
				}
				// First kind: the member is read from a plain name, so candidates are other
				// accesses with the same definition name whose target is also a plain name; an
				// assembly-scope target first moves this access's definition to GlobalScope.
				if(((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target is UnknownReference)
				{

					if(((UnknownReference)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target).Definition.Scope is AssemblyScope)
					{
						((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Definition.Scope = GeneralAST.GlobalScope;
					}

					string tmp_first_name, current_first_name;
					MemberAccess current_Symbol, tmp_Symbol;
					current_Symbol = (MemberAccess)GeneralAST.AllSymbols[i].SourceGraph;

					// The table maps a name to an ArrayList of symbol ids; no entry means no
					// candidates.
					ArrayList SymbolList = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[current_Symbol.Definition.Name];
					if(SymbolList == null)
					{
						return;
					}
						
					for(int j=0; j<SymbolList.Count; j++)
					{
						int defId = (int)SymbolList[j];
						if(GeneralAST.AllSymbols[defId].SourceGraph is MemberAccess && i!=defId)
						{
							tmp_Symbol = (MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph;
							if(tmp_Symbol.Target is UnknownReference) // first_level
							{
								// The names are crossed: tmp_* values come from symbol i and
								// current_* from candidate defId, but they are only compared for
								// equality, so the swap changes no result.
								tmp_first_name = ((UnknownReference)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target).Definition.Name;
								current_first_name = ((UnknownReference)((MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph).Target).Definition.Name;

								ArrayList tmp_InstanceId=((UnknownReference)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target).Definition.Instance_Id;
								ArrayList current_InstanceId = ((UnknownReference)((MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph).Target).Definition.Instance_Id;
								ArrayList tmp_DefId=((UnknownReference)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target).Definition.Definition_Id;
								ArrayList current_DefId = ((UnknownReference)((MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph).Target).Definition.Definition_Id;


								// When both target definitions have a source graph and a TypeRef
								// type, the match is decided by type alone and the name and list
								// checks below are not used.
								Definition tmpdef = GetTargetDefinition(((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Definition);
								Definition currentdef = GetTargetDefinition(((MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph).Definition);
								if(tmpdef.SourceGraph != null && currentdef.SourceGraph != null &&
									tmpdef.Type is TypeRef && (currentdef.Type is TypeRef)) 
								{

									TypeRef src = (TypeRef)tmpdef.Type;
									TypeRef target = (TypeRef)currentdef.Type;
									if(target.Definition == null || src.Definition == null || src.Definition.Definition_Id.Count == 0 || target.Definition.Definition_Id.Count == 0)
									{
										// A candidate whose type definition is missing or has no ids
										// is skipped.
										continue;
									}
									try
									{
										// Example: both type definitions start with id 12, symbol
										// i has [25] and the candidate [40]; the candidate gets a
										// clone of [25] and i is marked solved, and the loop goes
										// on so later candidates of that type are linked too.
										if((int)src.Definition.Definition_Id[0] == (int)target.Definition.Definition_Id[0])
										{
											if(((MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph).Definition.Definition_Id == null || 
												((MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph).Definition.Definition_Id.Count == 0 || 
												(int)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Definition.Definition_Id[0]
												!= (int)((MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph).Definition.Definition_Id[0]
												)
											{ 
											
												((MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph).Definition.Definition_Id = (ArrayList)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Definition.Definition_Id.Clone();
												solved[i] = true;
												continue;
											}
										}
										else
										{
											// Different types leave the candidate unchanged.
											continue;
										}
									}
									catch(Exception e)
									{
										Log.Write(MethodInfo.GetCurrentMethod().Module +"->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
										continue;
									}


								}
								else 
								{
									// Without usable types, both targets must hold the very same
									// Instance_Id and Definition_Id list objects, since == on
									// ArrayList compares references, and share a non-empty first
									// name.
									if(
										tmp_InstanceId==current_InstanceId &&
										tmp_DefId==current_DefId &&
										tmp_first_name==current_first_name && 
										tmp_first_name.Length>0
										)
									{

										// An empty id list on either side is only logged; nothing
										// is copied then.
										if(((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Definition.Definition_Id.Count == 0)
										{
											Log.Write("Missing definition Id in: " + ((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).LinePragma.ToString());
										}
										else if(((MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph).Definition.Definition_Id.Count == 0)
										{
											Log.Write("Missing definition Id in: " + ((MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph).LinePragma.ToString());
										}
										else if((int)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Definition.Definition_Id[0] !=
											(int)((MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph).Definition.Definition_Id[0])
										{
											((MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph).Definition.Definition_Id = (ArrayList)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Definition.Definition_Id.Clone();
											solved[i] = true;
										}
									}
								}
							}
						}
					}
					return;
				}
				else if (((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target is MethodInvokeExpr)
				{

					// Second kind: the member is read from a call result; if either level of
					// Target below the call is null there is nothing to match on.
					MemberAccess current_Symbol = (MemberAccess)GeneralAST.AllSymbols[i].SourceGraph;
					if(((MethodInvokeExpr)current_Symbol.Target).Target == null || ((MethodInvokeExpr)current_Symbol.Target).Target.Target == null)
					{
						return;
					}

					// The key is the member name of the expression the call is made on; when that
					// expression is itself a call, it is the member that names the inner call. If
					// there is no such member, the list stays null and the method returns.
					ArrayList SymbolList = null;
                    if (((MethodInvokeExpr)current_Symbol.Target).Target.Target is MethodInvokeExpr)
                    {
                        object innerTarget = ((MethodInvokeExpr)((MethodInvokeExpr)current_Symbol.Target).Target.Target).Target.Target;
                        if (innerTarget is MemberAccess)
                        {
                            SymbolList = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[((MemberAccess)innerTarget).MemberName];
                        }
                    }
                    // The two type checks exclude each other, so at most one of them sets the
                    // list.
                    if (((MethodInvokeExpr)current_Symbol.Target).Target.Target is MemberAccess)
                    {
                        SymbolList = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[((MemberAccess)((MethodInvokeExpr)current_Symbol.Target).Target.Target).MemberName];
                    }
					
					if(SymbolList == null)
					{
						return;
					}
						
					// Unlike the first kind, this loop stops at the first candidate it links.
					for(int j=0; j<SymbolList.Count; j++)
					{
						
						int defId = (int)SymbolList[j];
						if(GeneralAST.AllSymbols[defId].SourceGraph is MemberAccess && i!=defId)
						{
							MemberAccess tmp_Symbol = (MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph;
							if(tmp_Symbol.Target is MethodInvokeExpr)
							{
								MethodInvokeExpr src = (MethodInvokeExpr)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target;
								MethodInvokeExpr target = (MethodInvokeExpr)tmp_Symbol.Target;
                                // When both calls are made on another call's result, the member
                                // accesses that name those inner calls are compared.
                                if (src.Target.Target is MethodInvokeExpr && target.Target.Target is MethodInvokeExpr &&
                                    ((MethodInvokeExpr)src.Target.Target).Target.Target is MemberAccess &&
                                    ((MethodInvokeExpr)target.Target.Target).Target.Target is MemberAccess)
                                {

                                    src =
									//1 level method invoke expression
									(MethodInvokeExpr)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target;

                                    target = (MethodInvokeExpr)tmp_Symbol.Target;

                                    MemberAccess srcCallee = (MemberAccess)((MethodInvokeExpr)src.Target.Target).Target.Target;
                                    MemberAccess targetCallee = (MemberAccess)((MethodInvokeExpr)target.Target.Target).Target.Target;

                                    ArrayList tmpInstanceId = srcCallee.Definition.Instance_Id;
                                    ArrayList curInstanceId = targetCallee.Definition.Instance_Id;
								
                                    ArrayList tmp_DefId = srcCallee.Definition.Definition_Id;
                                    ArrayList current_DefId = targetCallee.Definition.Definition_Id;
								
                                    // The inner callee accesses must share the same id list
                                    // objects by reference, while the two outer accesses must
                                    // differ in both first Definition_Id and first Instance_Id yet
                                    // carry the same name; a match gives the candidate a clone of
                                    // symbol i's ids.
                                    if (tmpInstanceId == curInstanceId &&
                                        tmp_DefId == current_DefId &&
                                        (int) current_Symbol.Definition.Definition_Id[0] != (int) tmp_Symbol.Definition.Definition_Id[0] &&
                                        (int) current_Symbol.Definition.Instance_Id[0] != (int) tmp_Symbol.Definition.Instance_Id[0] &&
                                        tmp_Symbol.Definition.Name == current_Symbol.Definition.Name)
                                    {
                                        tmp_Symbol.Definition.Definition_Id = (ArrayList) current_Symbol.Definition.Definition_Id.Clone();
                                        solved[i] = true;
                                        break;
                                    }
                                }
                                else if (src.Target.Target is MemberAccess && target.Target.Target is MemberAccess)
                                {
                                    MemberAccess maSrc = (MemberAccess)src.Target.Target;
                                    MemberAccess maTarget = (MemberAccess)target.Target.Target;

                                    // Here the receivers match by value. Example: both receivers
                                    // start with id 5, symbol i has [20], the candidate [31] and
                                    // the same name; the candidate's AllSymbols entry, not its
                                    // access's Definition, becomes [20].
                                    if (maSrc.Definition.Definition_Id.Count > 0 && maTarget.Definition.Definition_Id.Count > 0 &&
                                        (int)maSrc.Definition.Definition_Id[0] == (int)maTarget.Definition.Definition_Id[0] &&
                                        (int)GeneralAST.AllSymbols[i].Definition_Id[0] != (int)GeneralAST.AllSymbols[defId].Definition_Id[0] &&
                                        GeneralAST.AllSymbols[defId].Name == GeneralAST.AllSymbols[i].Name)
                                    {
                                        GeneralAST.AllSymbols[defId].Definition_Id = (ArrayList)GeneralAST.AllSymbols[i].Definition_Id.Clone();
                                        solved[i] = true;
                                        break;
                                    }
                                }
							}
						}
					}
					return;
				}
				else if (((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target is MemberAccess)
				{
					// The inner access's Definition.Id is used as an index into solved, so the
					// recursion walks the chain leftward and returns at once for parts already
					// marked.
					int targetId = ((MemberAccess)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target).Definition.Id;
					//solve left hand side first:
					Solve(targetId, solved);
					
					MemberAccess current_Symbol, tmp_Symbol;
					current_Symbol = (MemberAccess)GeneralAST.AllSymbols[i].SourceGraph;
					// Candidates are looked up by MemberName here, not by definition name as in
					// the first kind.
					ArrayList SymbolList = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[current_Symbol.MemberName];
					if(SymbolList == null)
					{
						return;
					}
						
					for(int j=0; j<SymbolList.Count; j++)
					{
						int defId = (int)SymbolList[j];
						if(GeneralAST.AllSymbols[defId].SourceGraph is MemberAccess && i!=defId)
						{
							tmp_Symbol = (MemberAccess)GeneralAST.AllSymbols[defId].SourceGraph;
							if(tmp_Symbol.Target is MemberAccess) 
							{
								MemberAccess tmpSrc  = (MemberAccess)current_Symbol.Target;
								MemberAccess tmpTarget = (MemberAccess)tmp_Symbol.Target;

								// This kind copies no ids: when the receivers share their first
								// Definition_Id and the two symbols' first ids differ, symbol i is
								// only marked solved, and the loop goes on.
								if(tmpSrc.Definition.Definition_Id != null && tmpSrc.Definition.Definition_Id.Count>0 &&
									tmpTarget.Definition.Definition_Id != null && tmpTarget.Definition.Definition_Id.Count > 0 &&
									(int)tmpSrc.Definition.Definition_Id[0] == (int)tmpTarget.Definition.Definition_Id[0] &&
									(int)GeneralAST.AllSymbols[i].Definition_Id[0] != (int)GeneralAST.AllSymbols[defId].Definition_Id[0]
									)
								{
									int id1 = (int)tmpSrc.Definition.Instance_Id[0];
									int id2 = (int)tmpTarget.Definition.Instance_Id[0];
									solved[i] = true;
								}
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				// Cast and index failures in any branch end here, for example a symbol left false
				// by the first pass's catch whose graph is not a member access.
				Log.Write(MethodInfo.GetCurrentMethod().Module +"->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
			}
		}


	}
}
