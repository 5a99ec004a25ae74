// Namespaces the C++ files name only in using lines; declared here so those lines resolve.
namespace ParserAntlr { }
namespace ParserCommon { }
namespace CPPParser { }
namespace CxSource.Configuration { }
namespace CxQuery.Tools.SymbolTableAddition { }
namespace Belvelio.Plugin.Watchdog { }
namespace Belvelio.ParserHelpers { }
namespace Belvelio.Helpers { }
namespace Belvelio.Dom.Visitor { }
namespace Belvelio.Dom.Utils { }
namespace Belvelio.AST { }
namespace Belvelio.Contracts.Parsers.Common { }
namespace Belvelio.Contracts.Parsers.CPP { }
namespace GARVILIO.Const { }
namespace GARVILIO.CSharp.PreProcess { }
namespace GARVILIO.CSharp.Parse.CPP { }
namespace Belvelio.Parsers { }
