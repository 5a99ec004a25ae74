// Namespaces this folder's files name only in using lines; declared here so those lines resolve.
namespace Belvelio.Common.FileLocation { }
namespace Belvelio.Dom.QWhaleBase { }
namespace Antlr.SyntaxException { }
namespace Belvelio.ControlFlow { }
