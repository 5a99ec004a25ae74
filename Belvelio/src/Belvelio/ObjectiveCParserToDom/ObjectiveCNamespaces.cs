// Namespaces this folder's files name only in using lines; declared here so those lines resolve.
namespace Belvelio.WebParserToDom { }
namespace Belvelio.Exceptions { }
namespace Belvelio.ObjectiveC.Scanner { }
namespace Belvelio.ObjectiveCParser { }
namespace Belvelio.Dom.Declaration { }
namespace Belvelio.Dom.Type { }
namespace QWhale.Common { }
namespace QWhale.Syntax { }
namespace antlr.debug { }
