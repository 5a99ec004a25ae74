using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.PhpParserToDom
{
    public partial class PhpAST
    {
        /// <summary>The run's tables start empty, so the first file converted finds them in place.</summary>
        static PhpAST()
        {
            p_symtab = new DefinitionCollection();
            rootExprs = new ExpressionRootCollection();
            _BaseObjectType = "object";
            s_MethodUnknownReferenceNames = new Dictionary<string, KeyValuePair<string, bool>>();
            s_ClassUnknownReferenceNames = new Dictionary<string, KeyValuePair<string, bool>>();
            s_MethodUnknownReferenceGlobalUseNames = new Dictionary<string, KeyValuePair<string, bool>>();
            s_MethodUnknownReferenceGlobalUseNamesInClassesTemp = new Dictionary<string, KeyValuePair<string, bool>>();
        }

        /// <summary>Wraps a parse-tree node: its type, text and position (file from the static filename).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpAST(antlr.BaseAST tok)
            : this()
        {
            if (tok == null)
                return;
            _tok = tok as antlr.CommonAST;
            p_text = tok.getText();
            ttype = tok.Type;
            p_filename = filename;
            p_linePragma.FileName = filename;
            LinePragmaCommonAST lp = tok as LinePragmaCommonAST;
            if (lp != null)
            {
                p_linePragma.Line = lp.Line;
                p_linePragma.Column = lp.Column;
                p_linePragma.Length = lp.Length;
            }
        }
    }
}
