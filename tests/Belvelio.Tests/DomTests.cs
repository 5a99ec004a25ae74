/*
 * Checks the DOM graph and symbol-table types in memory, with no parser or database. Graph builds
 * a namespace holding a class with a method and a nested class; other tests build scope chains,
 * parent links or collections by hand. They cover visitor collection, method counting, merging
 * solutions with +, lookup through enclosing scopes, full names found through the static
 * GeneralAST symbol registry, ThisRef resolution, file-level imports and copies of project
 * collections. Ids taken from GeneralAST.defCount are shared static state.
 */
using System.Collections;
using System.Linq;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;
using Xunit;

namespace Belvelio.Tests
{
	public class DomTests
	{
		// CompileUnit > namespace N > class C { void M() { return; } class Inner { void K() {} } }
		private static CompileUnit Graph(out MethodDecl m, out MethodDecl k)
		{
			var cu = new CompileUnit();
			var ns = new NamespaceDecl { Name = "N" };
			var c = new ClassDecl { Name = "C" };
			var inner = new ClassDecl { Name = "Inner" };
			m = new MethodDecl { Name = "M" };
			k = new MethodDecl { Name = "K" };
			// M gets a statement so it has a body; K is left empty.
			m.Statements.Add(new ReturnStmt());
			inner.Members.Add(k);
			c.Members.Add(m);
			c.Members.Add(inner);
			ns.Types.Add(c);
			cu.Namespaces.Add(ns);
			return cu;
		}

		[Fact]
		public void VisitorQuery_AppendsEveryMethodDeclarationInVisitOrder()
		{
			var cu = Graph(out var m, out var k);
			// The list already holds "earlier", so the result shows that VisitorQuery appends to
			// it rather than clearing it.
			var result = new ArrayList { "earlier" };

			new VisitorQuery(new QueryPredicateClass(), result).Visit(cu);

			// M comes before K: the outer class's method is visited before the nested class's
			// method.
			Assert.Equal(new object[] { "earlier", m, k }, result.ToArray());
		}

		[Fact]
		public void Solution_CountsMethodsAndConstructorsOfClassesButNotOfInterfaces()
		{
			var cu = Graph(out _, out _);
			var ns = cu.Namespaces[0];
			var iface = new InterfaceDecl { Name = "I" };
			iface.Members.Add(new MethodDecl { Name = "Ignored" });
			ns.Types.Add(iface);
			((ClassDecl)ns.Types[0]).Members.Add(new ConstructorDecl { Name = "C" });
			var solution = new Solution();
			var project = new Project();
			project.CompileUnits.Add(cu);
			solution.Projects.Add(project);

			Assert.Equal(3, solution.getNumberOfMethods());
		}

		[Fact]
		public void SolutionPlus_MovesTheOtherUnitsNamespacesAndFileNamesIntoTheFirstUnit()
		{
			// Builds a solution with one project and one unit that has one file name and one
			// namespace.
			Solution Single(string file, string nsName)
			{
				var cu = new CompileUnit();
				cu.FileName.Add(file);
				cu.Namespaces.Add(new NamespaceDecl { Name = nsName });
				var project = new Project();
				project.CompileUnits.Add(cu);
				var s = new Solution();
				s.Projects.Add(project);
				return s;
			}

			// The + operator appends b.cs and namespace B to the left solution's first unit.
			var merged = Single("a.cs", "A") + Single("b.cs", "B");

			var unit = merged.Projects[0].CompileUnits[0];
			Assert.Equal(new[] { "a.cs", "b.cs" }, unit.FileName.ToArray());
			Assert.Equal("B", unit.Namespaces[1].Name);
			// The moved namespace's parent link is reset to the unit it now belongs to.
			Assert.Same(unit, unit.Namespaces[1]._father);
		}

		[Fact]
		public void TypeRef_ResolvedThroughParentScope_ShowsDefinitionNameAndFullName()
		{
			var ns = new NamespaceScope { Definition = new Definition { Name = "N" } };
			var classDef = new Definition { Name = "Customer", Scope = ns };
			ns.Add(classDef, "Customer");
			var method = new MemberScope { EnclosingScope = ns, Definition = new Definition { Name = "M", Scope = ns } };
			var block = new BlockScope { EnclosingScope = method };
			var typeRef = new TypeRef { TypeName = "customer-as-written" };

			// Lookup climbs from the block through the method scope to the namespace scope, which
			// holds Customer.
			typeRef.Definition = block.Lookup("Customer");

			Assert.Same(classDef, typeRef.Definition);
			// Once a definition is set, TypeName reports the definition's name instead of the text
			// that was written, and Text qualifies it with the namespace, giving N.Customer.
			Assert.Equal("Customer", typeRef.TypeName);
			Assert.Equal("N.Customer", typeRef.Text);
		}

		// A type ref whose definition is still unnamed (as the constructor makes it) reads as the TypeName set.
		[Fact]
		public void TypeRef_WithUnnamedDefinition_TextIsTheTypeNameSet()
		{
			Assert.Equal("int", new TypeRef { TypeName = "int" }.Text);
		}

		[Theory]
		[InlineData(true, "inner")]
		[InlineData(false, "outer")]
		public void Lookup_ChildDefinitionShadowsParentOnlyInTheChild(bool fromChild, string expected)
		{
			var outer = new TypeScope();
			outer.Add(new Definition { Name = "outer" }, "x");
			var child = new MemberScope { EnclosingScope = outer };
			child.Add(new Definition { Name = "inner" }, "x");

			// The child scope finds its own x first, the outer scope only its own, and an unknown
			// name gives null.
			Assert.Equal(expected, (fromChild ? child : (Scope)outer).Lookup("x").Name);
			Assert.Null(child.Lookup("y"));
		}

		[Fact]
		public void MethodInvokeExpr_FullName_IsThatOfTheDefinitionItsReferenceResolvedTo()
		{
			var ns = new NamespaceScope { Definition = new Definition { Name = "N" } };
			// The id is taken from the static counter and then incremented; AddSymbol also indexes
			// it by first name, which the last assertion checks.
			var declared = new Definition { Name = "Run", Scope = ns, Id = GeneralAST.defCount++ };
			GeneralAST.AddSymbol(declared.Id, declared);
			var reference = new LocalRef { Definition = new Definition { Name = "Run" } };
			((Definition)reference.Definition).AddNewDefinitionID(declared.Id);
			var call = new MethodInvokeExpr { Target = new MethodRef { Target = reference } };

			Assert.Equal("N.Run", call.FullName);
			Assert.True(((ArrayList)GeneralAST.AllSymbolsIDByFirstName["Run"]).Contains(declared.Id));
		}

		[Fact]
		public void ThisRef_ResolvesToTheEnclosingClass()
		{
			var c = new ClassDecl { Name = "C" };
			var m = new MethodDecl { Name = "M", _father = c };
			var stmt = new ExprStmt { _father = m };
			// ThisRef walks its parent chain, statement to method to class, and takes the class's
			// definition.
			var self = new ThisRef { _father = stmt };

			Assert.Same(c.Definition, self.Definition);
		}

		private class Resolver : ParserToDomAST<Resolver>
		{
			/// <summary>
			/// Gives the test access to GetNamespaceList through this subclass.
			/// </summary>
			public ArrayList Imports(Definition d) { return GetNamespaceList(d); }
		}

		// using U; at file level reaches a class in a namespace and one outside any namespace.
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void NamespaceList_HoldsTheFileLevelImports(bool inNamespace)
		{
			var cu = new CompileUnit();
			cu.Imports.Add(new Import { Namespace = "U" });
			var c = new ClassDecl { Name = "C", NodeId = 7, _father = cu };
			if (inNamespace)
				c._father = new NamespaceDecl { Name = "N", _father = cu };

			ArrayList list = new Resolver().Imports(new Definition { Name = "C", SourceGraph = c });

			Assert.Contains("U", list.Cast<Import>().Select(i => i.Namespace));
		}

		// A list copied from a synchronized one holds its items.
		[Fact]
		public void CopyOfSynchronizedProjectsHoldsTheirItems()
		{
			var source = new ProjectsCollection();
			source.Add(new Project());
			source.Add(new Project());

			// Copying from a synchronized wrapper keeps the same items, by reference and in order.
			var copy = new ProjectsCollection(ProjectsCollection.Synchronized(source));

			Assert.Equal(2, copy.Count);
			Assert.Same(source[1], copy[1]);
		}

		// A read-only view can be cloned into a list of the same items.
		[Fact]
		public void CloneOfReadOnlyProjectsHoldsTheirItems()
		{
			var source = new ProjectsCollection();
			source.Add(new Project());

			// Cloning a read-only view yields a ProjectsCollection holding the same project.
			var clone = (ProjectsCollection)ProjectsCollection.ReadOnly(source).Clone();

			Assert.Same(source[0], Assert.Single(clone));
		}
	}
}
