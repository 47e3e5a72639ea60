/*
 * Creates an IDCEnterprise by reflection, naming the type from a fixed string prefix plus ClsName,
 * and wraps any exception raised on the way.
 */
using System;
using System.Reflection;

namespace Alvorio.Minonor.Api.MinonorSaas.Base
{
    public class EnterpriseFactory
    {
        /// <summary>
        /// 根据不同类型的企业获取相应的实例化对象
        /// </summary>
        
        public static IDCEnterprise getInstance(String ClsName)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                // The name is joined exactly as given; if no type in the executing assembly
                // matches, CreateInstance yields null and null is returned without an exception.
                return (IDCEnterprise)assembly.CreateInstance("Alvorio.Minonor.Api.MinonorSaas.jyzx.handlecls" + ClsName);
            }
            catch (Exception e)
            {
                throw new Exception("获取处理类实例化对象异常：", e);

            }
        }
    }
}
