/*
 * Binds each type reference and unknown reference in SymbolTable to a definition, falling back
 * from scope lookup to name tables and imports, and finally to a fresh id or a global-scope entry.
 * It first fills working tables held by the class: FullNames maps id to name, FullNamesHashTable
 * maps name to a list of ids, and each graph node's FullName is synchronised. Two passes over
 * SymbolTable follow, the first handling TypeRef sources and the second UnknownReference sources,
 * and then PostResolveSymbols runs and graph names are synchronised again. Exceptions inside these
 * steps are logged and swallowed. The working tables, the first-name index and the namespace list
 * are emptied at the end in every case, so a later call finds them empty unless they are refilled.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices ;
using Configuration = Belvelio.Configuration;
using CommonParserUtils = Belvelio.ParserToDom.CommonParserUtils;
using Belvelio.DotNetCommon.FileIO.Utils;
using GARVILIO.CSharp.SymbolTable;
using GARVILIO.CSharp.Parse.Resolve;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Config = Grammar.CSharp.CxGeneral.Config;
using Graph = Belvelio.Dom.CSharpGraph;

namespace Belvelio.PLSQLParserToDom
{
	public partial class PLSqlAST : IAST
	{
		/// <summary>
		/// Keeping the method from being inlined makes MethodBase.GetCurrentMethod() in the log
		/// lines report this method rather than a caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ResolveSymbols()
		{
			Log.Trace("enter ResolveSymbols");
			// Only ever cleared, never set back to true, so one unresolved definition makes the
			// whole result false.
			bool bTotalSuccess = true;
			try
			{
				bool bSuccess = false;
				GeneralResolveFunctions.MergeMembersOfPartialClasses(startDefId);

				#region Build a set of captured symbols
				try
				{
					// Ids run from startDefId up to and including AllSymbols.Count. Each id has
					// its own try, so a failing symbol is logged and the loop moves on to the next
					// id.
					for(int i=startDefId;i<=GeneralAST.AllSymbols.Count;i++)
					{
						try
						{
							Definition def = (Definition) GeneralAST.AllSymbols[i] ;
							def.computeFullName();
							if (def.SourceGraph != null)
							{
								((CSharpGraph) def.SourceGraph).FullName = def.FullName;
							}
						}
						catch(Exception e)
						{
							// Log lines take the form module->method: exception, the same pattern
							// used throughout the method.
							Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
						}
					}
				}
				catch(Exception e)
				{
					Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
				}

				try
				{
					// Global-scope entries may lie outside the startDefId range, so they get their
					// names computed here as well; null entries are skipped.
					foreach(DictionaryEntry de in GeneralAST.GlobalScope.DefinitionTable)
					{
						try
						{
							Definition def = (Definition) de.Value ;
							if ( def != null )
							{
								def.computeFullName();
								if (def.SourceGraph != null)
								{
									((CSharpGraph) def.SourceGraph).FullName = def.FullName;
								}
							}
						}
						catch(Exception e)
						{
							Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
						}
					}
				}
				catch(Exception e)
				{
					Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
				}

				try
				{
					// Builds the id-to-name and name-to-ids tables that the fallback searches and
					// the renaming steps below use.
					for(int i=startDefId;i<=GeneralAST.AllSymbols.Count;i++)
					{
						try
						{
							if ( ((Definition)GeneralAST.AllSymbols[i]).SourceGraph != null)
							{
								// When a graph node exists, its FullName, which was just copied
								// from the definition, is the name recorded for the id.
								FullNames[i]=((CSharpGraph)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).FullName ;
							}
							else
							{
								FullNames[i]=((Definition)GeneralAST.AllSymbols[i]).FullName ;
							}
							// Ids sharing a name collect in one list; for example, ids 5 and 9
							// both named PKG.PROC give FullNamesHashTable["PKG.PROC"] = [5, 9].
							if (FullNamesHashTable[FullNames[i]]==null)
								FullNamesHashTable[FullNames[i]]=new ArrayList();

							((ArrayList) FullNamesHashTable[FullNames[i]]).Add(i) ;
						}
						catch(Exception e)
						{
							Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
						}
					}
				}
				catch(Exception e)
				{
					Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
				}
				#endregion

				// One progress step per definition; NextStep is called before any work, so a
				// definition that later throws is still counted.
				Belvelio.Configuration.System_Phase.StartNewStage(SymbolTable.Count);
				try
				{
					foreach(IDefinition def in SymbolTable)
					{
						Definition myDef=((Definition)def);
						try 
						{
							Belvelio.Configuration.System_Phase.NextStep();
							bSuccess=false;
							Scope scope=myDef.Scope;

							// A definition whose graph node is itself a scope is looked up from
							// the scope one level out instead of its own.
							if (myDef.SourceGraph is IScope)
								scope=myDef.Scope.EnclosingScope; 

							if (myDef.SourceGraph is TypeRef)
							{

								Scope loScope = scope;
								Definition loDef=loScope.Lookup(myDef.Name);
								// Overload groups are skipped by climbing outward until a
								// non-overloadable definition is found, or loDef becomes null once
								// the outermost scope has been passed.
								while (((loDef!=null)&&(loScope!=null))&&(loDef is OverloadableDefinition))
								{
									loScope = loScope.EnclosingScope;
									if (loScope != null)
										loDef = loScope.Lookup(myDef.Name);
									else
										loDef = null;
								}

								// If the found property is declared with this very TypeRef node as
								// its type, the lookup has matched the declaration that uses the
								// reference, so the match is dropped.
								if ((loDef != null) && (loDef.SourceGraph != null) && (loDef.SourceGraph is PropertyDecl))
								{
									PropertyDecl loPropDecl = loDef.SourceGraph as PropertyDecl;
									if (loPropDecl.Type.NodeId == ((Graph)myDef.SourceGraph).NodeId)
									{
										loDef = null;
									}
									
								}
								else if ((loDef != null) && (loDef.SourceGraph != null) && (loDef.SourceGraph is Declarator))
								{
									Declarator loDeclarator = loDef.SourceGraph as Declarator;
									// The same self-match test applies to a field, whose type sits
									// on the declarator's grandparent FieldDecl node.
									if 
									(
										(loDeclarator != null) && 
										(loDeclarator._father != null) && 
										(loDeclarator._father._father != null) && 
										(loDeclarator._father._father is FieldDecl) &&
										(((FieldDecl)loDeclarator._father._father).Type.NodeId == 
										((Graph)myDef.SourceGraph).NodeId)
									)

									{
										loDef = null;
									}
								}

								// A surviving match binds the TypeRef directly and copies the
								// target's full name onto the graph node.
								if (loDef!= null)
								{
									TypeRef tr=((TypeRef)myDef.SourceGraph);
									tr.Definition=loDef;
									tr.FullName=tr.Definition.FullName;
								}
								else
								{
									bTotalSuccess=false;
	
									#region Fix found nodes
									// The name-table fallback is tried only for definitions that
									// have no id yet; others go straight to the scope-based
									// placement below.
									if (myDef.Id==0)
									{
										string ls=myDef.Name ;

										ArrayList fullSymbolIds=(ArrayList) GeneralAST.AllSymbolsIDByFirstName[ls] ;
										if (fullSymbolIds==null)
										{
											int i0=-1;
											int i1=-1;
											// Finds the last dot, for example in "A.B.C" i0
											// becomes 1 and then 3, so the retry key is "C". A
											// name with no dot, or whose only dot is at position
											// 0, leaves i0 at or below 0 and no retry is made.
											while((i1=ls.IndexOf(".",i0+1))>0)
											{
												i0=i1;
											}
											if (i0>0)
											{
												fullSymbolIds=(ArrayList) GeneralAST.AllSymbolsIDByFirstName[ls.Substring(i0+1)] ;
											}
										}

										if (fullSymbolIds!=null)
										{
											// A candidate matches when its recorded name equals
											// the reference's name or full name, it lives in a
											// different scope, and the two graph nodes do not
											// belong to the same class node.
											for(int j=0;(j<fullSymbolIds.Count) && (bSuccess==false);j++)
											{
												string s=(string)FullNames[fullSymbolIds[j]];
								
												if (s!=null)
												{
													if ((s.Equals(myDef.Name) || s.Equals(myDef.FullName)) )
													{
														if (myDef.Scope != ((Definition)GeneralAST.AllSymbols[(int) fullSymbolIds[j]]).Scope)
														{
															if(!(myDef.SourceGraph != null && 
																((CSharpGraph)myDef.SourceGraph).Class != null &&
																GeneralAST.AllSymbols[(int) fullSymbolIds[j]] != null && 
																((CSharpGraph)((Definition)GeneralAST.AllSymbols[(int) fullSymbolIds[j]]).SourceGraph) != null &&
																((CSharpGraph)((Definition)GeneralAST.AllSymbols[(int) fullSymbolIds[j]]).SourceGraph).Class  != null 
																&& 
																( ((CSharpGraph)myDef.SourceGraph).Class.NodeId == 
	
																((CSharpGraph)((Definition)GeneralAST.AllSymbols[(int) fullSymbolIds[j]]).SourceGraph).Class.NodeId)
																)
																)
															{

																// The candidate's id lists are cloned and written,
																// with its Id, into the TypeRef's existing
																// Definition object rather than replacing that
																// object.
																TypeRef tr=((TypeRef)myDef.SourceGraph);
																((Definition)tr.Definition).Definition_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[(int) fullSymbolIds[j]]).Definition_Id.Clone();
																((Definition)tr.Definition).Instance_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[(int) fullSymbolIds[j]]).Instance_Id.Clone();
																((Definition)tr.Definition).Id=((Definition)GeneralAST.AllSymbols[(int) fullSymbolIds[j]]).Id;
																bSuccess=true;
																break;
															}
														}	
													}	
												}
											}
										}	
											
										if (bSuccess==false)
										{
											// Second fallback: qualify the name with each import's
											// namespace and look for a symbol whose full name is
											// that qualified name or ends with it after a dot.
											ArrayList al=GetNamespaceList(myDef);

											for(int i=0;(i<al.Count) && (bSuccess==false);i++)
											{
												Import curImport=(Import) al[i] ;
												string s2=null ;
												// An alias prefix is replaced by its namespace; for
												// example, alias "X", namespace "A.B" and name "X.T"
												// give "A.B.T". In every other case the namespace
												// and name are joined with a dot.
												if (curImport.Alias!=null && myDef.Name.IndexOf(curImport.Alias)==0)
												{
													s2=curImport.Namespace+myDef.Name.Substring(curImport.Alias.Length);
												}
												else if (curImport.Alias==null)
												{
													s2=curImport.Namespace+"."+myDef.Name ;
												}
												else 
												{
													s2=curImport.Namespace+"."+myDef.Name ;
												}

												// Candidates are looked up by the last dotted
												// segment, so "X.T" searches under "T".
												string s3 = myDef.Name;
												if(s3.Contains("."))
												{
													string[] Names = s3.Split('.');
													if(Names.Length > 0)
														s3 = Names[Names.Length - 1];//lastName!
												}
												fullSymbolIds=(ArrayList) GeneralAST.AllSymbolsIDByFirstName[s3] ;
												if (fullSymbolIds!=null)
												{
													for(int j=0;(j<fullSymbolIds.Count) && (bSuccess==false);j++)
													{
														string s=(string)FullNames[fullSymbolIds[j]];
								
														if (s!=null)
														{
															if (((Definition)GeneralAST.AllSymbols[fullSymbolIds[j]]).FullName==s2||((Definition)GeneralAST.AllSymbols[fullSymbolIds[j]]).FullName.EndsWith("."+s2))
															{
																TypeRef tr=((TypeRef)myDef.SourceGraph);
																tr.Definition=(Definition)GeneralAST.AllSymbols[fullSymbolIds[j]];
																bSuccess=true;
																break;
															}	
														}
													}
												}
											}
											if (bSuccess==false)
											{
												// Post-increment gives the definition the current
												// counter value and advances it; with defCount at 40
												// the id is 40 and defCount becomes 41.
												myDef.Id=GeneralAST.defCount++;
												GeneralAST.AddSymbol(myDef.Id,myDef);
												
												// Stored under its new id, which becomes the
												// highest key in FullNames.
												FullNames[myDef.Id]=myDef.FullName ;
												if (myDef.SourceGraph!=null)
													((CSharpGraph) myDef.SourceGraph).FullName=myDef.FullName ;

												myDef.AddNewDefinitionID(myDef.Id);
												myDef.AddNewInstanceID(myDef.Id);
											}
										}
		
									}	
									#endregion

									// Also reached directly by definitions that already had an id
									// and skipped the name-table fallback.
									if (bSuccess==false)
									{
										// The search starts one scope out and stops at the nearest
										// type scope, or at null when there is none.
										Scope scopeClass=myDef.Scope.EnclosingScope;
										while ((scopeClass!=null) && (!(scopeClass is TypeScope)))
										{
											scopeClass=scopeClass.EnclosingScope;
										}

										if (scopeClass!=null)
										{
											// Definition_Id is cleared before Go2Fathers so that
											// an empty list afterwards means it added no ids.
											myDef.Definition_Id.Clear();
											Go2Fathers((TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope) scopeClass).Definition.Id]).SourceGraph,myDef);
											if (myDef.Definition_Id.Count==0)
											{
												myDef.Scope=GeneralAST.GlobalScope ;
												
												// The first definition with a given name becomes the
												// global entry and keeps its own id; later ones with
												// the same name copy the id lists of that entry.
												if (!(GeneralAST.GlobalScope.DefinitionTable.ContainsKey(myDef.Name)))
												{
													GeneralAST.GlobalScope.DefinitionTable.Add(myDef.Name, myDef) ;
													myDef.Definition_Id.Add(myDef.Id);
												}
												else
												{
													myDef.Definition_Id=(ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[myDef.Name]).Definition_Id.Clone();
													myDef.Instance_Id=(ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[myDef.Name]).Instance_Id.Clone();
												}
												myDef.computeFullName() ;
												if (myDef.SourceGraph!=null)
												{
													// The graph node now carries the short name. The
													// id-to-name table is updated at the definition's
													// own id if that entry still holds the old name;
													// otherwise the name-to-ids table is used.
													string oldName=((CSharpGraph) myDef.SourceGraph).FullName ;
													((CSharpGraph) myDef.SourceGraph).FullName=myDef.Name ;

													// When the entry under the symbol's own id still holds
													// the old name, it is updated directly. Otherwise the
													// name table gives the ids that held the old name.
													if (FullNames[myDef.Id]!=null && FullNames[myDef.Id].ToString()==oldName)
														FullNames[myDef.Id]=myDef.Name ;
													else
													{
														int x=0;
														// The break makes this run at most once, so only the
														// first id listed under the old name is renamed.
														while (FullNamesHashTable[oldName]!=null && x<((ArrayList) FullNamesHashTable[oldName]).Count)
														{
															FullNames[((ArrayList) FullNamesHashTable[oldName])[x]]=myDef.Name ;
															break;
														}
													}
												}
											}
										}
										else
										{
											scopeClass=myDef.Scope.EnclosingScope;
											while ((scopeClass!=null) && (!(scopeClass is TypeScope)))
											{
												scopeClass=scopeClass.EnclosingScope;
											}

											if (scopeClass!=null)
											{
												myDef.Definition_Id.Clear();
												Go2Fathers((TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope) scopeClass).Definition.Id]).SourceGraph,myDef);
												if (myDef.Definition_Id.Count==0)
												{
													myDef.Definition_Id.Add(myDef.Id);
													
													myDef.Scope=GeneralAST.GlobalScope;

													if (!(GeneralAST.GlobalScope.DefinitionTable.ContainsKey(myDef.Name)))
														GeneralAST.GlobalScope.DefinitionTable.Add(myDef.Name, myDef) ;
													else
													{
														myDef.Definition_Id=(ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[myDef.Name]).Definition_Id.Clone();
														myDef.Instance_Id=(ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[myDef.Name]).Instance_Id.Clone();
													}
													myDef.computeFullName() ;

													if (myDef.SourceGraph!=null)
													{
														string oldName=((CSharpGraph) myDef.SourceGraph).FullName ;
														((CSharpGraph) myDef.SourceGraph).FullName=myDef.Name ;
														if (FullNames[myDef.Id]!=null && FullNames[myDef.Id].ToString()==oldName)
															FullNames[myDef.Id]=myDef.Name ;
														else
														{
															int x=0;
															while (FullNamesHashTable[oldName]!=null && x<((ArrayList) FullNamesHashTable[oldName]).Count)
															{
																FullNames[((ArrayList) FullNamesHashTable[oldName])[x]]=myDef.Name ;
																break;
															}
														}
													}
												}
											}
											else
											{
												// With no enclosing type scope the definition moves
												// straight to the global scope, sharing ids with any
												// earlier global entry of the same name.
												myDef.Scope=GeneralAST.GlobalScope;

												if (!(GeneralAST.GlobalScope.DefinitionTable.ContainsKey(myDef.Name)))
													GeneralAST.GlobalScope.DefinitionTable.Add(myDef.Name, myDef) ;
												else
												{
													myDef.Definition_Id=(ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[myDef.Name]).Definition_Id.Clone();
													myDef.Instance_Id=(ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[myDef.Name]).Instance_Id.Clone();
												}
												myDef.computeFullName() ;
												if (myDef.SourceGraph!=null)
												{
													string oldName=((CSharpGraph) myDef.SourceGraph).FullName ;
													((CSharpGraph) myDef.SourceGraph).FullName=myDef.Name ;
													if (FullNames[myDef.Id]!=null && FullNames[myDef.Id].ToString()==oldName)
														FullNames[myDef.Id]=myDef.Name ;
													else
													{
														int x=0;
														while (FullNamesHashTable[oldName]!=null && x<((ArrayList) FullNamesHashTable[oldName]).Count)
														{
															FullNames[((ArrayList) FullNamesHashTable[oldName])[x]]=myDef.Name ;
															break;
														}
													}
												}
											}
										}
									}
								}
							}
							else if (!(myDef.SourceGraph is UnknownReference))
								bTotalSuccess=false;
						} 
						catch (Exception exce)
						{
							Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + exce);
						}
					}
				}
				catch (Exception e)
				{
					Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
				}

				// Second pass, with its own progress stage of SymbolTable.Count steps.
				Configuration.System_Phase.StartNewStage(SymbolTable.Count);
				try
				{
					foreach(IDefinition def in SymbolTable)
					{
						Definition myDef=((Definition)def);
						try 
						{
							Belvelio.Configuration.System_Phase.NextStep();

							bSuccess=false;
							Scope scope=myDef.Scope;

							if (myDef.SourceGraph is IScope)
								scope=myDef.Scope.EnclosingScope; 
							if ((myDef.SourceGraph is UnknownReference))
							{

								// Unlike the first pass there is a single lookup with no climbing,
								// so an overload group found here is kept and expanded below.
								Definition loDef=scope.Lookup(myDef.Name);
								if ((loDef != null) && (loDef.SourceGraph != null) && (loDef.SourceGraph is PropertyDecl))
								{
									PropertyDecl loPropDecl = loDef.SourceGraph as PropertyDecl;
									if (loPropDecl.Type.NodeId == ((Graph)myDef.SourceGraph).NodeId)
									{
										loDef = null;
									}
									
								}
								else if ((loDef != null) && (loDef.SourceGraph != null) && (loDef.SourceGraph is Declarator))
								{
									Declarator loDeclarator = loDef.SourceGraph as Declarator;
									if 
									(
										(loDeclarator != null) && 
										(loDeclarator._father != null) && 
										(loDeclarator._father._father != null) && 
										(loDeclarator._father._father is FieldDecl) &&
										(((FieldDecl)loDeclarator._father._father).Type.NodeId == 
										((Graph)myDef.SourceGraph).NodeId)
									)
									{
										loDef = null;
									}
									else if 
									(
										(loDeclarator != null) && 
										(loDeclarator._father != null) && 
										(loDeclarator._father._father != null) && 
										(loDeclarator._father._father is VariableDeclStmt) &&
										(((VariableDeclStmt)loDeclarator._father._father).Type.NodeId == 
										((Graph)myDef.SourceGraph).NodeId)
									)
									{
										loDef = null;
									}
								}

								if (loDef!=null) 
								{
									UnknownReference ur=((UnknownReference)myDef.SourceGraph);
									// The name comes from the reference's Definition as it stands
									// before the updates below change that definition.
									ur.FullName=ur.Definition.FullName;
								
									if (loDef is OverloadableDefinition)
									{
										((Definition) ur.Definition).Definition_Id.Clear() ;

										// The reference gets every overload's id; for example, a
										// group of three definitions with ids 12, 15 and 20 gives
										// Definition_Id [12, 15, 20].
										for (int i = 0; i < ((OverloadableDefinition) loDef).Definitions.Count; i++)
										{
											((Definition) ur.Definition).Definition_Id.Add(((OverloadableDefinition) loDef).Definitions[i].Id);
										}

										if (
												(myDef != null) && 
												(myDef.SourceGraph != null) && 
												(((Graph)(myDef.SourceGraph)).Class != null) && 
												(((Graph)(myDef.SourceGraph)).Class is ClassDecl)
											)
										{
											Go2Children
												(
													(ClassDecl)(((Graph)(myDef.SourceGraph)).Class), 
													myDef
												);
										}
									}
									else
									{
										// For a single target, identity, id lists, member lists
										// and scope are copied field by field onto the reference's
										// Definition, and its full name is then recomputed from
										// them.
										Definition loActualDef=(((UnknownReference)myDef.SourceGraph).Definition) as Definition;
									
										loActualDef.Name=loDef.Name;
										loActualDef.Id=loDef.Id;
										loActualDef.Instance_Id=loDef.Instance_Id;
										loActualDef.Definition_Id=loDef.Definition_Id;
										loActualDef.MembersDefinition_id=loDef.MembersDefinition_id;
										loActualDef.MembersInstance_id=loDef.MembersInstance_id;
										loActualDef.Scope=loDef.Scope;
										loActualDef.computeFullName();
									}
								}
								else
								{
									bTotalSuccess=false;
									// This branch tries only the import-qualified search; the
									// first pass's lookup by recorded name is not repeated.
									if (bSuccess==false)
									{
										#region Fix found nodes

										ArrayList al=GetNamespaceList(myDef);

										for(int i=0;(i<al.Count) && (bSuccess==false);i++)
										{
											Import curImport=(Import) al[i] ;
											string s2=null ;
											if (curImport.Alias!=null && myDef.Name.IndexOf(curImport.Alias)==0)
											{
												s2=curImport.Namespace+myDef.Name.Substring(curImport.Alias.Length);
											}
											else if (curImport.Alias==null)
											{
												s2=curImport.Namespace+"."+myDef.Name ;
											}
											else 
											{
												s2=curImport.Namespace+"."+myDef.Name ;
											}

											// Candidates are looked up by the whole name, not its
											// last segment as in the first pass.
											ArrayList fullSymbolIds=(ArrayList) GeneralAST.AllSymbolsIDByFirstName[myDef.Name] ;
											if (fullSymbolIds!=null)
											{
												for(int j=0;(j<fullSymbolIds.Count);j++)
												{
													string s=((Definition)GeneralAST.AllSymbols[fullSymbolIds[j]]).FullName;
	
													// Besides an exact match, the first occurrence of s2
													// must end s, follow a dot and belong to another id;
													// for example, s2 "A.B.T" matches "Root.A.B.T" at
													// index 5, where s[4] is '.'.
													if ( (s==s2) || ((s.IndexOf(s2) > 0) && (s.IndexOf(s2)==s.Length-s2.Length)&&(myDef.Id!=(int) fullSymbolIds[j])&&(s[s.IndexOf(s2)-1]=='.') ))
													{
														UnknownReference tr=((UnknownReference)myDef.SourceGraph);
														tr.Definition=(Definition)GeneralAST.AllSymbols[fullSymbolIds[j]];
														bSuccess=true;
														break;
													}
												}
											}
										}
										#endregion

										if (bSuccess==false)
										{
											// Unlike the first pass, no instance id and no
											// FullNames entry are added for the new id.
											myDef.Id=GeneralAST.defCount++;
											GeneralAST.AddSymbol(myDef.Id,myDef);
											myDef.AddNewDefinitionID(myDef.Id);
										}
									}
									
									if (bSuccess==false)
									{
										//a class from the first level shall be set in static scope
										Scope scopeClass=myDef.Scope.EnclosingScope;
										while ((scopeClass!=null) && (!(scopeClass is TypeScope)))
										{
											scopeClass=scopeClass.EnclosingScope;
										}

										if (scopeClass!=null)
										{
											// The first id is saved before the list is cleared, so
											// it can be restored if the definition becomes the
											// global entry.
											int old_def_id=(int) myDef.Definition_Id[0];
											myDef.Definition_Id.Clear();
											Go2Fathers((TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope) scopeClass).Definition.Id]).SourceGraph,myDef);
											if (myDef.Definition_Id.Count==0)
											{
												myDef.Scope=GeneralAST.GlobalScope ;
												
												if (!(GeneralAST.GlobalScope.DefinitionTable.ContainsKey(myDef.Name)))
												{
														myDef.Definition_Id.Add(old_def_id);
													GeneralAST.GlobalScope.DefinitionTable.Add(myDef.Name, myDef) ;
												}
												else
												{
													myDef.Definition_Id=(ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[myDef.Name]).Definition_Id.Clone();
													myDef.Instance_Id=(ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[myDef.Name]).Instance_Id.Clone();
												}
												myDef.computeFullName() ;
												if (myDef.SourceGraph!=null)
												{
													string oldName=((CSharpGraph) myDef.SourceGraph).FullName ;
													((CSharpGraph) myDef.SourceGraph).FullName=myDef.Name ;

													if (FullNames[myDef.Id]!=null && FullNames[myDef.Id].ToString()==oldName)
														FullNames[myDef.Id]=myDef.Name ;
													else
													{
														int x=0;
														while (FullNamesHashTable[oldName]!=null && x<((ArrayList) FullNamesHashTable[oldName]).Count)
														{
															FullNames[((ArrayList) FullNamesHashTable[oldName])[x]]=myDef.Name ;
															break;
														}
													}
												}
											}
										}
										else
										{
											// Without an enclosing type scope the definition is
											// placed globally as in the first pass.
											myDef.Scope=GeneralAST.GlobalScope;

											if (!(GeneralAST.GlobalScope.DefinitionTable.ContainsKey(myDef.Name)))
												GeneralAST.GlobalScope.DefinitionTable.Add(myDef.Name, myDef) ;
											else
											{
												myDef.Definition_Id=(ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[myDef.Name]).Definition_Id.Clone();
												myDef.Instance_Id=(ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[myDef.Name]).Instance_Id.Clone();
											}
											myDef.computeFullName() ;
											if (myDef.SourceGraph!=null)
											{
												string oldName=((CSharpGraph) myDef.SourceGraph).FullName ;
												((CSharpGraph) myDef.SourceGraph).FullName=myDef.Name ;
												if (FullNames[myDef.Id]!=null && FullNames[myDef.Id].ToString()==oldName)
													FullNames[myDef.Id]=myDef.Name ;
												else
												{
													int x=0;
													while (FullNamesHashTable[oldName]!=null && x<((ArrayList) FullNamesHashTable[oldName]).Count)
													{
														FullNames[((ArrayList) FullNamesHashTable[oldName])[x]]=myDef.Name ;
														break;
													}
												}
											}
										}
									}
								}

							}
							else if (!(myDef.SourceGraph is TypeRef))
								bTotalSuccess=false;
						} 
						catch (Exception exce)
						{
							Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + exce);
						}
					}
				}
				catch (Exception e)
				{
					Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
				}

				#region, unique name for class: copy members from parent
				try
				{
					// Runs after both passes, with its own catch so that a failure still lets the
					// graph names below be synchronised.
					PostResolveSymbols();
				}
				catch (Exception exce)
				{
					Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + exce);
				}
				#endregion

				#region Update graph nodes FullName to definition ones
				{
					try
					{
						// Runs after PostResolveSymbols so that the graph nodes receive any names
						// it changed, including those of ids added during resolution up to the
						// current count. Here a single failure ends the whole loop, since there is
						// no per-id try.
						for(int i=startDefId;i<=GeneralAST.AllSymbols.Count;i++)
						{
							Definition def = (Definition) GeneralAST.AllSymbols[i] ;
							if (def.SourceGraph != null)
							{
								((CSharpGraph) def.SourceGraph).FullName = def.FullName;
							}
						}
					}
					catch(Exception e)
					{
						Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
					}
				}
				#endregion
			}
			catch (Exception e)
			{
				Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
			}

			// Reached even when the steps above threw. Each collection is cleared before being
			// replaced, so any other holder of the old object also sees it empty.
			namespaceList.Clear();
			namespaceList = new SortedList();
			GeneralAST.AllSymbolsIDByFirstName.Clear();
			GeneralAST.AllSymbolsIDByFirstName = new Hashtable() ;
			FullNames.Clear();
			FullNames=new SortedList();
			FullNamesArray.Clear();
			FullNamesArray=new SortedList();
			FullNamesHashTable.Clear();
			FullNamesHashTable=new Hashtable();
			if (cached != null)
			{
				cached.Clear();
			}
			// Each GC.Collect call blocks until a full collection finishes, so these four calls
			// add to the method's running time.
			GC.Collect();
			GC.Collect();
			GC.Collect();
			GC.Collect();
			Log.Write("Exit ResolveSymbols");

			// False if any definition was of neither kind or a direct lookup failed.
			// Exceptions are only logged and do not change the result.
			return bTotalSuccess;
		}
	}
}
