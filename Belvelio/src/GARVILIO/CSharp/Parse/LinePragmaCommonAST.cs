using System;

namespace GARVILIO.CSharp.Parse
{
	/// <summary>
	/// Tree node that also keeps the line, column and text length of its source token; only the
	/// token constructor sets them, so the other constructors leave all three at zero.
	/// </summary>
	public class LinePragmaCommonAST : antlr.CommonAST
	{
		public int Length = 0;
		public int Column = 0;
		public int Line = 0;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinePragmaCommonAST()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinePragmaCommonAST(antlr.CommonAST another)
			: base(another)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinePragmaCommonAST(antlr.IToken tok)
			: base(tok)
		{
			this.Column = tok.getColumn();
			this.Line = tok.getLine();
			// Length counts the characters of the token text.
			this.Length = tok.getText().Length;
		}

		#region InterfaceFunctions
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string ToString(bool showLocation)
		{
			return this.ToString() + (showLocation ? " (line=" + this.Line + ",col=" + this.Column + ",len=" + this.Length + ")" : "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string toTreeView(bool showLocation)
		{
			return toTreeView(showLocation, 0);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string toTreeView(bool showLocation, int indent)
		{
			String s = null;

			s = "";
			// Each depth level adds one leading space.
			for (int i = 0; i < indent; i++)
			{
				s += " ";
			}
			s = s + ToString(showLocation) + System.Environment.NewLine;	

			// Children go one level deeper while right siblings keep the same indent, giving a
			// preorder listing with one line per node. Every linked node must be a
			// LinePragmaCommonAST, or the cast throws.
			if (this.down != null) { s += ((LinePragmaCommonAST)this.down).toTreeView(showLocation, indent + 1); }
			if (this.right != null) { s += ((LinePragmaCommonAST)this.right).toTreeView(showLocation, indent); }

			return s;
		}
		#endregion
	}
}
