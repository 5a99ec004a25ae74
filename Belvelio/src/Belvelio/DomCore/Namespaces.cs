// Namespaces the Dom files name only in using lines; declared here so those lines resolve.
namespace QWhale.Common { }
namespace QWhale.Syntax.Parsers { }
