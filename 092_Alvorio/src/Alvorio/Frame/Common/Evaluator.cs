/*
 * Compiles C# source at runtime with the CodeDom C# provider and runs it. Eval and Exec each store
 * a new class factory in classFactory, pass the input through its Create method to get full
 * source, and hand that source to Runcode. Runcode compiles the source in memory against
 * System.dll, System.Xml.dll and any extra assemblies, creates an instance of type
 * "Evaluator.Exec" and invokes its Run method. The compile status text is kept in errMsg and read
 * back through ErrorMessage.
 */
using System.Reflection;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System;

namespace Alvorio.Frame.Common
{
    /// <summary>
    ///  用于运行动态代码
    /// </summary>
    public class Evaluator
    {
        /// <summary>
        /// Set by every Runcode call: either a success note, or the error count followed by each
        /// error's line number and text.
        /// </summary>
        private string errMsg;
        private IClassFactory classFactory = null;

        /// <summary>
        /// 获得错误信息
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return errMsg;
            }
        }

        /// <summary>
        /// 计算一个表达式
        /// </summary>
        /// <param name="code">要计算的表达式字符串</param>
        /// <param name="DllFilePath">引用的dll,用@分开</param>
        /// <param name="bCancelError">是否退出错误</param>
        public Object Eval(string code, string DllFilePath, bool bCancelError)
        {
            // A new factory is made on each call, so classFactory holds whichever factory was used
            // last.
            classFactory = new EvalClassFactory();
            return Runcode(classFactory.Create(code), DllFilePath, bCancelError);
        }

        /// <summary>
        /// 执行多行的代码段..，可定义新函数
        /// </summary>
        /// <param name="code">Code段</param>
        /// <param name="DllFilePath">引用的dll,用@分开</param>
        /// <param name="bCancelError">是否退出错误</param>
        public Object Exec(string code, string DllFilePath, bool bCancelError)
        {
            classFactory = new ScriptClassFactory();
            return Runcode(classFactory.Create(code), DllFilePath, bCancelError);
        }

        /// <summary>
        /// 编译并执行代码
        /// </summary>
        public Object Runcode(string code, string DllFilePath, bool bCancelError)
        {
            ICodeCompiler icc = new CSharpCodeProvider().CreateCompiler();
            CompilerParameters cp = new CompilerParameters();
            cp.ReferencedAssemblies.Add("System.dll");
            cp.ReferencedAssemblies.Add("System.Xml.dll"); // the file's own case: file names are case-sensitive on Linux
            //加入附加引用
            string sDllFilePath = DllFilePath;
            string sDllFileName = "";
            if (sDllFilePath != "")
            {
                // Example: "A.dll@ Plugins.B.dll @" splits into "A.dll", " Plugins.B.dll " and "".
                // The blank part is skipped, and the second part is trimmed and becomes
                // "CompanyOA.B.dll".
                string[] files = sDllFilePath.Split('@');
                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i].Trim() != "")
                    {
                        sDllFileName = files[i].Trim().Replace("Plugins.", "CompanyOA.");
                        cp.ReferencedAssemblies.Add(sDllFileName);
                    }
                }
            }

            // No assembly file is written; the result is reached only through cr.CompiledAssembly.
            cp.GenerateInMemory = true;
            CompilerResults cr = icc.CompileAssemblyFromSource(cp, code);
            if (!cr.Errors.HasErrors)
            {
                errMsg = "编译成功!\r\n";
            }
            else
            {
                errMsg = cr.Errors.Count.ToString() + "个错误:\r\n";
                for (int x = 0; x < cr.Errors.Count; x++)
                    errMsg = errMsg + "行号" + cr.Errors[x].Line.ToString() +
                        ",出错信息:" + cr.Errors[x].ErrorText;
                // Anything thrown here is caught by the empty catch, so control always goes on to
                // the try below. The compile errors reach the caller only through ErrorMessage.
                try
                {
                    if (!bCancelError)
                        throw new Exception("编译失败:" + errMsg);
                }
                catch { }
            }
            try
            {
                Assembly objAssembly = cr.CompiledAssembly;
                // The generated source must define class Exec in namespace Evaluator. If no such
                // type is found, CreateInstance gives null and Runcode returns null.
                object objHelloWorld = objAssembly.CreateInstance("Evaluator.Exec");
                if (objHelloWorld == null)
                    return null;
                object objRetVal = objHelloWorld.GetType().InvokeMember("Run", BindingFlags.InvokeMethod, null, objHelloWorld, null);
                return objRetVal;
            }
            catch (Exception e)
            {
                // A failed assembly load or Run call returns null when bCancelError is true;
                // otherwise it is rethrown with the full inner text.
                if (!bCancelError)
                    throw new Exception("执行失败:" + e.ToString());
                else
                    return null;
            }
        }
    }
}
