using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;


namespace Belvelio.ILParserToDom
{
	public class ILAST : IAST
	{
		private static int mno = 0;
		
		private LinePragma p_linePragma; 
		public LinePragma LinePragma
		{
			get
			{
				return p_linePragma;
			}
			set
			{
				p_linePragma = value;				
			}
		}

		public virtual IGraph GetGraph(CSharpGraph father)
		{
			return null;
		}
		public virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
		{
			try
			{
				graph._father = father;
				// The static counter is shared by all nodes, so numbers rise across the whole
				// process, for example 1, then 2.
				graph._no = ILAST.mno = ILAST.mno + 1;
				graph.LinePragma = LinePragma;
			}
			catch (Exception e)
			{

				// A failed assignment, such as a null graph, is only logged, and the graph is
				// still returned.
				Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			return graph;
		}


		public ILAST()
		{
			p_linePragma = new LinePragma();
		}

	}
}
