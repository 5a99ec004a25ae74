using System;
using System.Collections;
using System.Reflection;
using Belvelio.Dom;

namespace Belvelio.JavascriptParserToDom
{
	/// <summary>Names the JavaScript walker gives the containers it creates.</summary>
	public class JavascriptConst
	{
		public static string DEFAULT_NAMESPACE = "DefaultNamespace";
	}

	/// <summary>
	/// The file-level part of the walker: what JavascriptCompileUnit reads and calls to put a file's code into its
	/// file class.
	/// </summary>
	public partial class JavascriptAST
	{
		/// <summary>A variable left undeclared by a file, with the method or class it was met in.</summary>
		public struct SingleVar
		{
			public TypeRef type;
			public Declarator decl;
			public TypeDecl cls;
			public MemberDecl method;
		}

		protected static ArrayList vars = new ArrayList();
		/// <summary>File name to the namespace made for it; a repeated file name keeps its first entry.</summary>
		protected static SortedList namespaceLocations = new SortedList(10);
		/// <summary>View folders (app\views\...) whose files are named after their controller.</summary>
		protected static SortedList viewFolders = new SortedList();
		/// <summary>Root the file names are made relative to when hashed into namespace and class names.</summary>
		public static string relativeProjectPath = "";
		private bool isBigProject = false;
		/// <summary>Cleared on a node whose statement is not to be converted.</summary>
		protected bool _needScan = true;

		/// <summary>Logs a failure at tok and hands back the node to continue from (its next sibling).</summary>
		protected JavascriptAST CatchToken(JavascriptAST tok, Exception ex, string header)
		{
			Log.Write(header + ex);
			try
			{
				return tok == null ? null : tok.getNextSibling();
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>The controller class a view folder's files belong to: "users" gives "UsersController".</summary>
		protected string SetControllerName(string name)
		{
			if (string.IsNullOrEmpty(name))
				return name;
			return char.ToUpper(name[0]) + name.Substring(1) + "Controller";
		}

		/// <summary>
		/// The file's variable declarations become fields of the file class, and its other top-level statements the
		/// body of the file class's static constructor (code run once, when the file loads). Functions are left to
		/// GetOutOfClassMethods.
		/// </summary>
		protected void GetOutOfClassNonMethods(ClassDecl fileClass, JavascriptAST tok)
		{
			ConstructorDecl init = null;
			for (; tok != null; tok = tok.getNextSibling())
			{
				try
				{
					if (tok is JavascriptMethodNode || tok is JavascriptTypeNode)
						continue;
					if (tok.Type == JavascriptTokenTypes.VARIABLE_DEF)
					{
						fileClass.Members.Add((FieldDecl)new JavascriptFieldNode(tok._tok).GetGraph(fileClass.Members));
						continue;
					}
					if (init == null)
					{
						init = new ConstructorDecl();
						OpenScope(init);
						GetGraph(init, fileClass.Members);
						init.Name = fileClass.Name;
						init.Attributes = Modifiers.Static;
						AddDefinition(init, init.Name, null);
						CloseScope();
						fileClass.Members.Add(init);
					}
					CurrentScope = init.Scope;
					Statement stmt = tok is JavascriptStatement
						? JavascriptStatement.ParseStatement((JavascriptStatement)tok, init.Statements)
						: tok is JavascriptExpression ? JavascriptStatement.ParseStatement(new JavascriptExprStmt(tok._tok), init.Statements) : null;
					CurrentScope = init.Scope.EnclosingScope;
					if (stmt != null)
						init.Statements.Add(stmt);
				}
				catch (Exception ex)
				{
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
				}
			}
		}

		/// <summary>The file's functions become methods of the file class.</summary>
		protected void GetOutOfClassMethods(ClassDecl fileClass, JavascriptAST tok)
		{
			for (; tok != null; tok = tok.getNextSibling())
			{
				try
				{
					if (tok is JavascriptMethodNode)
						fileClass.Members.Add((MethodDecl)((JavascriptMethodNode)tok).GetGraph(fileClass.Members));
				}
				catch (Exception ex)
				{
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
				}
			}
		}

		/// <summary>
		/// The passes that follow ResolveSymbols: PostResolve1, then PostResolve2, each in its own try so a failure
		/// in one is logged and the next still runs.
		/// </summary>
		private void PostResolveSymbols()
		{
			try
			{
				PostResolve1();
			}
			catch (Exception ex)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
			}
			try
			{
				PostResolve2();
			}
			catch (Exception ex)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
			}
		}
	}

	/// <summary>
	/// The guard the obfuscator put at the head of PostResolve2. Declared only so that line compiles: no id reads
	/// false.
	/// </summary>
	internal static class Bin_Conf
	{
		internal static bool isFalse(int id)
		{
			return false;
		}
	}
}
