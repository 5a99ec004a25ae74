// Namespaces the C# walker's files name only in using lines; declared here so those lines resolve.
namespace QWhale.Common { }
namespace QWhale.Syntax { }
namespace Plugin { }
namespace BelvelioApp { }
namespace Log4NetLib { }
namespace Belvelio.Logging { }
namespace Belvelio.Utils { }
namespace Belvelio.Payload.Error { }
namespace Belvelio.Parsers { }
namespace Belvelio.CSPayloadShiftable { }
namespace Belvelio.Strategies { }
namespace Belvelio.Dom.Base { }
namespace Belvelio.Dom.QueryMetadata { }
