using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ActiveDirecoryObjectPicker.Tests")]
