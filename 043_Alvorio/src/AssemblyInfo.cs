#region

using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#endregion

#pragma warning disable 1587
/// <summary>
///     一般程序集信息由以下
///     控制。更改这些特性值可修改
///     与程序集关联的信息。
/// </summary>
[assembly: AssemblyTitle("pdf创建工具2.0.44.2")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("Alvorio.CreatePdf")]
[assembly: AssemblyCopyright("Copyright ©  2012")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
#pragma warning restore 1587

// 将 ComVisible 设置为 false 使此程序集中的类型
// 对 COM 组件不可见。  如果需要从 COM 访问此程序集中的类型，
// 则将该类型上的 ComVisible 特性设置为 true。
[assembly: ComVisible(false)]

// 如果此项目向 COM 公开，则下列 GUID 用于类型库的 ID
[assembly: Guid("b9f40821-0863-482f-8064-9bab844b65f3")]

// 程序集的版本信息由下面四个值组成:
//
//      主版本
//      次版本 
//      内部版本号
//      修订号
//
[assembly: AssemblyVersion("2.0.44.2")]
[assembly: AssemblyFileVersion("2.0.44.2")]
