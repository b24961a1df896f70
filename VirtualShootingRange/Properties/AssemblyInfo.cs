using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("NORMETIX HUB")]
// Compared with the catalogue's product 1 version to offer an update (frmMain.CompareVsrVersions).
[assembly: AssemblyVersion("1.0.0.0")]

// The program's tests use its internal classes (TelmelinGlobal, HiApi).
[assembly: InternalsVisibleTo("VirtualShootingRange.Tests")]
