/*
 * Resolves the type and name references left by parsing into symbol definitions, and keeps full
 * names in step across the symbol table and the DOM graph nodes. It first merges partial-class
 * members, refreshes full names for symbols from startDefId on and for the global scope, and
 * builds two caches: FullNames (symbol id to name) and FullNamesHashTable (name to a list of ids).
 * A first pass over SymbolTable binds type references and a second binds unknown references. Each
 * pass tries scope lookup, then name indexes and using imports, and otherwise registers the name
 * as a new symbol placed under a base type through Go2Fathers or in the global scope.
 * PostResolveSymbols then runs, names are pushed onto graph nodes again, and the caches are
 * dropped. Every failure is logged and never stops the method.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom {
	public partial class CPPAST : IAST {
		#region Resolve
		/// <summary>
		/// Keeping the method from being inlined means MethodBase.GetCurrentMethod in the log lines
		/// below reports this method rather than a caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ResolveSymbols() {
			Log.Trace("enter ResolveSymbols");
			// Set to false for any definition that is neither a type nor an unknown reference, and
			// for any reference that direct scope lookup does not find; an exception caught below
			// leaves it unchanged.
			bool result = true;
			try {
				// Found-flag shared by both passes: reset for each definition and set once a
				// namespace or using search binds the reference, which skips every later fallback
				// step.
				bool b =  false;
				//先merge支持partial class
				GARVILIO.CSharp.Parse.Resolve.GeneralResolveFunctions.MergeMembersOfPartialClasses(startDefId);
				
				try {
				// Refreshes FullName for each symbol id from startDefId on and copies it onto its
				// DOM node, so the FullNames cache built below reads current names; a failing id
				// is logged and the loop moves to the next.
				for(int i = startDefId; i <= GeneralAST.AllSymbols.Count; i ++) {
					try {
					((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[i])).computeFullName();
					
					if (((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[i])).SourceGraph != null)
						((Belvelio.Dom.CSharpGraph)((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[i])).SourceGraph).FullName = ((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[i])).FullName;
					}
					catch(Exception e) {
						Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
					}
				}
				}
				catch(Exception e) {
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
				}
				try {
					// Global-scope entries are refreshed the same way; null table values are
					// skipped.
					foreach(DictionaryEntry de in GeneralAST.GlobalScope.DefinitionTable) {
						try {
						GARVILIO.CSharp.SymbolTable.Definition d = (GARVILIO.CSharp.SymbolTable.Definition)de.Value;
						if (d != null)
						{
							d.computeFullName();
							if (d.SourceGraph != null)
								((Belvelio.Dom.CSharpGraph)d.SourceGraph).FullName = d.FullName;
						}
						}
						catch(Exception e) {
							Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
						}
					}
				}
				catch(Exception e) {
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
				}
				try {
					// Builds the two caches: FullNames[id] prefers the DOM node's name and falls
					// back to the definition's own FullName.
					for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i ++) {
						try {
						if (((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[i])).SourceGraph != null)
							FullNames[i] = ((Belvelio.Dom.CSharpGraph)(((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[i])).SourceGraph)).FullName;
						else
							FullNames[i] = ((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[i])).FullName;
						// Names are not unique, so each name keeps a list of ids; if ids 12 and 15
						// both resolve to "A.B", FullNamesHashTable["A.B"] ends up as [12, 15].
						if(FullNamesHashTable[FullNames[i]] == null)
							FullNamesHashTable[FullNames[i]] = new System.Collections.ArrayList();
						((System.Collections.ArrayList)FullNamesHashTable[FullNames[i]]).Add(i);

						}
						catch(Exception e) {
							Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
						}
					}
				}
				catch(Exception e) {
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
				}
				// One progress step per SymbolTable entry; NextStep is called once for each
				// definition below.
				Configuration.System_Phase.StartNewStage(SymbolTable.Count);
				try {
                foreach (GARVILIO.CSharp.SymbolTable.IDefinition ddef in SymbolTable)
				{
					// This cast sits outside the per-definition try, so an entry that is not a
					// Definition ends the whole first pass through the outer catch.
					GARVILIO.CSharp.SymbolTable.Definition definition = (GARVILIO.CSharp.SymbolTable.Definition) ddef;
					try {
						Configuration.System_Phase.NextStep();
						b = false;
						GARVILIO.CSharp.SymbolTable.Scope Scope = definition.Scope;
						// A node that opens a scope of its own is looked up starting from the
						// scope around it.
						if (definition.SourceGraph is Belvelio.Dom.IScope)
						{
							Scope = definition.Scope.EnclosingScope;
						}
						// First pass handles type references only; unknown references are left to
						// the second pass.
						if (definition.SourceGraph is Belvelio.Dom.TypeRef)
						{
							GARVILIO.CSharp.SymbolTable.Scope scope = Scope;
							GARVILIO.CSharp.SymbolTable.Definition lookupDef = scope.Lookup(definition.Name);
							// A type name must not bind to a method group, so lookup moves outward
							// while it finds an overloadable definition, stopping when it finds
							// something else, finds nothing, or runs out of scopes.
							while (lookupDef != null && scope != null && lookupDef is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
							{
								scope = scope.EnclosingScope;
								if (scope != null)
									lookupDef = scope.Lookup(definition.Name);
							}
							// Rejects a self-match: in a property written as Color Color, looking
							// up "Color" finds the property, whose own type node is this very
							// reference, so the hit is dropped.
							if (lookupDef != null && lookupDef.SourceGraph != null && lookupDef.SourceGraph is Belvelio.Dom.PropertyDecl)
							{
								Belvelio.Dom.PropertyDecl pd = lookupDef.SourceGraph as Belvelio.Dom.PropertyDecl;
								if (pd.Type.NodeId == ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).NodeId)
								{
									lookupDef = null;
								}
							}
							else if (lookupDef != null && lookupDef.SourceGraph != null && lookupDef.SourceGraph is Belvelio.Dom.Declarator)
							{
								Belvelio.Dom.Declarator de = lookupDef.SourceGraph as Belvelio.Dom.Declarator;
								// Same self-match check for a field: the Declarator's grandparent
								// FieldDecl carries the type node, as in a field declared Color
								// Color.
								if (de != null && de._father != null && de._father._father != null && de._father._father is Belvelio.Dom.FieldDecl)
								{
									if ((de._father._father as Belvelio.Dom.FieldDecl).Type.NodeId == ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).NodeId)
									{
										lookupDef = null;
									}
								}
							}
							// Scope lookup succeeded: the type reference is bound and takes the
							// definition's full name, and result stays as it was.
							if (lookupDef != null)
							{
								Belvelio.Dom.TypeRef tr = (Belvelio.Dom.TypeRef) definition.SourceGraph;
								tr.Definition = lookupDef;
								tr.FullName = tr.Definition.FullName;
							}
							else
							{	
								// Any reference not found by scope lookup makes the method report
								// false, even if a later search binds it.
								result = false;
								// Only definitions whose Id is still 0 go through the name
								// searches and may get a new id; others go straight to the
								// placement step further down.
								if (definition.Id == 0)
								{			
									//检索是否属于命名空间的类型
									System.Collections.ArrayList typeList;
									string type = definition.Name;
									typeList = (System.Collections.ArrayList)GeneralAST.AllSymbolsIDByFirstName[type];
									if (typeList == null)
									{
										// Falls back to the last dotted segment: for "A.B.C" the
										// dots sit at 1 and 3, index1 ends at 3 and the index is
										// queried with "C".
										int index1 = -1, index2 = -1;
										while ((index2 = type.IndexOf(".", index1 + 1)) > 0)
											index1 = index2;
										
										if (index1 > 0)
											typeList = (System.Collections.ArrayList)GeneralAST.AllSymbolsIDByFirstName[type.Substring(index1 + 1)];
									}	
									if (typeList != null)
									{
										// Candidates are symbols sharing the first name; a match
										// needs its cached full name to equal this reference's
										// name or full name.
										for (int i = 0; i < typeList.Count && !b; i++)
										{
											//检索 {NameSpaceString}.{typename} 类型
											string fullname = (string)FullNames [typeList[i]];
											if (fullname != null)
											{
												if (fullname.Equals(definition.Name) || fullname.Equals(definition.FullName))
												{
													// Candidates declared in this definition's own scope
													// are skipped, as are those whose enclosing class
													// node is the same as this reference's; a missing
													// class on either side still allows the match.
													if (definition.Scope != ((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[typeList[i]])).Scope)
													{
														//在NamespaceList中存在类型的全名定义 {NamespaceVar}.{typename}:
														if (definition.SourceGraph == null || ((Belvelio.Dom.CSharpGraph)(definition.SourceGraph)).Class == null || 
															GeneralAST.AllSymbols[typeList[i]] == null || ((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[typeList[i]])).SourceGraph == null || 
															((Belvelio.Dom.CSharpGraph)(((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[typeList[i]])).SourceGraph)).Class == null || 
															((Belvelio.Dom.CSharpGraph)(definition.SourceGraph)).Class.NodeId != ((Belvelio.Dom.CSharpGraph)(((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[typeList[i]])).SourceGraph)).Class.NodeId)
														{
															// The candidate's id lists are cloned onto the type
															// reference's definition, so later edits to the
															// candidate's lists do not reach it.
															Belvelio.Dom.TypeRef typeRef = (Belvelio.Dom.TypeRef)(definition.SourceGraph);
															((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).Definition_Id = (System.Collections.ArrayList) (((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[typeList[i]])).Definition_Id.Clone());
															((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).Instance_Id = (System.Collections.ArrayList) (((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[typeList[i]])).Instance_Id.Clone());
															((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).Id = ((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[typeList[i]])).Id;
															b = true;
															break;
														}
													}
												}
											}
										}
									}
									// Second search: prefixes the name with each using-imported
									// namespace.
									if (!b)
									{
										//检索using命名空间的类型 {NameSpaceInUsingVar}.{typename}
										System.Collections.ArrayList namespaceList = this.GetNamespaceList(definition);
										for (int i = 0; i < namespaceList.Count && !b; i++)
										{
											Belvelio.Dom.Import import = (Belvelio.Dom.Import)namespaceList[i];
											string idName;
											// An alias that starts the name is replaced by its
											// namespace: with alias "IO" for namespace
											// "System.IO", "IO.File" becomes "System.IO.File".
											if (import.Alias != null && definition.Name.IndexOf(import.Alias) == 0)
											{
												idName = import.Namespace + definition.Name.Substring(import.Alias.Length);
											}
											else if (import.Alias == null)
											{
												idName = import.Namespace + "." + definition.Name;
											}
											else 
											{
												// An alias that does not start the name is ignored
												// and the namespace is joined with a dot, as when
												// there is no alias.
												idName = import.Namespace + "." + definition.Name;
											}
											string typeName = definition.Name;
											// Candidates are looked up by the last segment of a
											// dotted name, as in the namespace search.
											if (typeName.Contains("."))
											{
												string[] names = typeName.Split('.');
												if (names.Length > 0)
													typeName = names[names.Length - 1];
											}
											System.Collections.ArrayList typeList2 = (System.Collections.ArrayList)GeneralAST.AllSymbolsIDByFirstName[typeName];//using命名空间的类型名,var.TypeName
											if (typeList2 != null)
											{
												for (int j = 0; j < typeList2.Count && !b; j++)
												{
													//检索 {NameSpaceString}.{typename} 类型
													string fullname = (string)FullNames [typeList2[j]];
													if (fullname != null)
													{
														// Matches the exact qualified name or one ending in
														// "." plus it, so "System.IO.File" also matches
														// "Lib.System.IO.File".
														if (((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[typeList2[j]])).FullName == idName
															 || ((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[typeList2[j]])).FullName.EndsWith("." + idName))
														{
															Belvelio.Dom.TypeRef typeRef = (Belvelio.Dom.TypeRef)(definition.SourceGraph);
															typeRef.Definition = (GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[typeList2[j]]);
															b = true;
															break;
														}
													}
												}
											}
										}
									}		
									// Nothing matched: the reference becomes a new symbol with a
									// fresh id from defCount, its own FullNames entry, node name
									// and definition and instance ids.
									if (!b)
									{
										definition.Id = GeneralAST.defCount ++;
										GeneralAST.AddSymbol(definition.Id, definition);
										// FullNames is keyed by symbol id, so the new name is
										// stored under this definition's id.
										FullNames[definition.Id] = definition.FullName;
										if (definition.SourceGraph != null)
											((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName = definition.FullName;
										definition.AddNewDefinitionID(definition.Id);
										definition.AddNewInstanceID(definition.Id);
									}
								}
								// Placement for every reference still unbound, including those
								// whose Id was already set.
								if (!b)
								{
									
									// Finds the nearest enclosing type scope, starting above the
									// definition's own scope.
									GARVILIO.CSharp.SymbolTable.Scope tmpScope = definition.Scope.EnclosingScope;
									while (tmpScope != null && !(tmpScope is GARVILIO.CSharp.SymbolTable.TypeScope))
										tmpScope = tmpScope.EnclosingScope;
									if (tmpScope != null)
									{
										// Definition_Id is emptied so that only what Go2Fathers
										// adds for the enclosing type's declaration counts; an
										// empty list afterwards sends the name to the global
										// scope.
										definition.Definition_Id.Clear();
										Go2Fathers((Belvelio.Dom.TypeDecl)(((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope)tmpScope).Definition.Id])).SourceGraph), definition);
										if (definition.Definition_Id.Count == 0)//全局类型设置成AllSymbols中所有类全局访问
										{
											definition.Scope = GeneralAST.GlobalScope;
											// The first definition with a given name becomes the
											// global entry; later ones with that name take clones
											// of its id lists instead of their own.
											if(!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(definition.Name))
											{	
												GeneralAST.GlobalScope.DefinitionTable.Add(definition.Name, definition);
												definition.Definition_Id.Add(definition.Id);
											}
											else
											{
												definition.Definition_Id = (System.Collections.ArrayList) (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Definition_Id.Clone());
												definition.Instance_Id = (System.Collections.ArrayList) (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Instance_Id.Clone());
											}
											// After moving to the global scope, the DOM node's
											// name becomes the short name, and one cached
											// FullNames entry is renamed to match.
											definition.computeFullName();
											if (definition.SourceGraph != null)
											{
												string oldFullName = ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName;
												((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName = definition.Name;
												// The FullNames entry under this definition's id is
												// the one added when it was just registered as a new
												// symbol, so it is renamed in place; otherwise the
												// cached name is found through FullNamesHashTable.
												if (this.FullNames[definition.Id] != null && this.FullNames[definition.Id].ToString() == oldFullName)
												{
													this.FullNames[definition.Id] = definition.Name;
												}
												else
												{
													// The break renames only the first id listed under
													// the old name; FullNamesHashTable keeps its old
													// key.
													for(int i = 0; this.FullNamesHashTable[oldFullName] != null && i < ((System.Collections.ArrayList)this.FullNamesHashTable[oldFullName]).Count; i ++)
													{	
														this.FullNames[(int)((System.Collections.ArrayList)this.FullNamesHashTable[oldFullName])[i]] = definition.Name;
														break;
													}
												}
											}
										}
									}
									else
									{
										// No enclosing type scope was found by the search above.
										tmpScope = definition.Scope.EnclosingScope;
										while(tmpScope != null && !(tmpScope is GARVILIO.CSharp.SymbolTable.TypeScope))
											tmpScope=tmpScope.EnclosingScope;
										if(tmpScope != null) {
											definition.Definition_Id.Clear();
											Go2Fathers((Belvelio.Dom.TypeDecl)(((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope)tmpScope).Definition.Id])).SourceGraph), definition);
											if(definition.Definition_Id.Count == 0) {
												definition.Definition_Id.Add(definition.Id);
												definition.Scope = GeneralAST.GlobalScope;
												if(!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(definition.Name))
													GeneralAST.GlobalScope.DefinitionTable.Add(definition.Name, definition);
												else {
													definition.Definition_Id = (System.Collections.ArrayList) (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Definition_Id.Clone());
													definition.Instance_Id = (System.Collections.ArrayList) (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Instance_Id.Clone());
												}
												definition.computeFullName();
												if (definition.SourceGraph != null)
												{
													string oldFullName = ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName;
													((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName = definition.Name;
													if (this.FullNames[definition.Id] != null && this.FullNames[definition.Id].ToString() == oldFullName)
													{
														this.FullNames[definition.Id] = definition.Name;
													}
													else
													{
														for(int i = 0; this.FullNamesHashTable[oldFullName] != null && i < ((System.Collections.ArrayList)this.FullNamesHashTable[oldFullName]).Count; i ++)
														{	
															this.FullNames[(int)((System.Collections.ArrayList)this.FullNamesHashTable[oldFullName])[i]] = definition.Name;
															break;
														}
													}
												}
											}
										}
										else {
									// Moves the definition to the global scope; unlike the branch
									// with a type scope, Definition_Id is left as it is when the
									// name is new to the global table.
									definition.Scope = GeneralAST.GlobalScope;
									if(!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(definition.Name))
										GeneralAST.GlobalScope.DefinitionTable.Add(definition.Name, definition);
									else {
                                        definition.Definition_Id = (System.Collections.ArrayList)(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Definition_Id.Clone());
                                        definition.Instance_Id = (System.Collections.ArrayList)(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Instance_Id.Clone());
									}
									definition.computeFullName();
									if (definition.SourceGraph != null)
									{
										string oldFullName = ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName;
										((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName = definition.Name;
										if (this.FullNames[definition.Id] != null && this.FullNames[definition.Id].ToString() == oldFullName)
										{
											this.FullNames[definition.Id] = definition.Name;
										}
										else
										{
											for(int i = 0; this.FullNamesHashTable[oldFullName] != null && i < ((System.Collections.ArrayList)this.FullNamesHashTable[oldFullName]).Count; i ++)
											{	
												this.FullNames[(int)((System.Collections.ArrayList)this.FullNamesHashTable[oldFullName])[i]] = definition.Name;
												break;
											}
										}
									}
										}
									}
								}
							}
						}
						else if (!(definition.SourceGraph is Belvelio.Dom.UnknownReference))
						{
							// Definitions of neither kind also make the first pass report false;
							// unknown references are the second pass's.
							result = false;
						}
					}catch(Exception e) {
						Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
					}
				}
				}
				catch(Exception e) {
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
				}
				
				// Second pass, same progress reporting, for unknown references.
				Configuration.System_Phase.StartNewStage(SymbolTable.Count);
				try {
                foreach (GARVILIO.CSharp.SymbolTable.IDefinition ddef in SymbolTable)
				{
					GARVILIO.CSharp.SymbolTable.Definition definition = (GARVILIO.CSharp.SymbolTable.Definition) ddef;
					// 查找定义
					try {
						Configuration.System_Phase.NextStep();
						b = false;
						GARVILIO.CSharp.SymbolTable.Scope Scope = definition.Scope;
						if (definition.SourceGraph is Belvelio.Dom.IScope)
						{
							Scope = definition.Scope.EnclosingScope;
						}
						// Unknown references take a single lookup with no climbing, since method
						// groups are valid targets here.
						if (definition.SourceGraph is Belvelio.Dom.UnknownReference)
						{
							//设置被调用方法声明函数绑定
							GARVILIO.CSharp.SymbolTable.Definition lookupDef = Scope.Lookup(definition.Name);
							
							// Same self-match rejection as for type references: a property whose
							// type node is this reference.
							if (lookupDef != null && lookupDef.SourceGraph != null && lookupDef.SourceGraph is Belvelio.Dom.PropertyDecl)
							{
								Belvelio.Dom.PropertyDecl pd = lookupDef.SourceGraph as Belvelio.Dom.PropertyDecl;
								if (pd.Type.NodeId == ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).NodeId)
								{
									lookupDef = null;
								}
							}
							else if (lookupDef != null && lookupDef.SourceGraph != null && lookupDef.SourceGraph is Belvelio.Dom.Declarator)
							{
								Belvelio.Dom.Declarator de = lookupDef.SourceGraph as Belvelio.Dom.Declarator;
								// Fields and local variable declarations are both checked, so in a
								// local written as Foo Foo, the type node "Foo" is not bound to
								// the variable.
								if (de != null && de._father != null && de._father._father != null && de._father._father is Belvelio.Dom.FieldDecl)
								{
									if ((de._father._father as Belvelio.Dom.FieldDecl).Type.NodeId == ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).NodeId)
									{
										lookupDef = null;
									}
								}
								else if (de != null && de._father != null && de._father._father != null && de._father._father is Belvelio.Dom.VariableDeclStmt)
								{
									if ((de._father._father as Belvelio.Dom.VariableDeclStmt).Type.NodeId == ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).NodeId)
									{
										lookupDef = null;
									}
								}
							}
							// Found: the reference takes the definition's full name, then how it
							// binds depends on whether that definition is an overload set.
							if (lookupDef != null)
							{
								Belvelio.Dom.UnknownReference ur = (Belvelio.Dom.UnknownReference) definition.SourceGraph;
								ur.FullName = lookupDef.FullName;
								// An overload set is flattened into id list form: overloads with
								// ids 40, 41 and 42 leave the reference's Definition_Id as [40,
								// 41, 42].
								if (lookupDef is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
								{
									((GARVILIO.CSharp.SymbolTable.Definition)ur.Definition).Definition_Id.Clear();
									for (int i = 0; i < ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)lookupDef).Definitions.Count; i++)
									{
										((GARVILIO.CSharp.SymbolTable.Definition)ur.Definition).Definition_Id.Add(((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)lookupDef).Definitions[i].Id);
									}
			
									// Propagation to the class's other references runs only when
									// the enclosing class node is a ClassDecl.
									if (definition != null && definition.SourceGraph != null && ((Belvelio.Dom.CSharpGraph)(definition.SourceGraph)).Class != null && ((Belvelio.Dom.CSharpGraph)(definition.SourceGraph)).Class is Belvelio.Dom.ClassDecl)
									{
										//传播此次查找到的定义给函数中所有的引用
										Go2Children((Belvelio.Dom.ClassDecl)((Belvelio.Dom.CSharpGraph)definition.SourceGraph).Class, definition);
									}
								}
								else {
									// Single definition: its identity and scope are copied onto
									// the reference's definition; the id lists are assigned, not
									// cloned, so both definitions share the same lists afterwards.
									GARVILIO.CSharp.SymbolTable.Definition currDef = ((Belvelio.Dom.UnknownReference)definition.SourceGraph).Definition as GARVILIO.CSharp.SymbolTable.Definition;
									currDef.Name = lookupDef.Name;
									currDef.Id = lookupDef.Id;
									currDef.Instance_Id = lookupDef.Instance_Id;
									currDef.Definition_Id = lookupDef.Definition_Id;
									currDef.MembersDefinition_id = lookupDef.MembersDefinition_id;
									currDef.MembersInstance_id = lookupDef.MembersInstance_id;
									currDef.Scope = lookupDef.Scope;
									currDef.computeFullName();
								}
							}
							else 
							{
								// Not found by scope lookup, so the method reports false even if
								// the using search below binds it.
								result = false;
								if (!b)
								{
									if (!b)
									{
										System.Collections.ArrayList namespaceList = this.GetNamespaceList(definition);
										for (int i = 0; i < namespaceList.Count && !b; i++)
										{
											Belvelio.Dom.Import import = (Belvelio.Dom.Import)namespaceList[i];
											string idName;
											if (import.Alias != null && definition.Name.IndexOf(import.Alias) == 0)
											{
												idName = import.Namespace + definition.Name.Substring(import.Alias.Length);
											}
											else if (import.Alias == null)
											{
												idName = import.Namespace + "." + definition.Name;
											}
											else 
											{
												idName = import.Namespace + "." + definition.Name;
											}
											// Unlike the type pass, candidates come from the whole
											// name, not its last segment.
											System.Collections.ArrayList typeList = (System.Collections.ArrayList)GeneralAST.AllSymbolsIDByFirstName[definition.Name];
											if (typeList != null)
											{
												for (int j = 0; j < typeList.Count; j++)
												{
													string fullname = ((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[typeList[j]])).FullName;
													// A match is the exact qualified name, or the first
													// occurrence of it lying at the end of the
													// candidate's full name right after a dot, excluding
													// this definition itself: idName "N.Foo" matches
													// "A.N.Foo" (index 2, length 7 minus 5, char 1 is
													// '.').
													if (fullname == idName || (fullname.IndexOf(idName) > 0 && fullname.IndexOf(idName) == fullname.Length - idName.Length
														&& definition.Id != ((int)typeList[j])&& fullname[fullname.IndexOf(idName)-1]=='.'))
													{
														Belvelio.Dom.UnknownReference uri = (Belvelio.Dom.UnknownReference)(definition.SourceGraph);
														uri.Definition = (GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[typeList[j]]);
														b = true;
														break;
													}
												}
											}
										}
									}
									// Unmatched unknown references get a new id and definition id
									// only; no instance id or FullNames entry is added here.
									if (!b)
									{
										definition.Id = GeneralAST.defCount ++;
										GeneralAST.AddSymbol(definition.Id, definition);
										definition.AddNewDefinitionID(definition.Id);
									}
								}
								if (!b)
								{
									GARVILIO.CSharp.SymbolTable.Scope tmpScope = definition.Scope.EnclosingScope;
									while (tmpScope != null && !(tmpScope is GARVILIO.CSharp.SymbolTable.TypeScope))
										tmpScope = tmpScope.EnclosingScope;
									if (tmpScope != null)
									{
										// Keeps the first definition id before clearing, since it
										// is restored if the name becomes a new global entry.
										int guess = (int)definition.Definition_Id[0];
										definition.Definition_Id.Clear();
										Go2Fathers((Belvelio.Dom.TypeDecl)(((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope)tmpScope).Definition.Id])).SourceGraph), definition);
										if (definition.Definition_Id.Count == 0)//全局类型设置成AllSymbols中所有类全局访问
										{
											definition.Scope = GeneralAST.GlobalScope;
											if(!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(definition.Name))
											{	
												definition.Definition_Id.Add(guess);
												GeneralAST.GlobalScope.DefinitionTable.Add(definition.Name, definition);
											}
											else
											{
												definition.Definition_Id = (System.Collections.ArrayList) (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Definition_Id.Clone());
												definition.Instance_Id = (System.Collections.ArrayList) (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Instance_Id.Clone());
											}
											definition.computeFullName();
											if (definition.SourceGraph != null)
											{
												string oldFullName = ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName;
												((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName = definition.Name;
												if (this.FullNames[definition.Id] != null && this.FullNames[definition.Id].ToString() == oldFullName)
												{
													this.FullNames[definition.Id] = definition.Name;
												}
												else
												{
													for(int i = 0; this.FullNamesHashTable[oldFullName] != null && i < ((System.Collections.ArrayList)this.FullNamesHashTable[oldFullName]).Count; i ++)
													{	
														this.FullNames[(int)((System.Collections.ArrayList)this.FullNamesHashTable[oldFullName])[i]] = definition.Name;
														break;
													}
												}
											}
										}
									}
									else
									{
										// No enclosing type scope: the reference goes to the
										// global scope, sharing clones of the id lists of an
										// existing global entry with the same name.
										definition.Scope = GeneralAST.GlobalScope;
										if(!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(definition.Name))
											GeneralAST.GlobalScope.DefinitionTable.Add(definition.Name, definition);
										else
										{
											definition.Definition_Id = (System.Collections.ArrayList) (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Definition_Id.Clone());
											definition.Instance_Id = (System.Collections.ArrayList) (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Instance_Id.Clone());
										}
										definition.computeFullName();
										if (definition.SourceGraph != null)
										{
											string oldFullName = ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName;
											((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName = definition.Name;
											if (this.FullNames[definition.Id] != null && this.FullNames[definition.Id].ToString() == oldFullName)
											{
												this.FullNames[definition.Id] = definition.Name;
											}
											else
											{
												for(int i = 0; this.FullNamesHashTable[oldFullName] != null && i < ((System.Collections.ArrayList)this.FullNamesHashTable[oldFullName]).Count; i ++)
												{	
													this.FullNames[(int)((System.Collections.ArrayList)this.FullNamesHashTable[oldFullName])[i]] = definition.Name;
													break;
												}
											}
										}
									}
								}
							}
						}
						else if (!(definition.SourceGraph is Belvelio.Dom.TypeRef))
						{
							// Type references were handled by the first pass; any other kind marks
							// the result false.
							result = false;
						}
					}catch(Exception e) {
						Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
					}
				}
				}
				catch(Exception e) {
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
				}
				try {
				// Runs after both passes, with any exception logged so the final refresh and
				// cleanup still happen.
				this.PostResolveSymbols();
				}
				catch(Exception e) {
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
				}
				try {
				// Pushes the final full names onto DOM nodes after both passes changed them; with
				// no per-item try, one failure skips the remaining ids.
				for(int i = startDefId; i <= GeneralAST.AllSymbols.Count; i ++) {
					GARVILIO.CSharp.SymbolTable.Definition d = (GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[i]);
					if (d.SourceGraph != null)
						((Belvelio.Dom.CSharpGraph)d.SourceGraph).FullName = d.FullName;
				}
				}
				catch(Exception e) {
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
				}
			}catch(Exception e) {
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			
			// Cleanup runs even after logged failures; each collection is emptied and then
			// replaced with a new instance.
			this.namespaceList.Clear();
			this.namespaceList = new System.Collections.SortedList();
			
			// This method only reads AllSymbolsIDByFirstName, so it must be filled again before
			// the next call for the name searches to find anything.
			GeneralAST.AllSymbolsIDByFirstName.Clear();
			GeneralAST.AllSymbolsIDByFirstName = new System.Collections.Hashtable();
			FullNames.Clear();
			FullNames = new System.Collections.SortedList();
			FullNamesArray.Clear();
			FullNamesArray = new System.Collections.SortedList();
			FullNamesHashTable.Clear();
			FullNamesHashTable = new System.Collections.Hashtable();
			// Cleared only when present.
			if(cached != null)
				cached.Clear();
			// Forces collections after dropping the large caches.
			GC.Collect();
			GC.Collect();
			GC.Collect();
			
			Log.Write("Exit ResolveSymbols");
			// False if any definition was of another kind or missed direct scope lookup in either
			// pass.
			return result;
		}
		#endregion
		
	}
}
