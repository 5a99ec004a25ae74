// Namespaces the VB files name only in using lines (declared nowhere else); declared here so those lines resolve.
namespace Belvelio.Parser { }
namespace Belvelio.VBTranslator { }
namespace Belvelio.Web { }
namespace Belvelio.Error { }
namespace GARVILIO.CSharp.Util { }
namespace GARVILIO.CSharp.SemanticGraph { }
namespace GARVILIO.CSharp.TypeGraph { }
