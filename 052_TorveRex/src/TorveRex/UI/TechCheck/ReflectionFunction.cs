/*
 * Loads an assembly from the application's base directory, creates an instance of a named type
 * through its parameterless constructor and calls that instance's public Check(string) method with
 * a JSON string. The three methods repeat this sequence and differ only in how they handle the
 * result and failures.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.UI.TechCheck
{
    public class ReflectionFunction
    {
        /// <summary>
        /// 调用反射执行方法
        /// </summary>
        /// <param name="dllName">反射的DLL名称</param>
        /// <param name="NameSpace">反射的命名空间</param>
        /// <param name="jsonObject">传入方法的参数</param>
        public string GetInvokeMethod(string dllName, string NameSpace, string jsonObject)
        {
            try
            {
                // GetType returns null for an unknown type name, which makes the next line throw;
                // in this method that exception lands in the catch.
                Type enumStr = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName).GetType(NameSpace); ;
                MethodInfo method = enumStr.GetMethod("Check", new Type[] { typeof(string) });
                object objTest = Activator.CreateInstance(enumStr);
                object[] parameters = new object[] { jsonObject };
                // Exceptions thrown inside Check arrive wrapped in a TargetInvocationException.
                var val = (string)method.Invoke(objTest, parameters);
                return val;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error(ex.ToString());
            }

            // A null result means some step failed, and the error text has already been logged.
            return null;
        }

        /// <summary>
        /// Without a try/catch, load, lookup and invocation errors reach the caller, and a result
        /// that is not a Dictionary&lt;string, string&gt; throws InvalidCastException on the cast.
        /// </summary>
        public Dictionary<string, string> GetInvokeMethod_List(string dllName, string NameSpace, string jsonObject)
        {
            Type enumStr = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName).GetType(NameSpace); ;
            MethodInfo method = enumStr.GetMethod("Check", new Type[] { typeof(string) });
            object objTest = Activator.CreateInstance(enumStr);
            object[] parameters = new object[] { jsonObject };
            var val = (Dictionary<string, string>)method.Invoke(objTest, parameters);
            return val;
        }

        public QBCheckResult GetInvokeMethod_ListNew(string dllName, string NameSpace, string jsonObject)
        {
            Type enumStr = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName).GetType(NameSpace); ;
            MethodInfo method = enumStr.GetMethod("Check", new Type[] { typeof(string) });
            object objTest = Activator.CreateInstance(enumStr);
            object[] parameters = new object[] { jsonObject };
            // The returned object's ToString text is parsed as JSON into a QBCheckResult, and a
            // null return throws before parsing.
            return TorveRex.Bizlogic.Common.JSONHelper.DeserializeObject<QBCheckResult>(method.Invoke(objTest, parameters).ToString());
        }
    }
}
