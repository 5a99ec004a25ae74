// Namespaces the Apex files name only in using lines; declared here so those lines resolve.
namespace QWhale.Language.Xml { }
namespace Belvelio.Dom.Compactors { }
namespace Belvelio.Common { }
namespace Belvelio.Parser { }
namespace Belvelio.Parsers.Csharp { }
namespace Infra { }
namespace Infra.Utils { }
namespace Common { }
namespace GARVILIO.CSharp.Expr { }
namespace CxGeneral.Interfaces { }
namespace CxGeneral.FileFolder { }
namespace Antlr.Runtime { }
namespace Antlr.Runtime.Tree { }
