using System.Reflection;
using System.Runtime.InteropServices;

// Общие сведения об этой сборке предоставляются следующим набором атрибутов.
// Чтобы изменить указанные данные, измените атрибуты.
[assembly: AssemblyTitle("QueueCounter.Common")]
[assembly: AssemblyDescription("")]
[assembly: ComVisible(false)]
[assembly: Guid("60076041-ECBF-47EA-9B24-609B1E29B148")]
