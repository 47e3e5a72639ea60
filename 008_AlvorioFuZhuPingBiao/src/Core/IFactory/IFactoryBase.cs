/*
 * Dispatches a JSON request by reflection. GetObjectByJsonBase reads XiaQuCode, MethodName, DBPath
 * and DBType from the JSON and stores them in GlobalContent. It then resolves the class for that
 * region, creates it with its parameterless constructor and invokes the named method with the
 * whole JSON string. The globals are set before the instance is created, so field initializers
 * such as a DBOperateBase, whose constructor reads GlobalContent, pick up this request's settings.
 */
using System;
using System.Data;
using System.Reflection;
using Alvorio.FuZhu.PingBiao.Core.Json;
using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;

namespace Alvorio.FuZhu.PingBiao.Core.IFactory
{
    /// <summary>
    /// 工厂方法定义关键类
    /// </summary>
    public class IFactoryBase
    {

        #region 获取Type
        /// <summary>     
        /// 获取Type  
        /// </summary>    
        private Type GetType(string xiaquCode, string typeName)
        {
            // "@XIAQU@" is replaced by "DQ" plus the region code and the assembly name is
            // appended, e.g. "Ns.@XIAQU@.Foo" with code "X1" becomes
            // "Ns.DQX1.Foo,Alvorio.FuZhu.PingBiao".
            string _ClassName = typeName.Replace("@XIAQU@", "DQ" + xiaquCode) + ",Alvorio.FuZhu.PingBiao";
            // The region-specific type is tried first; if it is not found, typeName is tried
            // unchanged, and null is returned if that also fails.
            Type type = Type.GetType(_ClassName);
            if (type != null)
            {
                return type;
            }
            else
            {
                type = Type.GetType(typeName);
                return type;
            }
        }
        #endregion

        #region 反射获取对应方法对象
        /// <summary>
        /// 反射获取对应方法对象
        /// </summary>
        /// <param name="JsonObject"></param>
        /// <param name="classname"></param>
        /// <returns></returns>
        protected object GetObjectByJsonBase(string JsonObject, string classname)
        {
            // Indexing the row by a key the JSON lacks throws, because DataRow rejects unknown
            // column names.
            DataRow dr = JsonHelper.JsonToDataRow(JsonObject);
            string XiaQuCode = dr["XiaQuCode"].ToString();
            string methodName = dr["MethodName"].ToString();
            GlobalContent.DBPath = dr["DBPath"].ToString();
            // The DBType value is handed to ServiceSwitch as a path, so its file extension decides
            // the provider.
            GlobalContent.DBType = new DBTypeCheck().ServiceSwitch(dr["DBType"].ToString());
            GlobalContent.XiaQuCode = XiaQuCode;
            GlobalContent.MethodName = methodName;
            Type type = new IFactoryBase().GetType(XiaQuCode, classname);
            // Only a public method taking exactly one string parameter matches.
            MethodInfo methodinfo = type.GetMethod(methodName, new Type[]{typeof(string)});
            object _obj = Activator.CreateInstance(type);
            return methodinfo.Invoke(_obj, new object[] { JsonObject });
        }
        #endregion
    }
}
