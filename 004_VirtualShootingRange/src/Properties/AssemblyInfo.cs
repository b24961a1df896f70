using System.Runtime.CompilerServices;

// The program's tests use its internal classes (TelmelinGlobal, HiApi).
[assembly: InternalsVisibleTo("VirtualShootingRange.Tests")]
