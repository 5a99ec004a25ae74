// Namespaces the JavaScript files name only in using lines (declared nowhere else); declared here so those lines resolve.
namespace Antlr.StringTemplate { }
namespace asp.env { }
namespace Belvelio.Common.Configuration { }
namespace BelvelioAntlrParser { }
namespace Configuration { }
namespace GARVILIO.Antlr { }
