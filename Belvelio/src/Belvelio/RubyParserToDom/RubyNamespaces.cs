// Namespaces the Ruby files name only in using lines (declared nowhere else); declared here so those lines resolve.
namespace Antlr.Runtime.Tree { }
namespace Belvelio.AST { }
namespace Belvelio.Analysis.Common { }
namespace Belvelio.Common { }
namespace Belvelio.Cxdb { }
namespace Belvelio.Ide.Utils { }
namespace Belvelio.Parser { }
namespace Belvelio.Ruby { }
namespace Belvelio.Utils { }
namespace GARVILIO.CSharp.Parser.Csx { }
namespace GARVILIO.CSharp.SymbolTable.Compilation { }
namespace QWhale.Common { }
namespace QWhale.Parsers { }
namespace QWhale.Syntax.Parsers.Ruby { }
namespace RubyAntlr { }
namespace ruby { }
