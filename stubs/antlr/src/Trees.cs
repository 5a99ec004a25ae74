// Stand-in for the ANTLR 2.7 C# runtime: tree nodes (AST, BaseAST, CommonAST), the node factory
// ASTFactory with its pooled ASTPair, ASTArray and the token set BitSet.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using antlr.collections;
using antlr.collections.impl;

namespace antlr.collections
{
	/// <summary>A tree node: first child ("down") and next sibling ("right"), a token type and text.</summary>
	public interface AST
	{
		int Type { get; set; }
		int getType();
		void setType(int ttype);
		string getText();
		void setText(string text);
		AST getFirstChild();
		void setFirstChild(AST c);
		AST getNextSibling();
		void setNextSibling(AST n);
		void addChild(AST c);
		int getNumberOfChildren();
		int getLine();
		int getColumn();
		void initialize(int t, string txt);
		void initialize(AST t);
		void initialize(IToken t);
		string ToStringList();
		string ToStringTree();
	}

}

namespace antlr.collections.impl
{
	/// <summary>Fixed-size list of nodes handed to ASTFactory.make; add returns the array for chaining.</summary>
	public class ASTArray
	{
		public int size = 0;
		public AST[] array;

		public ASTArray(int capacity)
		{
			array = new AST[capacity];
		}

		public ASTArray add(AST node)
		{
			array[size++] = node;
			return this;
		}
	}

	/// <summary>A set of token types; bit n of word n/64 holds type n (the layout of the generated mk_tokenSet_N_ data).</summary>
	public class BitSet
	{
		protected internal long[] dat;

		public BitSet() : this(64) { }
		public BitSet(int nbits) { dat = new long[((nbits - 1) >> 6) + 1]; }
		public BitSet(long[] bits_) { dat = bits_; }

		public static BitSet of(int el)
		{
			BitSet s = new BitSet(el + 1);
			s.add(el);
			return s;
		}

		public virtual void add(int el)
		{
			int n = el >> 6;
			if (n >= dat.Length) Array.Resize(ref dat, n + 1);
			dat[n] |= 1L << (el & 63);
		}

		public virtual bool member(int el)
		{
			if (el < 0) return false;
			int n = el >> 6;
			return n < dat.Length && (dat[n] & (1L << (el & 63))) != 0;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			for (int i = 0; i < dat.Length << 6; i++)
			{
				if (member(i)) sb.Append(sb.Length > 1 ? "," : "").Append(i);
			}
			return sb.Append('}').ToString();
		}
	}
}

namespace antlr
{
	/// <summary>The same list under the name the Ruby parser pieces write (antlr.ASTArray).</summary>
	public class ASTArray : antlr.collections.impl.ASTArray
	{
		public ASTArray(int capacity) : base(capacity) { }
	}

	/// <summary>Tree structure shared by every node class: child/sibling links and printing.</summary>
	[Serializable]
	public abstract class BaseAST : AST
	{
		protected internal BaseAST down;
		protected internal BaseAST right;

		public abstract int Type { get; set; }
		public virtual int getType() { return Type; }
		public virtual void setType(int ttype) { Type = ttype; }
		public virtual string getText() { return ""; }
		public virtual void setText(string text) { }
		public virtual int getLine() { return 0; }
		public virtual int getColumn() { return 0; }

		public abstract void initialize(int t, string txt);
		public abstract void initialize(AST t);
		public abstract void initialize(IToken t);

		public virtual AST getFirstChild() { return down; }
		public virtual void setFirstChild(AST c) { down = (BaseAST)c; }
		public virtual AST getNextSibling() { return right; }
		public virtual void setNextSibling(AST n) { right = (BaseAST)n; }

		/// <summary>Appends node (with its siblings) after the last child.</summary>
		public virtual void addChild(AST node)
		{
			if (node == null) return;
			BaseAST t = down;
			if (t == null)
			{
				down = (BaseAST)node;
				return;
			}
			while (t.right != null) t = t.right;
			t.right = (BaseAST)node;
		}

		public virtual int getNumberOfChildren()
		{
			int n = 0;
			for (BaseAST t = down; t != null; t = t.right) n++;
			return n;
		}

		public virtual void removeChildren() { down = null; }

		public override string ToString() { return getText(); }

		/// <summary>This node and its subtree, e.g. " ( + 1 2 )".</summary>
		public virtual string ToStringTree()
		{
			return down != null ? " ( " + ToString() + down.ToStringList() + " )" : " " + ToString();
		}

		/// <summary>This node's tree followed by its siblings' trees.</summary>
		public virtual string ToStringList()
		{
			string ts = ToStringTree();
			if (right != null) ts += right.ToStringList();
			return ts;
		}
	}

	/// <summary>The usual node: a token type and its text.</summary>
	[Serializable]
	public class CommonAST : BaseAST
	{
		internal int ttype = Token.INVALID_TYPE;
		internal string text;

		public CommonAST() { }
		public CommonAST(IToken tok) { initialize(tok); }
		public CommonAST(CommonAST another)
		{
			ttype = another.ttype;
			text = another.text;
		}

		public override int Type { get { return ttype; } set { ttype = value; } }
		public override string getText() { return text; }
		public override void setText(string text_) { text = text_; }

		public override void initialize(int t, string txt)
		{
			Type = t;
			setText(txt);
		}

		public override void initialize(AST t)
		{
			setText(t.getText());
			Type = t.Type;
		}

		public override void initialize(IToken tok)
		{
			setText(tok.getText());
			Type = tok.Type;
		}
	}

	/// <summary>
	/// The working pair of a rule while it builds its tree: root and the last child added.
	/// Generated rules take one from a pool (GetInstance) and give it back (PutInstance).
	/// </summary>
	public class ASTPair
	{
		public AST root;
		public AST child;

		private static readonly Stack<ASTPair> pool = new Stack<ASTPair>();

		public static ASTPair GetInstance()
		{
			lock (pool)
			{
				return pool.Count > 0 ? pool.Pop() : new ASTPair();
			}
		}

		public static void PutInstance(ASTPair p)
		{
			if (p == null) return;
			p.root = null;
			p.child = null;
			lock (pool)
			{
				pool.Push(p);
			}
		}

		public void advanceChildToEnd()
		{
			if (child != null)
			{
				while (child.getNextSibling() != null) child = child.getNextSibling();
			}
		}

		public virtual ASTPair copy()
		{
			ASTPair tmp = new ASTPair();
			tmp.root = root;
			tmp.child = child;
			return tmp;
		}

		public override string ToString()
		{
			return "[" + (root == null ? "null" : root.getText()) + "," + (child == null ? "null" : child.getText()) + "]";
		}
	}

	/// <summary>
	/// Creates tree nodes of a node class chosen by name (default CommonAST), copies trees and
	/// joins nodes into trees for the generated rules.
	/// </summary>
	public class ASTFactory
	{
		/// <summary>Project type of the run, read by the translators of the C#-shaped path.</summary>
		public static object currentProjectType;

		protected Type defaultASTNodeTypeObject_ = typeof(CommonAST);
		protected Dictionary<int, Type> heteroList_ = new Dictionary<int, Type>();

		public ASTFactory() { }

		public ASTFactory(string nodeTypeName)
		{
			setASTNodeType(nodeTypeName);
		}

		public virtual void setASTNodeType(string t)
		{
			defaultASTNodeTypeObject_ = loadNodeTypeObject(t);
		}

		public virtual void setTokenTypeASTNodeType(int tokenType, string nodeTypeName)
		{
			heteroList_[tokenType] = loadNodeTypeObject(nodeTypeName);
		}

		/// <summary>Sizes the per-type table in the real runtime; here the table grows on demand.</summary>
		public virtual void setMaxNodeType(int NodeType) { }

		public virtual AST create() { return createFromType(defaultASTNodeTypeObject_); }

		public virtual AST create(int type) { return createOfType(type, ""); }

		public virtual AST create(int type, string txt) { return createOfType(type, txt); }

		public virtual AST create(int type, string txt, string ASTNodeTypeName)
		{
			AST t = createFromType(loadNodeTypeObject(ASTNodeTypeName));
			t.initialize(type, txt);
			return t;
		}

		public virtual AST create(IToken tok)
		{
			if (tok == null) return null;
			AST t = createFromType(typeFor(tok.Type));
			t.initialize(tok);
			return t;
		}

		public virtual AST create(AST aNode)
		{
			if (aNode == null) return null;
			AST t = createFromType(aNode.GetType());
			t.initialize(aNode);
			return t;
		}

		/// <summary>A copy of the single node t (same class, type and text), without links.</summary>
		public virtual AST dup(AST t)
		{
			if (t == null) return null;
			AST n = createFromType(t.GetType());
			n.initialize(t);
			return n;
		}

		/// <summary>Copies t, its siblings and all their children.</summary>
		public virtual AST dupList(AST t)
		{
			AST result = dupTree(t);
			AST nt = result;
			while (t != null)
			{
				t = t.getNextSibling();
				nt.setNextSibling(dupTree(t));
				nt = nt.getNextSibling();
			}
			return result;
		}

		/// <summary>Copies t and all its children, but not its siblings.</summary>
		public virtual AST dupTree(AST t)
		{
			AST result = dup(t);
			if (t != null) result.setFirstChild(dupList(t.getFirstChild()));
			return result;
		}

		/// <summary>Makes nodes[0] the root over the other nodes (nulls skipped); without a root the first non-null node leads.</summary>
		public virtual AST make(params AST[] nodes)
		{
			if (nodes == null || nodes.Length == 0) return null;
			AST root = nodes[0];
			AST tail = null;
			if (root != null) root.setFirstChild(null);
			for (int i = 1; i < nodes.Length; i++)
			{
				if (nodes[i] == null) continue;
				if (root == null) root = tail = nodes[i];
				else if (tail == null)
				{
					root.setFirstChild(nodes[i]);
					tail = root.getFirstChild();
				}
				else
				{
					tail.setNextSibling(nodes[i]);
					tail = tail.getNextSibling();
				}
				while (tail.getNextSibling() != null) tail = tail.getNextSibling();
			}
			return root;
		}

		public virtual AST make(antlr.collections.impl.ASTArray nodes)
		{
			return make(nodes.array);
		}

		public virtual void addASTChild(ref ASTPair currentAST, AST child)
		{
			addASTChild(currentAST, child);
		}

		/// <summary>Adds child (with its siblings) as the next child of the rule's tree.</summary>
		public virtual void addASTChild(ASTPair currentAST, AST child)
		{
			if (child == null) return;
			if (currentAST.root == null) currentAST.root = child;
			else if (currentAST.child == null) currentAST.root.setFirstChild(child);
			else currentAST.child.setNextSibling(child);
			currentAST.child = child;
			currentAST.advanceChildToEnd();
		}

		public virtual void makeASTRoot(ref ASTPair currentAST, AST root)
		{
			makeASTRoot(currentAST, root);
		}

		/// <summary>Makes root the new root of the rule's tree, with the old tree as its children.</summary>
		public virtual void makeASTRoot(ASTPair currentAST, AST root)
		{
			if (root == null) return;
			root.addChild(currentAST.root);
			currentAST.child = currentAST.root;
			currentAST.advanceChildToEnd();
			currentAST.root = root;
		}

		private AST createOfType(int type, string txt)
		{
			AST t = createFromType(typeFor(type));
			t.initialize(type, txt);
			return t;
		}

		private Type typeFor(int type)
		{
			Type t;
			return heteroList_.TryGetValue(type, out t) ? t : defaultASTNodeTypeObject_;
		}

		protected virtual AST createFromType(Type nodeType)
		{
			return (AST)Activator.CreateInstance(nodeType);
		}

		/// <summary>
		/// Finds a node class by full name in the loaded assemblies; a bare class name (as the
		/// generated parsers pass it) is taken from the namespace closest to the calling code.
		/// </summary>
		protected Type loadNodeTypeObject(string nodeTypeName)
		{
			List<Type> bySimpleName = new List<Type>();
			foreach (Assembly assem in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type found = assem.GetType(nodeTypeName);
				if (found != null) return found;
				if (nodeTypeName.IndexOf('.') >= 0 || assem.IsDynamic) continue;
				Type[] types;
				try { types = assem.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
				{
					if (t != null && t.Name == nodeTypeName && typeof(AST).IsAssignableFrom(t)) bySimpleName.Add(t);
				}
			}
			if (bySimpleName.Count == 0) throw new TypeLoadException("Unable to load AST Node Type: '" + nodeTypeName + "'");
			string callerNs = "";
			foreach (StackFrame f in new StackTrace().GetFrames())
			{
				Type dt = f.GetMethod().DeclaringType;
				if (dt != null && dt.Assembly != typeof(ASTFactory).Assembly)
				{
					callerNs = dt.Namespace ?? "";
					break;
				}
			}
			Type best = bySimpleName[0];
			int bestLength = -1;
			foreach (Type t in bySimpleName)
			{
				string ns = t.Namespace ?? "";
				if (callerNs.StartsWith(ns) && ns.Length > bestLength)
				{
					best = t;
					bestLength = ns.Length;
				}
			}
			return best;
		}
	}
}
