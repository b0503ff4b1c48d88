using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("zExplorer")]
[assembly: AssemblyProduct("zExplorer")]
[assembly: AssemblyVersion("1.0.0.0")]

// The tests call the internal BF and Win32.Api.
[assembly: InternalsVisibleTo("zExplorer.Tests")]
