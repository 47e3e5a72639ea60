// Own code written for the build: the tool's late-bound calls into its check plug-ins (anbiaoCheckResult,
// QingBiaoResult_Bsjc): a class named by its full name (or a plug-in DLL of that name beside the program
// holding a class of the second name) and a method taking the request as JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace QBTool.Common
{
    public class ReflectionFunction
    {
        /// <summary>The method's text reply; null (logged) when the class, DLL or method is missing or fails.</summary>
        public string GetInvokeMethod(string typeName, string methodName, string jsonObject)
        {
            try
            {
                return Convert.ToString(Invoke(typeName, methodName, jsonObject));
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("调用" + typeName + "." + methodName + "出错：" + ex.Message);
                return null;
            }
        }

        /// <summary>The method's list reply; failures reach the caller.</summary>
        public Dictionary<string, string> GetInvokeMethod_List(string typeName, string methodName, string jsonObject)
        {
            return (Dictionary<string, string>)Invoke(typeName, methodName, jsonObject);
        }

        private static object Invoke(string typeName, string methodName, string jsonObject)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName, false)).FirstOrDefault(t => t != null);
            if (type == null)
            {
                string dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, typeName + ".dll");
                if (!File.Exists(dll))
                    throw new TypeLoadException(typeName);
                type = Assembly.LoadFrom(dll).GetTypes().First(t => t.Name == methodName || t.FullName == methodName);
                methodName = "Check";
            }
            MethodInfo method = type.GetMethod(methodName, new[] { typeof(string) });
            if (method == null)
                throw new MissingMethodException(type.FullName, methodName);
            object target = method.IsStatic ? null : Activator.CreateInstance(type);
            return method.Invoke(target, new object[] { jsonObject });
        }
    }

    /// <summary>File helpers of the tool.</summary>
    public static class Function
    {
        /// <summary>Deletes the files under the folder last written more than the given number of days ago.</summary>
        public static void DeleteFile(string folder, int days)
        {
            if (!Directory.Exists(folder)) return;
            DateTime limit = DateTime.Now.AddDays(-days);
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                try
                {
                    if (File.GetLastWriteTime(file) < limit) File.Delete(file);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
