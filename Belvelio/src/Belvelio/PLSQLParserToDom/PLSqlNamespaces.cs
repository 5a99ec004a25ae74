// Namespaces this folder's files name only in using lines; declared here so those lines resolve.
namespace Belvelio.CommonAST { }
namespace Belvelio.Common { }
namespace Belvelio.Collections { }
namespace Belvelio.SDBelvelioPersistObjects { }
namespace Belvelio.Parser.PLSqlParser.Constants { }
namespace Belvelio.DotNetCommon.FileIO.Utils { }
namespace Belvelio.ParserToDom.CommonParserUtils { }
namespace Grammar.CSharp.CxGeneral.Config { }
namespace QWhale.Common { }
namespace QWhale.Syntax { }
