// The VB.NET, VBScript and JScript preprocessors are internal; the Parse2CS drivers that use them are built in
// Belvelio.ParserToDom.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Belvelio.ParserToDom")]
