using System.Reflection;
using System.Runtime.InteropServices;

// 有关程序集的一般信息由以下 
// 控制。更改这些特性值可修改
// 与程序集关联的信息。
[assembly: AssemblyTitle("Alvorio.ZTB.QingBiao")]
[assembly: AssemblyDescription("Alvorio.ZTB.QingBiao")]

[assembly: AssemblyVersion("8.2.0.11323")]

[assembly: ComVisible(false)]
