using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Belvelio.PhpParserToDom
{
    public partial class PhpAST
    {
        /// <summary>The run's tables start empty, so the first file converted finds them in place.</summary>
        static PhpAST()
        {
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
            WrapToken(tok);
        }
    }
}
